/*
 * Hands the fixed key "tunnelType" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentTunnelTypeParameter : QueryParameter
    {
        public const String ParamKey = "tunnelType";

        public ComponentTunnelTypeParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
