using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    /// <summary>
    /// Bit mask choosing which parts a search returns. For example, ComponentData | Documents = 5.
    /// </summary>
    [Flags]
    public enum ComponentReturnData : short
    {
        /// <summary>
        /// Send nothing back, total overkill if used
        /// </summary>
        None = 0,

        /// <summary>
        /// Send back ComponentData with response
        /// </summary>
        ComponentData = 1,

        /// <summary>
        /// Send back ComponentMetaData with response
        /// </summary>
        ComponentMetaData = 2,

        /// <summary>
        /// Send back Documents with response
        /// </summary>
        Documents = 4,

        /// <summary>
        /// Send back DocumentsMetaData with response
        /// </summary>
        DocumentsMetaData = 8,

        /// <summary>
        /// The hex values continue the powers of two after 8. Overlapping bits would merge choices.
        /// </summary>
        Attributes = 0x10,
        Links = 0x20,

        /// <summary>
        /// All = 0x3F. Add any new flag here as well or All will leave it out.
        /// </summary>
        All = ComponentData | ComponentMetaData | Documents | DocumentsMetaData | Attributes | Links,
    }
}
