/*
 * Fixed names for the company, the product, the download manager and its XML index file.
 */
namespace Bratenix.Chaos.Constants
{
    public sealed class CommonInfo
    {
        public const string CompanyName = "Bratenix";
        public const string ProductName = "Chaos";
        public const string DownloadManager = "ChaosDownloadManager";
        public const string IndexFileName = "ChaosDownloadManagerList.xml";
    }
}
