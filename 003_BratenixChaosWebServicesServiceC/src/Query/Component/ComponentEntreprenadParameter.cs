/*
 * Hands the fixed key "entreprenad" and the caller's string value, as given, to the QueryParameter
 * base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentEntreprenadParameter : QueryParameter
    {
        public const String ParamKey = "entreprenad";

        public ComponentEntreprenadParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
