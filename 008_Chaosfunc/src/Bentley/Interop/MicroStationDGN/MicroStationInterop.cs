using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Bentley.Interop.MicroStationDGN
{
    /// <summary>
    /// The Application interface.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("DD0B3F5A-E246-4944-A3F8-EB55FE7C8CAC")]
    public interface Application
    {
        /// <summary>
        /// Gets the Model Reference for the Active Model.
        /// </summary>
        /// <value>
        /// The Active Model.
        /// </value>
        ModelReference ActiveModelReference { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// COM type declared locally so the coordinate system can be read; the Guid must match the COM
    /// interface.
    /// </summary>
    [ComImport]
    [TypeIdentifier]
    [Guid("ACD281C8-04F5-405C-8A9B-C9897DCFA075")]
    public interface GeographicCoordinateSystem
    {
        /// <summary>
        /// Returned as a BSTR and marshalled to a managed string.
        /// </summary>
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    // Microstation.Interop isn't accessible, so have to define the types in order to call the Api 
    [ComImport]
    [TypeIdentifier]
    [Guid("D0529229-7C2D-48E0-B87C-6DFA583F47D4")]
    public interface ModelReference
    {
        /// <summary>
        /// Primary selects which coordinate system of the model is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        GeographicCoordinateSystem GetGCS([In] bool Primary);
    }
}
