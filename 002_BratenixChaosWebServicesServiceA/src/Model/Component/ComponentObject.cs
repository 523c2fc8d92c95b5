/*
 * Object that owns components: it holds its metadata, KML URLs, flags and effective rights, and
 * fetches its sub components through the shared client context.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Bratenix.Chaos.WebServices.Service.Api.Client;
using Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions;
using Bratenix.Chaos.WebServices.Service.Api.Client.Extensions;
using Bratenix.Chaos.WebServices.Service.Api.Model.Security;
using Bratenix.Chaos.WebServices.Service.Api.Common;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    internal class ComponentObject : IComponentObject
    {
        /// <summary>
        /// Kept from construction and used only by GetSubComponents to reach
        /// ComponentSystemRepository.
        /// </summary>
        private ApiClientContext _clientContext;

        [ExcludeFromCodeCoverage]
        public ComponentObject(ApiClientContext clientContext, int objectId)
        {
            _clientContext = clientContext;
            ObjectId = objectId;
        }

        [ExcludeFromCodeCoverage]
        public ComponentObject(ApiClientContext clientContext, int objectId, IComponentObjectMetadata metadata, Uri kmlUrl, Uri kmlBoundsUrl, ComponentObjectFlags flags, Permission effectiveRights)
        {
            _clientContext = clientContext;
            ObjectId = objectId;
            Metadata = metadata;
            KmlUrl = kmlUrl;
            KmlBoundsUrl = kmlBoundsUrl;
            Flags = flags;
            EffectiveRights = effectiveRights;
        }

        public int ObjectId { get; }
        public IComponentObjectMetadata Metadata { get; }
        public Uri KmlBoundsUrl { get; }
        public Uri KmlUrl { get; }
        public ComponentObjectFlags Flags { get; }
        public Permission EffectiveRights { get; }

        /// <summary>
        /// Blocks on the repository task with GetAwaiter().GetResult(), which rethrows the original
        /// exception, and wraps any failure in ApiException with that exception as InnerException.
        /// Metadata.NameStdId is read inside the try, so an object built with the two-argument
        /// constructor, whose Metadata is null, also ends in this ApiException.
        /// </summary>
        public ISubComponentDictionary GetSubComponents(string technicalSystem, string technicalSubSystem)
        {
            try
            {
                return _clientContext.ComponentSystemRepository.GetSubComponents(Metadata.NameStdId, technicalSystem, technicalSubSystem).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                throw new ApiException("There was an error retrieving sub components", e);
            }
        }
    }
}
