/*
 * Hands the fixed key "subcomponent" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentSubComponentParameter : QueryParameter
    {
        public const String ParamKey = "subcomponent";

        public ComponentSubComponentParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
