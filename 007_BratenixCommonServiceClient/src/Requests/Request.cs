/*
 * Base for service requests. It fixes an absolute base URI built from controller, id, action and
 * route segments, collects query parameters and headers, and converts all of it into an
 * HttpRequestMessage. Subclasses supply the body through Content and HasContent. Uri is recomputed
 * on each read from the base URI and the current query string, so parameters added after
 * construction still appear in the message.
 */
using System;
using System.Net.Http;
using System.Text;
using Bratenix.Common.Extensions;
using Bratenix.Common.ServiceClient.Query;
using Bratenix.Common.Serialization.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Bratenix.Common.ServiceClient.Requests
{
    public abstract class Request : IRequest
    {
        private QueryParameterCollection _parameters;
        private Collection<Header> _headers;
        private  readonly Uri _baseUri;

        protected Request(Uri baseUri, HttpMethod method)
        {
            // Every constructor ends here, so a null or relative base URI is rejected whichever
            // overload is used.
            if (baseUri == null) throw new ArgumentNullException("baseUri");
            if (!baseUri.IsAbsoluteUri) throw new ArgumentException("baseUri should be a absolute URI");
            _baseUri = baseUri;
            Method = method;
        }

        protected Request(Uri baseUri, string controllerName, HttpMethod method)
            : this(baseUri.Combine(controllerName), method)
        {
        }

        protected Request(Uri baseUri, string controllerName, string action, HttpMethod method)
            : this(baseUri.Combine(controllerName).Combine(action), method)
        {
        }

        protected Request(Uri baseUri, string controllerName, string id, string action, HttpMethod method)
            : this(baseUri, ExpandUri(controllerName, id, action), method)
        {
        }

        protected Request(Uri baseUri, string controllerName, string id, string action, HttpMethod method, params string[] routeParameters)
            : this(baseUri, AddRouteParameters(ExpandUri(controllerName, id, action), routeParameters), method)
        {
        }

        /// <summary>
        /// Only the id is URL-encoded; controller and action go in as given. For example,
        /// ("orders", "42", "items") gives "orders/42/items" and ("orders", "42", null) gives
        /// "orders/42". An action with a null id is left out, giving "orders".
        /// </summary>
        private static string ExpandUri(string controllerName, string id = null, string action = null)
        {
            if (!string.IsNullOrEmpty(action) && id != null)
                return string.Format("{0}/{1}/{2}", controllerName, id.UrlEncode(), action);
            
            if (id != null) 
                return string.Format("{0}/{1}", controllerName, id.UrlEncode());
            
            return controllerName;
        }

        /// <summary>
        /// Each segment is prefixed with "/" and not encoded, e.g. "orders/42" with ["a", "b"]
        /// gives "orders/42/a/b"; a null array leaves the path unchanged.
        /// </summary>
        private static string AddRouteParameters(string uri, string[] routeParameters)
        {
            if (routeParameters == null) return uri;
            var sb = new StringBuilder();
            foreach (var p in routeParameters)
            {
                sb.Append("/" + p);
            }
            var routePath = sb.ToString();
            return string.IsNullOrEmpty(uri) ? routePath : uri + routePath;
        }

        public abstract string Content { get; }
        public abstract bool HasContent { get; }

        /// <summary>
        /// A body is attached only for POST and PUT when HasContent is true, so content on any
        /// other method is dropped. The returned message belongs to the caller, which must dispose
        /// it.
        /// </summary>
        public HttpRequestMessage AsHttpRequestMessage()
        {
#pragma warning disable CA2000 // Dispose objects before losing scope
            var r =  new HttpRequestMessage(Method, Uri)
            {
                Content = (HasContent 
                    && (Method == HttpMethod.Post || Method == HttpMethod.Put) 
                    ? new StringContent(Content, NJson.DefaultEncoding, "application/json")
                    : null
                )
            };
#pragma warning restore CA2000 // Dispose objects before losing scope
            // HttpRequestHeaders.Add throws for content headers such as Content-Type and for
            // malformed values.
            foreach (var h in Headers) r.Headers.Add(h.Key, h.Value);
            return r;
        }

        public HttpMethod Method { get; private set; }
        public Uri Uri { get { return _baseUri.AddQuery(QueryString); } }

        /// <summary>
        /// Empty until Parameters has been read at least once.
        /// </summary>
        public string QueryString { get { return _parameters != null ? _parameters.ToString() : string.Empty; } }

        public QueryParameterCollection Parameters
        {
            get 
            {
                // Created without resolvers, so parameters are added with Add rather than parsed.
                if (_parameters == null)
                {
                    _parameters = new QueryParameterCollection();
                }
                return _parameters; 
            }
        }

        public ICollection<Header> Headers
        {
            get
            {
                if (_headers == null)
                {
                    _headers = new Collection<Header>();
                }
                return _headers;
            }
        }
    }
}
