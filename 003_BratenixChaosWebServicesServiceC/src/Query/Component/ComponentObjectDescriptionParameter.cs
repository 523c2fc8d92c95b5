/*
 * Hands the fixed key "objectdescription" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentObjectDescriptionParameter : QueryParameter
    {
        public const String ParamKey = "objectdescription";

        public ComponentObjectDescriptionParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
