/*
 * Hands the fixed key "objectconstructionid" and the caller's string value, exactly as given, to
 * the QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentObjectConstructionIdParameter : QueryParameter
    {
        public const String ParamKey = "objectconstructionid";

        public ComponentObjectConstructionIdParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
