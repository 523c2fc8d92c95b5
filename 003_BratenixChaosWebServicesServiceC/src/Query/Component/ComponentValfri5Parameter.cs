/*
 * Hands the fixed key "valfri5" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentValfri5Parameter : QueryParameter
    {
        public const String ParamKey = "valfri5";

        public ComponentValfri5Parameter(String value) : base(ParamKey, value)
        {
        }
    }
}
