/*
 * Hands the fixed key "componentname" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentComponentNameParameter : QueryParameter
    {
        public const String ParamKey = "componentname";

        public ComponentComponentNameParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
