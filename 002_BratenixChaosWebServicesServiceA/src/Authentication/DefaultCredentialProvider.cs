/*
 * Obtains credentials interactively by showing a modal login dialog and copying the typed password
 * into a read-only SecureString. Cancelling or closing the dialog yields null. Retries are
 * supported: a caller may ask again with InvalidCredentials, which makes the dialog show its error
 * text.
 */
using System;
using System.Security;
using Bratenix.Chaos.WebServices.Service.Api.Authentication.UI;
using System.Windows.Forms;

namespace Bratenix.Chaos.WebServices.Service.Api.Authentication
{
    internal class DefaultCredentialProvider : ICredentialProvider
    {
        /// <summary>
        /// Lazy with no factory builds the instance through the parameterless constructor on first
        /// access to Instance.
        /// </summary>
        private static readonly Lazy<DefaultCredentialProvider> _instance = new Lazy<DefaultCredentialProvider>();
        public static DefaultCredentialProvider Instance => _instance.Value;

        public bool SupportsRetries => true;

        public ICredentials GetCredentials(CredentialsFetchReason reason = CredentialsFetchReason.NoCredentialsDefined)
        {
            using (var getCredentialsForm = new GetCredentialsForm(reason))
            {
                if (getCredentialsForm.ShowDialog() == DialogResult.OK)
                {
                    var securePassword = new SecureString();
                    Array.ForEach(getCredentialsForm.Password.ToCharArray(), securePassword.AppendChar);
                    // Made read-only before it is handed out, so holders of the credentials cannot
                    // append to it.
                    securePassword.MakeReadOnly();

                    return new Credentials(getCredentialsForm.Username, securePassword);
                }
            }

            return null;
        }
    }
}
