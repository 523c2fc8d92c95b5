/*
 * Hands the fixed key "eastend" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentEastEndParameter : QueryParameter
    {
        public const String ParamKey = "eastend";

        public ComponentEastEndParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
