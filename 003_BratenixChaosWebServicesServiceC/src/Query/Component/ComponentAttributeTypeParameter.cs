/*
 * Hands the key "metaDataType", the same key ComponentMetaDataTypeParameter uses, with the
 * caller's value to the QueryParameter base.
 */
using System;
using Bratenix.Common.ServiceClient.Query;

namespace Bratenix.Chaos.WebServices.Service.Contract.Query.Component
{
    public class ComponentAttributeTypeParameter : QueryParameter
    {
        public const String ParamKey = "metaDataType";

        public ComponentAttributeTypeParameter(String value) : base(ParamKey, value)
        {
        }
    }
}
