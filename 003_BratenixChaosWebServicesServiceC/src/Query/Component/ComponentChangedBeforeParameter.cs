/*
 * Hands the fixed key "changedBefore" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentChangedBeforeParameter : QueryParameter
    {
        public const String ParamKey = "changedBefore";

        public ComponentChangedBeforeParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
