namespace Bratenix.Common.ServiceClient.Requests
{
	using System;

	/// <summary>
	/// Requests made by a factory are relative to its BaseUri.
	/// </summary>
	public interface IRequestFactory
	{
		/// <summary>
		/// Gets the <see cref="Uri"/> for the <see cref="IRequestFactory">request factory</see>.
		/// </summary>
		Uri BaseUri
		{
			get;
		}
	}
}
