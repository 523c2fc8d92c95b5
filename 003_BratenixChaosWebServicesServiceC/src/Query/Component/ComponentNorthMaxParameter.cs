/*
 * Hands the fixed key "northmax" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentNorthMaxParameter : QueryParameter
    {
        public const String ParamKey = "northmax";

        public ComponentNorthMaxParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
