/*
 * String keys for named startup parameters. They cover the service and file transfer URLs, object
 * name, image root URL, node id, read access, control id, domain user name and AAT. Each value
 * equals its member name.
 */
namespace Bratenix.Chaos.Constants
{
    public sealed class SilverlightParameterConstants
    {
        public const string ServiceUrl = "ServiceUrl";
        public const string FileTransferServiceUrl = "FileTransferServiceUrl";
        public const string ChaosObjectName = "ChaosObjectName";
        public const string ImageRootUrl = "ImageRootUrl";
        public const string NodeId = "NodeId";
        public const string ReadAccess = "ReadAccess";
        public const string SilverligtControlId = "SilverligtControlId";
        public const string DomainUserName = "DomainUserName";
        public const string AAT = "AAT";
    }
}
