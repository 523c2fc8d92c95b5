/*
 * Holds the API version, the registry base path that embeds that version, and the log key name.
 */
using Microsoft.Win32;

namespace Bratenix.Chaos.WebServices.Service.Api.Common
{
    internal static class Constants
    {
        public const string ApiVersionString = "1.0";
        public static readonly string RegistryBaseKey = string.Format(@"Software\Bratenix\Chaosw\api\{0}", ApiVersionString); 
        public const string LogKey = "Log";
    }
}
