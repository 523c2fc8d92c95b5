/*
 * Hands the fixed key "area" and the caller's string value to the QueryParameter base constructor
 * unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentAreaParameter : QueryParameter
    {
        public const String ParamKey = "area";

        public ComponentAreaParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
