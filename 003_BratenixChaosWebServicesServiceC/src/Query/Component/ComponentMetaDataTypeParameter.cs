/*
 * Hands the key "metaDataType", the same key ComponentAttributeTypeParameter uses, with the
 * caller's value to the QueryParameter base.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentMetaDataTypeParameter : QueryParameter
    {
        public const String ParamKey = "metaDataType";

        public ComponentMetaDataTypeParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
