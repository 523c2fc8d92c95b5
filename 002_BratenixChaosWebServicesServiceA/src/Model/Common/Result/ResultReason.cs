/*
 * Lists reasons a result can fail, stored as an unsigned short.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Common.Result
{
    public enum ResultReason : ushort
    {
        /// <summary>
        /// Zero is Unknown, so a default-initialised reason reads as Unknown rather than as a
        /// specific failure.
        /// </summary>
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
