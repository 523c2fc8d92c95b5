/*
 * Hands the fixed key "hojdsys" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentHojdSystemParameter : QueryParameter
    {
        public const String ParamKey = "hojdsys";

        public ComponentHojdSystemParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
