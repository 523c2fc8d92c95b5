/*
 * Hands the fixed key "ownerGroup" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentOwnerGroupParameter : QueryParameter
    {
        public const String ParamKey = "ownerGroup";

        public ComponentOwnerGroupParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
