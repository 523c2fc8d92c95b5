namespace Bratenix.Chaos.WebServices.Service.Api.Client.Repositories
{
    using Newtonsoft.Json;
    using Contract.Serialization;

    /// <summary>
    /// Defines the <see cref="Repository" />.
    /// </summary>
    internal abstract class Repository
    {
        #region Members

        /// <summary>
        /// Holds the JSON serializer.
        /// </summary>
        protected readonly JsonSerializer Serializer;

        /// <summary>
        /// Initializes a new instance of the <see cref="Repository"/> class.
        /// </summary>
        /// <param name="context">The client context.</param>
        /// <param name="converters">A list of values.</param>
        protected Repository(ApiClientContext context, params JsonConverter[] converters)
        {
            // The context is stored without a null check; subclasses reach the service client and
            // log through it.
            Context = context;
            // Every repository gets its own serializer, built with the converters its subclass
            // passes in.
            Serializer = ContractSerializer.Create(converters);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the context.
        /// </summary>
        /// <value>The context.</value>
        protected ApiClientContext Context { get; }

        #endregion
    }
}
