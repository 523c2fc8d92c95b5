/*
 * Hands the fixed key "vagnr" and the caller's string value to the QueryParameter base constructor
 * unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentVagnrParameter : QueryParameter
    {
        public const String ParamKey = "vagnr";

        public ComponentVagnrParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
