/*
 * Stores a base URI given at construction. PostAsync sends one GET request built with a fixed
 * address through the context's service client, then returns a constant string without reading the
 * response.
 */
using Bratenix.Chaos.WebServices.Service.Api.Client.Requests;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Repositories
{
    internal class UserRepository : Repository
    {
        private Uri _baseUri;

        public UserRepository(ApiClientContext context, Uri baseUri) : base(context)
        {
            _baseUri = baseUri;
        }

        public async Task<string> PostAsync()
        {
            var request = new ComponentAreaRequest(new Uri("https://service.example/api/1/hej"), "", HttpMethod.Get);

            var response = await Context.ServiceClient.SendAsync(request);
            return "It don´t works!";
        }
    }
}
