/*
 * Hands the fixed key "areadescription" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentAreaDescriptionParameter : QueryParameter
    {
        public const String ParamKey = "areadescription";

        public ComponentAreaDescriptionParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
