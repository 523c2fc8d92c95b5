/*
 * Hands the fixed key "valfri4" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentValfri4Parameter : QueryParameter
    {
        public const String ParamKey = "valfri4";

        public ComponentValfri4Parameter(String value) : base(ParamKey, value)
        {
        }
    }
}
