// Stand-in for MicroStation: the Bentley.MstnPlatformNET types the add-in calls (session, add-in base
// class with its events, workspace library iterator, forms adapter, element templates, COM bridge),
// written from the add-in's callers.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET.XDataTree;
using MicroStationStandIn;

namespace Bentley.MstnPlatformNET
{
    public class Session
    {
        public static Session Instance { get; } = new Session();

        private Session() { }

        public DgnFile GetActiveDgnFile() => Runtime.ActiveFile;
        public DgnModel GetActiveDgnModel() => Runtime.ActiveModel;
        public DgnModel GetActiveDgnModelRef() => Runtime.ActiveModel;

        /// <summary>Runs the key-in as if typed in the key-in field.</summary>
        public void Keyin(string keyin) => Runtime.KeyinHandler(keyin);

        public static Viewport GetActiveViewport() => Runtime.View;

        /// <summary>Replaces each $(NAME) with the configuration variable's value (empty if undefined).</summary>
        public static string ExpandEmbeddedVariables(string text) =>
            Regex.Replace(text ?? "", @"\$\(([^)]+)\)", m => ConfigurationManager.GetVariable(m.Groups[1].Value) ?? "");
    }

    public static class Settings
    {
        public static uint ActiveLevelId => Runtime.ActiveFile.ActiveLevelId;
    }

    public enum DgnLibSelector { System }

    /// <summary>The workspace libraries named by MS_DGNLIBLIST.</summary>
    public class DgnLibIterator : ReadOnlyCollection<DgnFile>
    {
        public DgnLibIterator(DgnLibSelector selector) : base(Runtime.Libraries) { }
    }

    /// <summary>Names the add-in's task and the embedded resource holding its key-in table.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddInAttribute : Attribute
    {
        public string MdlTaskID { get; set; }
        public string KeyinTree { get; set; }
    }

    /// <summary>Base class of an add-in. The host creates it through its (IntPtr) constructor and calls Run.</summary>
    public abstract class AddIn
    {
        protected AddIn(IntPtr mdlDesc) { Runtime.AddIn = this; }

        protected abstract int Run(string[] commandLine);

        internal int InvokeRun(string[] commandLine) => Run(commandLine);

        public enum ChangeTrackKind { Modification, Delete }

        public class ChangeTrackInfo
        {
            internal ChangeTrackInfo(string functionName) { FunctionName = functionName; }
            public string FunctionName { get; }
        }

        public class ElementChangedEventArgs : EventArgs
        {
            internal ElementChangedEventArgs(ChangeTrackKind change, string functionName, Element newElement, IntPtr oldElementRef)
            {
                Change = change;
                Info = new ChangeTrackInfo(functionName);
                NewElement = newElement;
                OldElementRef = oldElementRef;
            }

            public ChangeTrackKind Change { get; }
            public ChangeTrackInfo Info { get; }
            public Element NewElement { get; }
            public IntPtr OldElementRef { get; }
        }

        public class SelectionChangedEventArgs : EventArgs { }

        /// <summary>A plain save (the only reason the host has), before or after it.</summary>
        public class FileSaveEventArgs : EventArgs
        {
            public enum Reason { Save }
            public enum When { Before, After }

            internal FileSaveEventArgs(When when) { WhenCode = when; }

            public Reason ReasonCode => Reason.Save;
            public When WhenCode { get; }
        }

        public delegate void AddInEventHandler<T>(AddIn sender, T eventArgs);

        public event AddInEventHandler<ElementChangedEventArgs> ElementChangedEvent;
        public event AddInEventHandler<SelectionChangedEventArgs> SelectionChangedEvent;
        public event AddInEventHandler<FileSaveEventArgs> FileSaveEvent;

        internal void RaiseElementChanged(ElementChangedEventArgs args) => ElementChangedEvent?.Invoke(this, args);
        internal void RaiseSelectionChanged() => SelectionChangedEvent?.Invoke(this, new SelectionChangedEventArgs());
        internal void RaiseFileSave(FileSaveEventArgs.When when) => FileSaveEvent?.Invoke(this, new FileSaveEventArgs(when));
    }
}

namespace Bentley.MstnPlatformNET.WinForms
{
    /// <summary>Base of the add-in's forms: a plain Form, shown top-level or as the tool settings window.</summary>
    public class Adapter : Form
    {
        public void AttachAsTopLevelForm(AddIn addIn, bool topLevel) { }

        public void AttachToToolSettings(AddIn addIn) => Show();

        public void DetachFromMicroStation()
        {
            if (!IsDisposed)
                Close();
        }
    }
}

namespace Bentley.MstnPlatformNET.XDataTree
{
    public static class ElementTemplateMgr
    {
        /// <summary>The template with this path in a workspace library, or null.</summary>
        public static XDataTreeNode FindTemplateByPath(string path) =>
            Runtime.Libraries.SelectMany(f => f.Templates).FirstOrDefault(t => t.Path.Equals(path, StringComparison.OrdinalIgnoreCase));

        /// <summary>Sets the template's level on the element.</summary>
        public static bool ApplyTemplateDefaultsToElement(ref Element element, XDataTreeNode template, bool addTemplateReference)
        {
            var level = Runtime.ActiveFile.GetLevelCache().GetLevelByName(template.LevelName);
            if (level == null)
                return false;
            element.LevelId = level.LevelId;
            return true;
        }
    }
}

namespace Bentley.MstnPlatformNET.InteropServices
{
    public static class Utilities
    {
        /// <summary>
        /// The COM application object. The add-in declares the interop interfaces itself
        /// (Bentley.Interop.MicroStationDGN), so the object is a type made at run time that implements
        /// the add-in's own Application / ModelReference / GeographicCoordinateSystem interfaces.
        /// </summary>
        public static dynamic ComApp => ComBridge.Create(DgnModel.GcsName);
    }

    internal static class ComBridge
    {
        private const string Ns = "Bentley.Interop.MicroStationDGN.";
        private static ConstructorInfo appConstructor;

        internal static object Create(string gcsName)
        {
            if (appConstructor == null)
                appConstructor = Build();
            return appConstructor.Invoke(new object[] { gcsName });
        }

        private static ConstructorInfo Build()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic);
            Type Find(string name) => assemblies.Select(a => a.GetType(Ns + name)).FirstOrDefault(t => t != null)
                                      ?? throw new InvalidOperationException(Ns + name + " is not loaded");
            var application = Find("Application");
            var modelReference = Find("ModelReference");
            var gcs = Find("GeographicCoordinateSystem");

            var module = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("MicroStationComBridge"), AssemblyBuilderAccess.Run).DefineDynamicModule("ComBridge");
            var gcsType = Implement(module, gcs, "get_Name", null);
            var modelType = Implement(module, modelReference, "GetGCS", gcsType);
            var appType = Implement(module, application, "get_ActiveModelReference", modelType);
            return appType.GetConstructor(new[] { typeof(string) });
        }

        /// <summary>
        /// A class holding one string (the coordinate system name) that implements the interface's one
        /// member: it returns the string, or a new object of the next class made from the string.
        /// </summary>
        private static Type Implement(ModuleBuilder module, Type iface, string member, Type next)
        {
            var type = module.DefineType("ComBridge." + iface.Name, TypeAttributes.Public | TypeAttributes.Sealed | TypeAttributes.Class, typeof(object), new[] { iface });
            var field = type.DefineField("name", typeof(string), FieldAttributes.Private);

            var ctor = type.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new[] { typeof(string) });
            var il = ctor.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(object).GetConstructor(Type.EmptyTypes));
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Stfld, field);
            il.Emit(OpCodes.Ret);

            var declared = iface.GetMethod(member);
            var method = type.DefineMethod(iface.Name + "." + member,
                MethodAttributes.Private | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot,
                declared.ReturnType, declared.GetParameters().Select(p => p.ParameterType).ToArray());
            il = method.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, field);
            if (next != null)
                il.Emit(OpCodes.Newobj, next.GetConstructor(new[] { typeof(string) }));
            il.Emit(OpCodes.Ret);
            type.DefineMethodOverride(method, declared);
            return type.CreateType();
        }
    }
}
