/*
 * Hands the fixed key "gpdomr" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentGPDOmradeParameter : QueryParameter
    {
        public const String ParamKey = "gpdomr";

        public ComponentGPDOmradeParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
