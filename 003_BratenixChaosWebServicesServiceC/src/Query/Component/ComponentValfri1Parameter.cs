/*
 * Hands the fixed key "valfri1" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentValfri1Parameter : QueryParameter
    {
        public const String ParamKey = "valfri1";

        public ComponentValfri1Parameter(String value) : base(ParamKey, value)
        {
        }
    }
}
