/*
 * Relative API path prefixes for settings and component requests; the component prefix is empty.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Client.Requests
{
    internal static class RequestConstants
    {
        public const string SettingsApiPath = "api";
        public const string ComponentApiPath = ""; 
    }
}
