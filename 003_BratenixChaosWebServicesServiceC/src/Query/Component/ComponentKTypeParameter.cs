/*
 * Hands the fixed key "ktype" and the caller's string value to the QueryParameter base constructor
 * unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentKTypeParameter : QueryParameter
    {
        public const String ParamKey = "ktype";

        public ComponentKTypeParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
