/*
 * Hands the fixed key "eastmax" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentEastMaxParameter : QueryParameter
    {
        public const String ParamKey = "eastmax";

        public ComponentEastMaxParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
