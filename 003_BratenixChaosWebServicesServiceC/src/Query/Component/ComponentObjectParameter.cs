/*
 * Hands the fixed key "object" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentObjectParameter : QueryParameter
    {
        public const String ParamKey = "object";

        public ComponentObjectParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
