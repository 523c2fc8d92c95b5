namespace Bratenix.Common.ServiceClient.Query
{
    /// <summary>
    /// Query parameter key defines a parameter that can be specified in a query.
    /// </summary>
    public interface IQueryParameterKey
    {
        /// <summary>
        /// Gets the key.
        /// </summary>
        string Key
        {
            // Used as the name in the query string, so it must match what the service expects.
            get;
        }

        /// <summary>
        /// Gets a value indicating if the parameter is required.
        /// </summary>
        bool Required
        {
            // When true, the query is not complete without this parameter.
            get;
        }
    }
}
