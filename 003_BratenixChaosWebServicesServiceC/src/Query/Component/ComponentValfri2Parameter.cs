/*
 * Hands the fixed key "valfri2" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentValfri2Parameter : QueryParameter
    {
        public const String ParamKey = "valfri2";

        public ComponentValfri2Parameter(String value) : base(ParamKey, value)
        {
        }
    }
}
