/*
 * Hands the fixed key "northmin" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentNorthMinParameter : QueryParameter
    {
        public const String ParamKey = "northmin";

        public ComponentNorthMinParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
