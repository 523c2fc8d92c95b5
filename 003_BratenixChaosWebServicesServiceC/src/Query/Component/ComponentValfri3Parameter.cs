/*
 * Hands the fixed key "valfri3" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentValfri3Parameter : QueryParameter
    {
        public const String ParamKey = "valfri3";

        public ComponentValfri3Parameter(String value) : base(ParamKey, value)
        {
        }
    }
}
