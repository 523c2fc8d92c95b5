/*
 * Hands the fixed key "tag" and the caller's string value to the QueryParameter base constructor
 * unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentMetadataTagParameter : QueryParameter
    {
        public const String ParamKey = "tag";

        public ComponentMetadataTagParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
