/*
 * Shows a confirmation dialog before the active design file is saved, asking whether all data has
 * been synchronized. Only events that come before a save show the dialog; every other reason or
 * timing passes through silently.
 */
using System.Windows.Forms;
using Bentley.MstnPlatformNET;

namespace Chaosfunc
{
    class FileCloseHandler
    {

        public FileCloseHandler() { }

        /// <summary>
        ///  AddInFileSaveEvent
        /// </summary>
        public static void  AddInFileSaveEvent (AddIn sender, AddIn.FileSaveEventArgs eventArgs)
        {
            if ((eventArgs.ReasonCode == AddIn.FileSaveEventArgs.Reason.Save)
              && (eventArgs.WhenCode == AddIn.FileSaveEventArgs.When.Before))
            {
                if (System.Windows.Forms.MessageBox.Show("Have all data been synchronized?", "Warning", System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
                {

                }
                else
                {

                }
            }
        }


    }
}
