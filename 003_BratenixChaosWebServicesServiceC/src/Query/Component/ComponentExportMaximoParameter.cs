/*
 * Hands the fixed key "expmaximo" and the caller's string value, as given, to the QueryParameter
 * base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentExportMaximoParameter : QueryParameter
    {
        public const String ParamKey = "expmaximo";

        public ComponentExportMaximoParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
