/*
 * Hands the fixed key "objectid" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentObjectIdParameter : QueryParameter
    {
        public const String ParamKey = "objectid";

        public ComponentObjectIdParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
