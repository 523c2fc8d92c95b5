/*
 * Keeps the service URLs returned by the settings service. Each of the three holder types wraps
 * one URL, and ServiceSettings bundles them. All of them are read-only after construction, and
 * none checks for null.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Settings
{
    internal class BcfServiceSettings
    {
        public BcfServiceSettings(Uri serviceUrl)
        {
            ServiceUrl = serviceUrl;
        }

        public Uri ServiceUrl { get; }
    }


    internal class ComponentServiceSettings
    {
        public ComponentServiceSettings(Uri serviceUrl)
        {
            ServiceUrl = serviceUrl;
        }

        public Uri ServiceUrl { get; }
    }


    internal class DownloadServiceSettings
    {
        public DownloadServiceSettings(Uri serviceUrl)
        {
            ServiceUrl = serviceUrl;
        }

        public Uri ServiceUrl { get; }
    }


    internal class ServiceSettings
    {
        public ServiceSettings(ComponentServiceSettings componentService, DownloadServiceSettings downloadService, BcfServiceSettings bcfService)
        {
            ComponentService = componentService;
            DownloadService = downloadService;
            BcfService = bcfService;
        }
        /// <summary>
        /// The client reads this property's ServiceUrl as the base address of the component
        /// service, so a null here fails the first context build.
        /// </summary>
        public ComponentServiceSettings ComponentService { get; }
        public DownloadServiceSettings DownloadService { get; }
        public BcfServiceSettings BcfService { get; }
    }
}
