/*
 * Hands the fixed key "ktypedescription" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentKTypeDescriptionParameter : QueryParameter
    {
        public const String ParamKey = "ktypedescription";

        public ComponentKTypeDescriptionParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
