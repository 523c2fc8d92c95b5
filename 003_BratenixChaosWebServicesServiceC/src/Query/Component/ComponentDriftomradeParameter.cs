/*
 * Hands the fixed key "driftomr" and the caller's string value to the QueryParameter base
 * constructor unchanged.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentDriftomradeParameter : QueryParameter
    {
        public const String ParamKey = "driftomr";

        public ComponentDriftomradeParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
