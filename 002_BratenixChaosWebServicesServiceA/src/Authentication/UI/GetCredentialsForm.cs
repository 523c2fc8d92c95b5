/*
 * Modal login dialog whose result the caller reads from Username and Password after ShowDialog
 * returns OK. The error label is shown only when the reason is InvalidCredentials. The login
 * button is disabled on load and each text box change re-evaluates it, enabling it only once both
 * user name and password are non-empty. Clicking login copies both texts into the properties
 * before setting DialogResult.
 */
using System.Windows.Forms;

namespace Bratenix.Chaos.WebServices.Service.Api.Authentication.UI
{
    public partial class GetCredentialsForm : Form
    {
        public CredentialsFetchReason Reason { get; private set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public GetCredentialsForm(CredentialsFetchReason reason)
        {
            InitializeComponent();
            Reason = reason;

            if (Reason == CredentialsFetchReason.InvalidCredentials)
            {
                lbError.Text = "Ogiltigt användarnamn eller lösenord";
                lbError.Visible = true;
            }
            else
            {
                lbError.Visible = false;
            }
        }

        private void LoginForm_Load(object sender, System.EventArgs e)
        {
            // Starts disabled because both boxes are empty; only a text change turns it back on.
            bnLogin.Enabled = false;
        }

        private void tbUser_TextChanged(object sender, System.EventArgs e)
        {
            SetLoginButtonState();
        }

        private void tbPassword_TextChanged(object sender, System.EventArgs e)
        {
            SetLoginButtonState();
        }

        private void SetLoginButtonState()
        {
            bnLogin.Enabled = !string.IsNullOrEmpty(tbUser.Text) && !string.IsNullOrEmpty(tbPassword.Text);
        }

        private void bnLogin_Click(object sender, System.EventArgs e)
        {
            Username = tbUser.Text;
            Password = tbPassword.Text;

            // Setting DialogResult closes the modal form, so Username and Password are assigned
            // first for the caller to read.
            DialogResult = DialogResult.OK;
        }

        private void bnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
