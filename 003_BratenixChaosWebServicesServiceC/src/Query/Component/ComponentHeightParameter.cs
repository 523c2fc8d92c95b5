/*
 * Hands the fixed key "height" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentHeightParameter : QueryParameter
    {
        public const String ParamKey = "height";

        public ComponentHeightParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
