/*
 * Hands the fixed key "attributeValue" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentAttributeValueParameter : QueryParameter
    {
        public const String ParamKey = "attributeValue";

        public ComponentAttributeValueParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
