/*
 * Hands the fixed key "eastmintm" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentEastMinTMParameter : QueryParameter
    {
        public const String ParamKey = "eastmintm";

        public ComponentEastMinTMParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
