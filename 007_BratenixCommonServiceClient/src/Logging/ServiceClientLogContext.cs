/*
 * Holds a logger, a source name, an optional context id and an optional user name for a service
 * client, and passes the log, source and user name to RequestLogContext.StartNew to open a timed
 * scope for each request. The shorter constructors chain down to the four-argument one, passing
 * null for whatever is left out. It adds no standard log parameters of its own, so its entries
 * carry only what the base LogContext supplies.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Bratenix.Common.Logging;

namespace Bratenix.Common.ServiceClient.Logging
{
    public class ServiceClientLogContext : LogContext
    {
        private readonly string _userName;

        public ServiceClientLogContext(ILog log)
            :this(log, null, null)
        {
        }

        public ServiceClientLogContext(ILog log, string source)
            : this(log, source, null)
        {
        }

        public ServiceClientLogContext(ILog log, string source, string userName)
            : this(log, source, null, userName)
        {
        }

        public ServiceClientLogContext(ILog log, string source, string contextId, string userName)
            : base(log, source, contextId)
        {
            _userName = userName;
        }

        protected ServiceClientLogContext(ILogContext context, string contextId, string userName) :
            base(context, contextId)
        {
            _userName = userName;
        }

        public RequestLogContext ForRequest(HttpRequestMessage request)
        {
            return RequestLogContext.StartNew(Log, Source, request, _userName);
        }
        public RequestLogContext ForRequest(System.Uri uri)
        {
            return RequestLogContext.StartNew(Log, Source, uri, _userName);
        }
        public RequestLogContext ForRequest(string method, System.Uri uri, string version)
        {
            return RequestLogContext.StartNew(Log, Source, method, uri, version, _userName);
        }

        protected override object[] GetStandardParams()
        {
            var superP = base.GetStandardParams();
            var l = new List<object>()
            {
            };
            // When the base returns no values, the result is an empty array rather than null.
            return superP?.Concat(l).ToArray() ?? l.ToArray();
        }

        protected override string GetStandardParamsString()
        {
            var sb = new StringBuilder(base.GetStandardParamsString());
            return sb.ToString();
        }

        public ServiceClientLogContext ForSource(System.Type type)
        {
            return ForSource(type.FullName);
        }
        /// <summary>
        /// The source is joined with "-&gt;", e.g. "Client" and "Orders" give "Client-&gt;Orders";
        /// the context id is not passed on, so the child is built with a null one.
        /// </summary>
        public ServiceClientLogContext ForSource(string source)
        {
            // The child keeps the user name, so its requests are logged with UserName.
            return new ServiceClientLogContext(
                Log,
                string.IsNullOrEmpty(Source) ? source : Source + "->" + source,
                _userName);
        }
        public ServiceClientLogContext ForSource<TSource>(TSource source)
        {
            return ForSource(typeof(TSource));
        }
    }
}
