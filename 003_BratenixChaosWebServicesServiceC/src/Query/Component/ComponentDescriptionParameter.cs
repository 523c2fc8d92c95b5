/*
 * Hands the fixed key "description" and the caller's string value, as given, to the QueryParameter
 * base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentDescriptionParameter : QueryParameter
    {
        public const String ParamKey = "description";

        public ComponentDescriptionParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
