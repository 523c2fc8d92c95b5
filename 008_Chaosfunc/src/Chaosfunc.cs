using System;

using Bentley.MstnPlatformNET;

namespace Chaosfunc
{
    /// <summary>
    /// The add-in. MicroStation creates it through the IntPtr constructor and calls Run once; the
    /// key-ins are bound through the embedded key-in table Chaosfunc.commands.xml.
    /// </summary>
    [AddIn(MdlTaskID = "Chaosfunc", KeyinTree = "Chaosfunc.commands.xml")]
    public sealed class Chaosfunc : AddIn
    {
        /// <summary>
        /// The loaded add-in; forms attach to it and the event handlers subscribe through it.
        /// </summary>
        internal static Chaosfunc Addin { get; private set; }

        private Chaosfunc(IntPtr mdlDesc) : base(mdlDesc)
        {
            Addin = this;
        }

        /// <summary>
        /// Reads the CHAOS_* configuration, checks the workspace resources and subscribes the
        /// event handlers; element and selection events only when CHAOS_EVENTHOOK is true.
        /// </summary>
        protected override int Run(string[] commandLine)
        {
            Globals.InitializeChaosFunc();
            DgnChaosHelper.VerifyWorkSpace();

            if (Globals.ChaosEventHandling)
            {
                ElementChangedEvent += DgnChangeHandler.ElementChangeHandler;
                SelectionChangedEvent += SelectionChangedHandler.SelectionChangedEvent;
            }
            FileSaveEvent += FileCloseHandler.AddInFileSaveEvent;

            return 0;
        }
    }
}
