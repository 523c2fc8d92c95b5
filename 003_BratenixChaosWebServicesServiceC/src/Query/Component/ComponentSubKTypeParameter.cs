/*
 * Hands the fixed key "subktype" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentSubKTypeParameter : QueryParameter
    {
        public const String ParamKey = "subktype";

        public ComponentSubKTypeParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
