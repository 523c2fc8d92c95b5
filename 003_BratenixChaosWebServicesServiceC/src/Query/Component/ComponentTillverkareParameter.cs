/*
 * Hands the fixed key "tillverkare" and the caller's string value, as given, to the QueryParameter
 * base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentTillverkareParameter : QueryParameter
    {
        public const String ParamKey = "tillverkare";

        public ComponentTillverkareParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
