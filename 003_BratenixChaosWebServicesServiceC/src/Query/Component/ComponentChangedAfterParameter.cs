/*
 * Hands the fixed key "changedAfter" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentChangedAfterParameter : QueryParameter
    {
        public const String ParamKey = "changedAfter";

        public ComponentChangedAfterParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
