/*
 * Hands the fixed key "locationdescription" and the caller's string value, exactly as given, to
 * the QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentLocationDescriptionParameter : QueryParameter
    {
        public const String ParamKey = "locationdescription";

        public ComponentLocationDescriptionParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
