/*
 * Hands the fixed key "eastmin" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentEastMinParameter : QueryParameter
    {
        public const String ParamKey = "eastmin";

        public ComponentEastMinParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
