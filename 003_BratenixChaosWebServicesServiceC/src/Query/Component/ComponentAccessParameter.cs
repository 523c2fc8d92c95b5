/*
 * Hands the fixed key "access" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentAccessParameter : QueryParameter
    {
        public const String ParamKey = "access";

        public ComponentAccessParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
