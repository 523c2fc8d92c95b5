/*
 * Hands the fixed key "leverantor" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentLeverantorParameter : QueryParameter
    {
        public const String ParamKey = "leverantor";

        public ComponentLeverantorParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
