/*
 * Hands the fixed key "componentid" and the caller's string value, as given, to the QueryParameter
 * base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentComponentIdParameter : QueryParameter
    {
        public const String ParamKey = "componentid";

        public ComponentComponentIdParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
