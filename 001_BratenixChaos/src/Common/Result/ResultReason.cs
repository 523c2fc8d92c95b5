using System.ComponentModel;
using System.Runtime.Serialization;

namespace Bratenix.Chaos.Common.Result
{
    /// <summary>
    /// Numeric values are part of the contract; renumbering breaks stored or transmitted reasons.
    /// </summary>
    [DataContract]
    [DefaultValue(Unknown)]
    public enum ResultReason : ushort
    {
        Unknown = 0,

        Connection = 1,

        BadRequest = 2,

        ComponentNumberEmpty = 3,

        ComponentNumberInvalidLength = 4,

        MissingRequiredParameter = 5,

        InvalidResolver = 6,

        InvalidMetadataDataType = 7,

        ValueNotInForcedValueList = 8,

        MetadataValueExceedsMaxLen = 9,

        MetadataValueIsReadonly = 10
    }
}
