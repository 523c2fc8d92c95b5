/*
 * Hands the fixed key "group" and the caller's string value to the QueryParameter base constructor
 * unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentGroupParameter : QueryParameter
    {
        public const String ParamKey = "group";

        public ComponentGroupParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
