/*
 * Hands the fixed key "northend" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentNorthEndParameter : QueryParameter
    {
        public const String ParamKey = "northend";

        public ComponentNorthEndParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
