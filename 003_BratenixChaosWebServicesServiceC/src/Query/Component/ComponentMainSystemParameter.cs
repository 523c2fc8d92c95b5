/*
 * Hands the fixed key "mainsystem" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentMainSystemParameter : QueryParameter
    {
        public const String ParamKey = "mainsystem";

        public ComponentMainSystemParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
