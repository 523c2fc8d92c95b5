/*
 * Holds a named header value that Request.AsHttpRequestMessage copies into the outgoing message's
 * headers.
 */
using Bratenix.Common.Generic;

namespace Bratenix.Common.ServiceClient.Requests
{
    public class Header : KeyValue<string, string>
    {
        public Header(string name, string value)
            : base(name, value)
        {
        }
    }
}
