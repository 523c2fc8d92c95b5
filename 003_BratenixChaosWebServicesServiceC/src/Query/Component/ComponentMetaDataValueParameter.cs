/*
 * Hands the fixed key "metaDataValue" and the caller's string value, as given, to the
 * QueryParameter base constructor.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentMetaDataValueParameter : QueryParameter
    {
        public const String ParamKey = "metaDataValue";

        public ComponentMetaDataValueParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
