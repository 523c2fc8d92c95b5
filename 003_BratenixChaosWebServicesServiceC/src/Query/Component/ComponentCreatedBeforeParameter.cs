/*
 * Hands the fixed key "createdBefore" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentCreatedBeforeParameter : QueryParameter
    {
        public const String ParamKey = "createdBefore";

        public ComponentCreatedBeforeParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
