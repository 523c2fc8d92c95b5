using System;
using System.Windows.Forms;

using MSCommon64;

namespace Chaosfunc
{
    /// <summary>
    /// Login dialog for Chaos. "Logga in" calls ChaosFuncHelper.InitChaos with the server and the
    /// typed credentials; the dialog closes with OK only when the login succeeded, otherwise it
    /// shows the error and stays open.
    /// </summary>
    public partial class LoginForm : Bentley.MstnPlatformNET.WinForms.Adapter
    {
        /// <summary>
        /// The service address to log in to.
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// True when the last login attempt succeeded.
        /// </summary>
        public bool ReturnValue { get; private set; }

        public LoginForm()
        {
            InitializeComponent();
            AttachAsTopLevelForm(Chaosfunc.Addin, true);
        }

        private void LoginForm_Shown(object sender, EventArgs e)
        {
            Label_ServerValue.Text = Server;
            TextBox_User.Focus();
        }

        private void Button_Login_Click(object sender, EventArgs e)
        {
            string errorMessage;

            TextBox_Error.Visible = false;
            UseWaitCursor = true;
            ReturnValue = ChaosFuncHelper.InitChaos(Server, TextBox_User.Text, TextBox_Password.Text, out errorMessage);
            UseWaitCursor = false;

            if (ReturnValue)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DgnHelper.ShowMessage(Bentley.DgnPlatformNET.OutputMessagePriority.Warning, "Inloggningen i Chaos misslyckades", errorMessage);
                TextBox_Error.Text = errorMessage;
                TextBox_Error.Visible = true;
            }
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
