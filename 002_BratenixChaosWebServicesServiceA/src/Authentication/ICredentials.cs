/*
 * Read-only view of a user name and SecureString password.
 */
using System.Security;

namespace Bratenix.Chaos.WebServices.Service.Api.Authentication
{
    public interface ICredentials
    {
        string UserName { get; }
        SecureString Password { get; }
    }
}
