/*
 * Hands the fixed key "onlyinuse" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentOnlyInUseParameter : QueryParameter
    {
        public const String ParamKey = "onlyinuse";

        public ComponentOnlyInUseParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
