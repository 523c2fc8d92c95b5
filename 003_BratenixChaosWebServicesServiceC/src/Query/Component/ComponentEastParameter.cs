/*
 * Hands the fixed key "east" and the caller's string value to the QueryParameter base constructor
 * unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentEastParameter : QueryParameter
    {
        public const String ParamKey = "east";

        public ComponentEastParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
