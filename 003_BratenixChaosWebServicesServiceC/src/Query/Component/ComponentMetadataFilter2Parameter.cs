/*
 * Hands the fixed key "filter2" and the caller's string value, as given, to the QueryParameter
 * base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentMetadataFilter2Parameter : QueryParameter
    {
        public const String ParamKey = "filter2";

        public ComponentMetadataFilter2Parameter(String value) : base(ParamKey, value)
        {
        }
    }
}
