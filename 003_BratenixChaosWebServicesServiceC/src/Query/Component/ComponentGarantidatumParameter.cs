/*
 * Hands the fixed key "garantidatum" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentGarantidatumParameter : QueryParameter
    {
        public const String ParamKey = "garantidatum";

        public ComponentGarantidatumParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
