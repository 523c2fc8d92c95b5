/*
 * Holds a user name and SecureString password in get-only properties set once by the constructor;
 * credential providers return it as ICredentials.
 */
using System.Security;

namespace Bratenix.Chaos.WebServices.Service.Api.Authentication
{
    public class Credentials : ICredentials
    {
        public Credentials(string userName, SecureString password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; }
        public SecureString Password { get; }
    }
}
