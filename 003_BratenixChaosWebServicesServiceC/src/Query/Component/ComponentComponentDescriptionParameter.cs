/*
 * Hands the fixed key "componentdescription" and the caller's string value, exactly as given, to
 * the QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentComponentDescriptionParameter : QueryParameter
    {
        public const String ParamKey = "componentdescription";

        public ComponentComponentDescriptionParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
