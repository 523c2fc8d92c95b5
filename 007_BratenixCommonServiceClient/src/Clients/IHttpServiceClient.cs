namespace Bratenix.Common.ServiceClient.Clients
{
	using System;
	using System.Net.Http;
	using System.Threading;
	using System.Threading.Tasks;
	using Authentication;
	using Requests;

	/// <summary>
	/// Sends requests relative to BaseUri, attaching credentials from Authentication; every method
	/// throws ArgumentNullException on a null argument.
	/// </summary>
	public interface IHttpServiceClient
	{
		#region Properties

		/// <summary>
		/// Gets the <see cref="IAuthentication" />
		/// </summary>
		IAuthentication Authentication
		{
			get;
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Sends a delete request to <paramref name="relativeUri"/>.
		/// </summary>
		/// <param name="relativeUri">The relative path of the delete operation.</param>
		/// <returns>The <see cref="HttpResponseMessage" />.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		Task<HttpResponseMessage> DeleteAsync(Uri relativeUri);

		/// <summary>
		/// Gets object at <paramref name="relativeUri" />.
		/// </summary>
		/// <typeparam name="T">Object type</typeparam>
		/// <param name="relativeUri">The relative path.</param>
		/// <returns>Object of <typeparamref name="T"/>.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		Task<T> GetAsync<T>(Uri relativeUri) where T : class;

		/// <summary>
		/// Sends a head request to <paramref name="relativeUri"/>.
		/// </summary>
		/// <param name="relativeUri">The relative path of the head operation.</param>
		/// <returns>The <see cref="HttpResponseMessage" />.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		Task<HttpResponseMessage> HeadAsync(Uri relativeUri);

		/// <summary>
		/// Posts <paramref name="obj" /> to <paramref name="relativeUri" />.
		/// </summary>
		/// <typeparam name="T">Object type</typeparam>
		/// <param name="relativeUri">The relative path.</param>
		/// <param name="obj">Object to post.</param>
		/// <returns>The <see cref="HttpResponseMessage" />.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		Task<HttpResponseMessage> PostAsync<T>(Uri relativeUri, T obj) where T : class;

		/// <summary>
		/// Puts <paramref name="obj" /> to <paramref name="relativeUri" />.
		/// </summary>
		/// <typeparam name="T">Object type</typeparam>
		/// <param name="relativeUri">The relative path.</param>
		/// <param name="obj">Object to put.</param>
		/// <returns>The <see cref="HttpResponseMessage" />.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		Task<HttpResponseMessage> PutAsync<T>(Uri relativeUri, T obj) where T : class;

		/// <summary>
		/// Api call using specific <paramref name="request"/>.
		/// </summary>
		/// <param name="request"><see cref="IRequest"/> request.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>A <see cref="HttpResponseMessage"/>.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		Task<HttpResponseMessage> SendAsync(IRequest request, CancellationToken cancellationToken = default);

		/// <summary>
		/// Api call using specific <paramref name="request"/>.
		/// </summary>
		/// <param name="request"><see cref="IRequest"/> request.</param>
		/// <returns>A <see cref="HttpResponseMessage"/>.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		HttpResponseMessage Send(IRequest request);

		/// <summary>
		/// Api call using specific <paramref name="requestFunc"/>.
		/// </summary>
		/// <param name="requestFunc"><see cref="HttpRequestMessage"/> request function.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>A <see cref="HttpResponseMessage"/>.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		Task<HttpResponseMessage> SendAsync(Func<HttpRequestMessage> requestFunc, CancellationToken cancellationToken = default);

		/// <summary>
		/// Api call using specific <paramref name="requestFunc"/>.
		/// </summary>
		/// <param name="requestFunc"><see cref="HttpRequestMessage"/> request function.</param>
		/// <returns>A <see cref="HttpResponseMessage"/>.</returns>
		/// <exception cref="ArgumentNullException"></exception>
		HttpResponseMessage Send(Func<HttpRequestMessage> requestFunc);

		/// <summary>
		/// Relative uris passed to the methods above are resolved against this value, so changing
		/// it redirects every later call made through this client.
		/// </summary>
		Uri BaseUri
		{
			get;
			set;
		}

		#endregion Methods
	}
}
