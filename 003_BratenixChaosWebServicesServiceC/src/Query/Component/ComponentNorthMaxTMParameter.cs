/*
 * Hands the fixed key "northmaxtm" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentNorthMaxTMParameter : QueryParameter
    {
        public const String ParamKey = "northmaxtm";

        public ComponentNorthMaxTMParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
