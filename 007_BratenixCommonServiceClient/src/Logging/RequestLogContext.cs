/*
 * Scopes the logging of one outgoing HTTP request. Creating it logs "Request sent" with a fresh
 * request id, LogResponse logs the status code, and Dispose logs "Request completed", with the
 * elapsed milliseconds when the context was timed. The request id, method, URI, version and, when
 * present, the user name are added to every entry through the standard parameter overrides, after
 * the base LogContext values. Instances come only from StartNew, which always starts a stopwatch,
 * or from ForSource, which derives an untimed child.
 */
using Bratenix.Common.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace Bratenix.Common.ServiceClient.Logging
{
    public class RequestLogContext : LogContext, IDisposable
    {
        private readonly string _requestMethod;
        private readonly string _requestUri;
        private readonly string _requestVersion;
        /// <summary>
        /// Null when the context was created untimed; Dispose uses that to choose between the timed
        /// and the plain completion message.
        /// </summary>
        private readonly Stopwatch _stopwatch;
        /// <summary>
        /// New for every context, so children made by ForSource get their own id rather than the
        /// parent's.
        /// </summary>
        private readonly Guid _requestId;
        private readonly string _userName;

        private RequestLogContext(ILog log, string source, HttpRequestMessage request, string userName, bool timeRequest)
            : base(log, source)
        {
            if (timeRequest)
                _stopwatch = Stopwatch.StartNew();
            _requestId = Guid.NewGuid();
            _userName = userName;
            // Each part is read with null checks, so a null request or a missing URI leaves the
            // matching field null instead of throwing.
            _requestMethod = request?.Method?.Method;
            _requestUri = request?.RequestUri?.ToString();
            _requestVersion = request?.Version?.ToString();

            Verbose(ClientEventId.RequestSent, "Request sent");
        }

        private RequestLogContext(ILog log, string source, string method, Uri uri, string version, string userName, bool timeRequest)
            : base(log, source)
        {
            if (timeRequest)
                _stopwatch = Stopwatch.StartNew();
            _requestId = Guid.NewGuid();
            _userName = userName;
            _requestMethod = method;
            // Unlike the message-based constructor, uri is dereferenced directly, so a null uri
            // throws here.
            _requestUri = uri.ToString();
            _requestVersion = version;

            Verbose(ClientEventId.RequestSent, "Request sent");
        }

        /// <summary>
        /// Used by ForSource with a null request and user name, so the child has the parent's log
        /// but a new id, null method, URI and version, no user name and no stopwatch, and it logs
        /// its own "Request sent".
        /// </summary>
        private RequestLogContext(RequestLogContext context, string source, HttpRequestMessage request, string userName)
            : this(context.Log, source, request, userName, false)
        {
        }

        public static RequestLogContext StartNew(ILog log, string source, HttpRequestMessage request, string userName)
        {
            return new RequestLogContext(log, source, request, userName, true);
        }
        public static RequestLogContext StartNew(ILog log, string source, Uri uri, string userName)
        {
            return new RequestLogContext(log, source, null, uri, null, userName, true);
        }
        public static RequestLogContext StartNew(ILog log, string source, string method, Uri uri, string version, string userName)
        {
            return new RequestLogContext(log, source, method, uri, version, userName, true);
        }

        public void LogResponse(HttpResponseMessage response)
        {
            if (response == null) return;
            // The status code is logged by its enum name, e.g. 404 becomes "NotFound".
            Verbose(ClientEventId.RequestResponseReceived, "StatusCode={StatusCode}", response.StatusCode.ToString());
        }

        protected override object[] GetStandardParams()
        {
            var superP = base.GetStandardParams();
            var l = new List<object>()
            {
                _requestId,
                _requestMethod,
                _requestUri,
                _requestVersion
            };
            // The user name goes last and only when non-empty; GetStandardParamsString applies the
            // same test, so values stay matched to placeholders by position.
            if (!string.IsNullOrEmpty(_userName)) l.Add(_userName);

            if (superP == null) return l.ToArray();
            return superP.Concat(l).ToArray();
        }
        protected override string GetStandardParamsString()
        {
            var sb = new StringBuilder(base.GetStandardParamsString());
            sb.Append(",RequestId={RequestId}");
            sb.Append(",RequestMethod={RequestMethod}");
            sb.Append(",RequestUri={RequestUri}");
            sb.Append(",RequestVersion={RequestVersion}");
            if (!string.IsNullOrEmpty(_userName)) sb.Append(",UserName={UserName}");
            return sb.ToString();
        }

        public RequestLogContext ForSource(Type type)
        {
            return ForSource(type.FullName);
        }
        /// <summary>
        /// Joins the new name onto the current source with "-&gt;", e.g. "Client" and "Orders" give
        /// "Client-&gt;Orders"; with no current source the new name is used alone.
        /// </summary>
        public RequestLogContext ForSource(string source)
        {
            return new RequestLogContext(
                this,
                string.IsNullOrEmpty(Source) ? source : Source + "->" + source,
                null,
                null);
        }
        public RequestLogContext ForSource<TSource>(TSource source)
        {
            return ForSource(typeof(TSource));
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Children from ForSource have no stopwatch, so they log completion without a
                // time.
                if (_stopwatch != null)
                    Verbose(ClientEventId.RequestCompleted, "Request completed in {RequestTime} ms",_stopwatch.ElapsedMilliseconds);
                else
                    Verbose(ClientEventId.RequestCompleted, "Request completed");
            }
        }
    }
}
