/*
 * Holds the default JSON media type and UTF-8 encoding for request code.
 */
using System.Text;

namespace Bratenix.Common.ServiceClient.Requests
{
    public static class RequestConstants
    {
        public const string DefaultMediaType = "application/json";

        public static readonly Encoding DefaultEncoding = Encoding.UTF8;
    }
}
