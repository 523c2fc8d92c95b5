namespace Bratenix.Chaos.WebServices.Service.Api.Client
{
    using System;
    using System.Threading;
    using Model.Security;
    using Bratenix.Common.ServiceClient.Clients;
    using Repositories;

    using Bratenix.Chaos.WebServices.Service.Api.Logging;

    /// <summary>
    /// Represents the context of client API.
    /// </summary>
    // ReSharper disable once IdentifierTypo
    internal class ApiClientContext : IDisposable
    {
        #region Fields

        /// <summary>
        /// Defines the _log.
        /// </summary>
        private readonly ApiLog _log;

        /// <summary>
        /// Created with recursion support, yet no shown member takes this lock; Dispose only
        /// releases it.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Each repository is built on first access to its property and then reused, so
        /// repositories that are never used cost nothing.
        /// </summary>
        private readonly Lazy<ComponentRepository> _componentRepository;
        private readonly Lazy<ComponentObjectRepository> _componentObjectRepository;
        private readonly Lazy<ValueListRepository> _componentValueListRepository;
        private readonly Lazy<ComponentAreaRepository> _componentAreaRepository;
        private readonly Lazy<ComponentLocationRepository> _componentLocationRepository;
        private readonly Lazy<ComponentSystemRepository> _componentSystemRepository;
        private readonly Lazy<ComponentTypeRepository> _componentTypeRepository;
        private readonly Lazy<ComponentGroupRepository> _componentGroupRepository;        
        private readonly Lazy<ComponentMetadataRepository> _componentMetadataRepository;
        private readonly Lazy<ComponentCoordinateSystemRepository> _componentCoordinateSystemRepository;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiClientContext"/> class.
        /// </summary>
        /// <param name="serviceClient">The service client.</param>
        /// <param name="log">The log.</param>
        public ApiClientContext(IHttpServiceClient serviceClient, ApiLog log)
        {
            // The service client is required because every repository reaches the service through
            // it; the log may be null.
            if (serviceClient == null)
                throw new ArgumentNullException(nameof(serviceClient));

            ServiceClient = serviceClient;
            _log = log;
            
            // All repositories share this one base address, the service root joined with the
            // component service version segment, so changing the version here moves every route at
            // once.
            var componentServiceBaseUri = new Uri(serviceClient.BaseUri, Requests.RequestConstants.ComponentApiPath);

            // Each lambda captures this context, so a repository holds a reference back to the
            // context that created it and shares its service client and log.
            _componentRepository = new Lazy<ComponentRepository>(() => new ComponentRepository(this, new RequestFactories.ComponentRequestFactory(componentServiceBaseUri)));
            _componentObjectRepository = new Lazy<ComponentObjectRepository>(() => new ComponentObjectRepository(this, new RequestFactories.ComponentObjectRequestFactory(componentServiceBaseUri)));
            _componentValueListRepository = new Lazy<ValueListRepository>(() => new ValueListRepository(this, new RequestFactories.ValueListRequestFactory(componentServiceBaseUri)));
            _componentLocationRepository = new Lazy<ComponentLocationRepository>(() => new ComponentLocationRepository(this, new RequestFactories.ComponentLocationRequestFactory(componentServiceBaseUri)));
            _componentAreaRepository = new Lazy<ComponentAreaRepository>(() => new ComponentAreaRepository(this, new RequestFactories.ComponentAreaRequestFactory(componentServiceBaseUri)));
            _componentSystemRepository = new Lazy<ComponentSystemRepository>(() => new ComponentSystemRepository(this, new RequestFactories.ComponentSystemRequestFactory(componentServiceBaseUri)));
            _componentTypeRepository = new Lazy<ComponentTypeRepository>(() => new ComponentTypeRepository(this, new RequestFactories.ComponentTypeRequestFactory(componentServiceBaseUri)));       
            _componentGroupRepository = new Lazy<ComponentGroupRepository>(() => new ComponentGroupRepository(this, new RequestFactories.ComponentGroupRequestFactory(componentServiceBaseUri)));            
            _componentMetadataRepository = new Lazy<ComponentMetadataRepository>(() => new ComponentMetadataRepository(this, new RequestFactories.ComponentMetadataRequestFactory(componentServiceBaseUri)));
            _componentCoordinateSystemRepository = new Lazy<ComponentCoordinateSystemRepository>(() => new ComponentCoordinateSystemRepository(this, new RequestFactories.ComponentCoordinateSystemRequestFactory(componentServiceBaseUri)));
        }

        #endregion

        /// <summary>
        /// Gets the service client.
        /// </summary>
        /// <value>The service client.</value>
        public IHttpServiceClient ServiceClient { get; }
        /// <summary>
        /// Exposes the log passed to the constructor, which may be null.
        /// </summary>
        public ApiLog Log => _log;

        #region IDisposable Members

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            // Only the lock is released here; the service client is not disposed by this context,
            // so its owner stays responsible for it.
            Dispose(true);
        }
// ReSharper disable once MemberCanBePrivate.Global
        /// <summary>
        /// Disposes the specified disposing.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected void Dispose(bool disposing)
        {
            // The lock is released only on an explicit dispose; nothing else in this class is
            // released here.
            if (disposing)
            {
                _lock.Dispose();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the component repository.
        /// </summary>
        /// <value>The component repository.</value>
        // ReSharper disable once IdentifierTypo
        public ComponentRepository ComponentRepository => _componentRepository.Value;

        /// <summary>
        /// Gets the component object repository.
        /// </summary>
        /// <value>The component object repository.</value>
        // ReSharper disable once IdentifierTypo
        public ComponentObjectRepository ComponentObjectRepository => _componentObjectRepository.Value;

        /// <summary>
        /// Gets the component valuelist repository.
        /// </summary>
        /// <value>The component valuelist repository.</value>
        // ReSharper disable once IdentifierTypo
        public ValueListRepository ComponentValueListRepository => _componentValueListRepository.Value;

        /// <summary>
        /// Gets the component area repository.
        /// </summary>
        /// <value>The component area repository.</value>
        public ComponentAreaRepository ComponentAreaRepository => _componentAreaRepository.Value;

        /// <summary>
        /// Gets the component location repository.
        /// </summary>
        /// <value>The component location repository.</value>
        public ComponentLocationRepository ComponentLocationRepository => _componentLocationRepository.Value;

        /// <summary>
        /// Gets the component system repository.
        /// </summary>
        /// <value>The component system repository.</value>
        public ComponentSystemRepository ComponentSystemRepository => _componentSystemRepository.Value;

        /// <summary>
        /// Gets the component type repository.
        /// </summary>
        /// <value>The component type repository.</value>
        public ComponentTypeRepository ComponentTypeRepository => _componentTypeRepository.Value;

        /// <summary>
        /// Gets the component group repository.
        /// </summary>
        /// <value>The component group repository.</value>
        public ComponentGroupRepository ComponentGroupRepository => _componentGroupRepository.Value;

        /// <summary>
        /// Gets the component metadata repository.
        /// </summary>
        /// <value>The component metadata repository.</value>
        public ComponentMetadataRepository ComponentMetadataRepository => _componentMetadataRepository.Value;

        /// <summary>
        /// Gets the component coordinatesystem repository.
        /// </summary>
        /// <value>The component coordinatesystem repository.</value>
        public ComponentCoordinateSystemRepository ComponentCoordinateSystemRepository => _componentCoordinateSystemRepository.Value;
        #endregion

    }
    /// <summary>
    /// Maps a client version name to its text form for use in requests or metadata.
    /// </summary>
    public static class MetadataEnumExtensions
    {
        public static string AsString(this ClientProductInfo.ClientVersionName val)
        {
            switch (val)
            {
                case ClientProductInfo.ClientVersionName.CFA:
                    return "CFA";
                case ClientProductInfo.ClientVersionName.CFR:
                    return "CFR";
                // Any value outside the declared names, such as one cast from an int, maps to an
                // empty string rather than throwing.
                default:
                    return "";
            }
        }
    }

    public class ClientProductInfo
    {
        public enum ClientProductId
        {
            /// <summary>
            /// Product identifiers carry explicit values, so changing them changes what is sent or
            /// stored for each product.
            /// </summary>
            AutoCAD =2,
            Revit =3
        }

        public enum ClientVersionName
        {
            /// <summary>
            /// Version name values start at zero and are separate from the product identifiers
            /// above.
            /// </summary>
            CFA=0,
            CFR=1
        }
    }
}
