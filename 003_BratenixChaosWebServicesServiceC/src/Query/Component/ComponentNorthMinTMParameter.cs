/*
 * Hands the fixed key "northmintm" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentNorthMinTMParameter : QueryParameter
    {
        public const String ParamKey = "northmintm";

        public ComponentNorthMinTMParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
