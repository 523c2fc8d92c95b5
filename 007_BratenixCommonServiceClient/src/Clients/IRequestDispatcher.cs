using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Bratenix.Common.ServiceClient.Authentication;

namespace Bratenix.Common.ServiceClient.Clients
{
    /// <summary>
    /// Sends one already built request; the circuit breaker retries through it.
    /// </summary>
    public interface IRequestDispatcher
    {
        IAuthentication Authentication { get; }

        Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken = default);

        HttpResponseMessage Send(HttpRequestMessage request);
    }
}
