/*
 * Hands the fixed key "filter1" and the caller's string value, as given, to the QueryParameter
 * base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentMetadataFilter1Parameter : QueryParameter
    {
        public const String ParamKey = "filter1";

        public ComponentMetadataFilter1Parameter(String value) : base(ParamKey, value)
        {
        }
    }


}
