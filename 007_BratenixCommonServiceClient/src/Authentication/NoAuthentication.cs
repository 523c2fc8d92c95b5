using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Bratenix.Common.ServiceClient.Authentication
{
    /// <summary>
    /// Do not authenticate
    /// </summary>
    public class NoAuthentication : IAuthentication
    {
        /// <summary>
        /// Dont give a token
        /// </summary>
        /// <returns></returns>
        public Task<AuthenticationHeaderValue> GetTokenAsync()
        {
            // A null header means the clients leave the Authorization header unset.
            return Task.FromResult((AuthenticationHeaderValue)null);
        }

        /// <summary>
        /// Dont give a token
        /// </summary>
        /// <returns></returns>
        public Task<AuthenticationHeaderValue> RefreshTokenAsync()
        {
            // A refresh also yields null, so a refresh requested by a retry policy changes
            // nothing.
            return Task.FromResult((AuthenticationHeaderValue)null);
        }
    }
}
