namespace Bratenix.Common.ServiceClient.Requests
{
	using System;
	using System.Collections.Generic;
	using System.Net.Http;
	using Query;

	/// <summary>
	/// Describes one call; AsHttpRequestMessage builds a new message from these properties so the
	/// same request can be sent again.
	/// </summary>
	public interface IRequest
	{
		#region Methods

		/// <summary>
		/// Returns this instance as a <see cref="HttpRequestMessage"/>.
		/// </summary>
		/// <returns>The instance as a <see cref="HttpRequestMessage"/>.</returns>
		HttpRequestMessage AsHttpRequestMessage();

		#endregion Methods

		#region Properties

		/// <summary>
		/// Gets any additional content to this <see cref="IRequest">request</see>.
		/// </summary>
		string Content
		{
			// Read only when HasContent is true.
			get;
		}

		/// <summary>
		/// Gets a value indicating if this <see cref="IRequest">request</see> has additional content.
		/// </summary>
		bool HasContent
		{
			get;
		}

		/// <summary>
		/// Gets the <see cref="HttpMethod"/> to use when sending the request.
		/// </summary>
		HttpMethod Method
		{
			get;
		}

		/// <summary>
		/// Gets the <see cref="System.Uri">relative uri</see> to the specific call.
		/// </summary>
		Uri Uri
		{
			// Relative to the client's BaseUri, not an absolute address.
			get;
		}

		/// <summary>
		/// Query text built from Parameters for appending to Uri.
		/// </summary>
		string QueryString
		{
			get;
		}

		/// <summary>
		/// Gets the query <see cref="QueryParameterCollection">parameters</see>.
		/// </summary>
		QueryParameterCollection Parameters
		{
			get;
		}

		/// <summary>
		/// Extra headers copied onto the built message in addition to authentication.
		/// </summary>
		ICollection<Header> Headers { get; }

		#endregion Properties
	}
}
