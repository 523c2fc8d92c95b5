/*
 * Builds the client's ServiceSettings from a settings DTO by turning each of its three URL
 * strings, for the component, download and Bcf services, into an absolute Uri wrapped in its own
 * settings object. Null DTO gives null.
 */
using System;
using Bratenix.Chaos.WebServices.Common.Contract.Transfer.Settings;
using Bratenix.Chaos.WebServices.Service.Api.Model.Settings;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Assemblers
{
    internal static class ServiceSettingsAssembler
    {
        internal static ServiceSettings AsModel(this ServiceSettingsDto dto)
        {
            if (dto == null)
                return null;

            return new ServiceSettings(CreateComponentServiceModel(dto.ComponentServiceUrl), CreateDownloadServiceModel(dto.DownloadServiceUrl), CreateBcfServiceModel(dto.BcfServiceUrl));
        }

        internal static ComponentServiceSettings CreateComponentServiceModel(string componentServiceUrl)
        {
            // UriKind.Absolute makes the Uri constructor throw UriFormatException for relative
            // text such as "api/x", and null text throws ArgumentNullException; nothing is caught,
            // so one bad URL fails the whole conversion.
            return new ComponentServiceSettings(new Uri(componentServiceUrl, UriKind.Absolute));
        }

        internal static DownloadServiceSettings CreateDownloadServiceModel(string downloadServiceUrl)
        {
            return new DownloadServiceSettings(new Uri(downloadServiceUrl, UriKind.Absolute));
        }

        internal static BcfServiceSettings CreateBcfServiceModel(string bcfServiceUrl)
        {
            return new BcfServiceSettings(new Uri(bcfServiceUrl, UriKind.Absolute));
        }
    }
}
