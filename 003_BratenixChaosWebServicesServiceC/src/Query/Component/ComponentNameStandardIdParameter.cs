/*
 * Hands the lower-case key "namestdid", differing only in case from ComponentNameStdIdParameter's
 * key, with the caller's value to the base.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentNameStandardIdParameter : QueryParameter
    {
        public const String ParamKey = "namestdid";

        public ComponentNameStandardIdParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
