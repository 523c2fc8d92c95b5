/*
 * Hands the fixed key "entreprenor" and the caller's string value, as given, to the QueryParameter
 * base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentEntreprenorParameter : QueryParameter
    {
        public const String ParamKey = "entreprenor";

        public ComponentEntreprenorParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
