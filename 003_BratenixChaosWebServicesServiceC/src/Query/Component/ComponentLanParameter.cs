/*
 * Hands the key "lan", shared with the namespace-level LanParameter, plus the caller's value to
 * the QueryParameter base.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentLanParameter : QueryParameter
    {
        public const String ParamKey = "lan";

        public ComponentLanParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
