/*
 * Hands the fixed key "heightend" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentHeightEndParameter : QueryParameter
    {
        public const String ParamKey = "heightend";

        public ComponentHeightEndParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
