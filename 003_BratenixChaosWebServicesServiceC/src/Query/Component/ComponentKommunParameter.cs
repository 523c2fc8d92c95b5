/*
 * Hands the fixed key "kommun" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentKommunParameter : QueryParameter
    {
        public const String ParamKey = "kommun";

        public ComponentKommunParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
