/*
 * Hands the fixed key "subsystem" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentSubSystemParameter : QueryParameter
    {
        public const String ParamKey = "subsystem";

        public ComponentSubSystemParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
