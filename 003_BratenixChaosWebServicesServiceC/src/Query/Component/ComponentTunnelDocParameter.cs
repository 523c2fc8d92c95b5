/*
 * Hands the fixed key "tunnelDoc" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentTunnelDocParameter : QueryParameter
    {
        public const String ParamKey = "tunnelDoc";

        public ComponentTunnelDocParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
