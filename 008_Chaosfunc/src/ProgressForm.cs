using System;

namespace Chaosfunc
{
    /// <summary>
    /// Shows the progress of a long job; SetProgress may be called from a worker thread.
    /// </summary>
    public partial class ProgressForm : Bentley.MstnPlatformNET.WinForms.Adapter
    {
        public ProgressForm()
        {
            InitializeComponent();
            AttachAsTopLevelForm(Chaosfunc.Addin, true);
        }

        /// <summary>
        /// Sets the bar to the given percentage, limited to 0-100.
        /// </summary>
        public void SetProgress(int percent)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int>(SetProgress), percent);
                return;
            }
            ProgressBar_Progress.Value = Math.Max(0, Math.Min(100, percent));
            ProgressBar_Progress.Refresh();
        }
    }
}
