/*
 * Builds an HTTP Basic authorization header whose parameter is the Base64 of the UTF-8 bytes of
 * "userName:password", so user "a" with password "b" encodes the text "a:b".
 */
using System.Net.Http.Headers;
using System.Text;

namespace Bratenix.Common.ServiceClient.Authentication
{
    internal class BasicAuthenticationHeaderValue : AuthenticationHeaderValue
    {
        public BasicAuthenticationHeaderValue(string userName, string password) : base("Basic", EncodeCredential(userName, password))
        {
        }

        private static string EncodeCredential(string userName, string password)
        {
            var encoding = Encoding.UTF8;
            var credential = $"{userName}:{password}";

            return System.Convert.ToBase64String(encoding.GetBytes(credential));
        }
    }
}
