/*
 * Parameterless exception whose Json property can be filled with a JSON object after construction.
 */
using Newtonsoft.Json.Linq;
using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Client.Exceptions
{
    public class ExpiredUserInfoException : Exception
    {
        public ExpiredUserInfoException()
        {
        }

        public JObject Json { get; set; }
    }
}
