/*
 * Hands the fixed key "returndata" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentReturnDataParameter : QueryParameter
    {
        public const String ParamKey = "returndata";

        public ComponentReturnDataParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
