/*
 * Hands the key "nameStdId", a mixed-case twin of ComponentNameStandardIdParameter's key, with the
 * caller's value to the base.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentNameStdIdParameter : QueryParameter
    {
        public const String ParamKey = "nameStdId";

        public ComponentNameStdIdParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
