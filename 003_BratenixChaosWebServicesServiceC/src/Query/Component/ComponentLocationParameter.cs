/*
 * Hands the fixed key "location" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentLocationParameter : QueryParameter
    {
        public const String ParamKey = "location";

        public ComponentLocationParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
