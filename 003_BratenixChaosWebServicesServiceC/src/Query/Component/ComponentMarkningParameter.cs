/*
 * Hands the fixed key "markning" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentMarkningParameter : QueryParameter
    {
        public const String ParamKey = "markning";

        public ComponentMarkningParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
