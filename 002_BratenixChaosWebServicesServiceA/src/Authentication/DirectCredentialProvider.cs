/*
 * Supplies fixed credentials given at construction, with no user interaction. The string overload
 * copies the password character by character into a read-only SecureString, so a null password
 * throws there. Retries are not supported, so an InvalidCredentials request gets null instead of
 * the same rejected pair again.
 */
using System;
using System.Security;

namespace Bratenix.Chaos.WebServices.Service.Api.Authentication
{
    public class DirectCredentialProvider : ICredentialProvider
    {
        private readonly string _userName;
        private readonly SecureString _password;

        public DirectCredentialProvider(string userName, SecureString password)
        {
            _userName = userName;
            _password = password;
        }

        public DirectCredentialProvider(string userName, string password)
        {
            _userName = userName;

            _password = new SecureString();
            Array.ForEach(password.ToCharArray(), _password.AppendChar);
            _password.MakeReadOnly();
        }

        public bool SupportsRetries => false;

        public ICredentials GetCredentials(CredentialsFetchReason reason = CredentialsFetchReason.NoCredentialsDefined)
        {
            // Any other reason, including the default NoCredentialsDefined, returns a new
            // Credentials wrapping the same stored SecureString.
            return reason == CredentialsFetchReason.InvalidCredentials
                ? null
                : new Credentials(_userName, _password);
        }
    }
}
