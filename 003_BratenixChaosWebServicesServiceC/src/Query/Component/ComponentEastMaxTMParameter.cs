/*
 * Hands the fixed key "eastmaxtm" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentEastMaxTMParameter : QueryParameter
    {
        public const String ParamKey = "eastmaxtm";

        public ComponentEastMaxTMParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
