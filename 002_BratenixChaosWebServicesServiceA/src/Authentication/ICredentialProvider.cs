/*
 * Contract for credential sources; SupportsRetries says whether asking again with
 * InvalidCredentials can give new credentials.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Authentication
{
    public interface ICredentialProvider
    {
        bool SupportsRetries { get; }
        ICredentials GetCredentials(CredentialsFetchReason reason = CredentialsFetchReason.NoCredentialsDefined);
    }
}
