/*
 * Hands the fixed key "north" and the caller's string value to the QueryParameter base constructor
 * unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentNorthParameter : QueryParameter
    {
        public const String ParamKey = "north";

        public ComponentNorthParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
