/*
 * Tells a credential provider why it is asked; stored as a ushort.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Authentication
{
    public enum CredentialsFetchReason : ushort
    {
        NoCredentialsDefined = 0,
        InvalidCredentials = 1
    }
}
