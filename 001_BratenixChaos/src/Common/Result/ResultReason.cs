/*
 * Result reason codes stored as ushort; DataContract and EnumMember let data contract
 * serialization carry each value by its member name.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Bratenix.Chaos.Common.Result
{
    [DataContract]
    [DefaultValue(Unknown)]
    public enum ResultReason : ushort
    {
        /// <summary>
        /// Zero, the default value of the type, is Unknown.
        /// </summary>
        [EnumMember] Unknown = 0,

        [EnumMember] Connection = 1,

        [EnumMember] BadRequest = 2,

        [EnumMember] ComponentNumberEmpty = 3,

        [EnumMember] ComponentNumberInvalidLength = 4,

        [EnumMember] MissingRequiredParameter = 5,

        [EnumMember] InvalidResolver = 6,

        [EnumMember] InvalidMetadataDataType = 7,

        [EnumMember] ValueNotInForcedValueList = 8,

        [EnumMember] MetadataValueExceedsMaxLen = 9,

        [EnumMember] MetadataValueIsReadonly = 10
    }
}
