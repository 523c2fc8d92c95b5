/*
 * Hands the fixed key "number" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentNumberParameter : QueryParameter
    {
        public const String ParamKey = "number";

        public ComponentNumberParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
