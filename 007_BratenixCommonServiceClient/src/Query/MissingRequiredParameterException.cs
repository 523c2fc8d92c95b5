/*
 * Thrown by QueryParameterCollection validation for a required key that is absent; Key holds that
 * key, and the message repeats it.
 */
using System;

namespace Bratenix.Common.ServiceClient.Query
{
    public class MissingRequiredParameterException : Exception
    {
        public MissingRequiredParameterException(string key)
            : base("Missing required parameter: " + key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }
}
