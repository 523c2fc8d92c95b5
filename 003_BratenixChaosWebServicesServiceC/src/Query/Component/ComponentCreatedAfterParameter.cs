/*
 * Hands the fixed key "createdAfter" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentCreatedAfterParameter : QueryParameter
    {
        public const String ParamKey = "createdAfter";

        public ComponentCreatedAfterParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
