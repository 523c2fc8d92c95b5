/*
 * Static lookup tables that turn a ResultReason into a user-facing message in Swedish or US
 * English. Messages maps a LocalLangauge to one of the two per-language tables, so a caller
 * indexes twice: Messages[LocalLangauge.enUS][ResultReason.BadRequest] yields "Bad request".
 */
using System.Collections.Generic;
using Bratenix.Chaos.Common.Globalization;

namespace Bratenix.Chaos.Common.Result
{
    /// <summary>
    /// Only the field references are readonly; any caller can still change the dictionaries
    /// themselves at run time.
    /// </summary>
    public static class ResultReasonMessageDictionary
    {
        /// <summary>
        /// Swedish texts keyed by reason.
        /// </summary>
        public static readonly IDictionary<ResultReason, string> swedish = new Dictionary<ResultReason, string>
        {
            {ResultReason.Unknown, "Okänt fel"},
            {ResultReason.Connection, "Felaktig uppkoppling"},
            {ResultReason.BadRequest, "Felaktigt anrop"},
            {ResultReason.ComponentNumberEmpty, "Komponentnumret kan inte vara tomt"},
            {ResultReason.ComponentNumberInvalidLength, "Komponentnumret har inte korrekt längd"},
            {ResultReason.MissingRequiredParameter, "En tvingad parameter saknas"},
            {ResultReason.InvalidResolver, "Ingen resolver angiven för parameter kollektionen"},
            {ResultReason.InvalidMetadataDataType, "Felaktig datatyp för metadata"},
            {ResultReason.ValueNotInForcedValueList, "Värdet finns inte i den tvingade värdelistan"},
            {ResultReason.MetadataValueExceedsMaxLen, "Metadatavärdet är längre än tillåtet"},
            {ResultReason.MetadataValueIsReadonly, "Metadatavärdet är skrivskyddat"}
        };

        /// <summary>
        /// Holds the same eleven keys as swedish, one per ResultReason member. A reason added to
        /// the enum without an entry here makes the indexer throw KeyNotFoundException.
        /// </summary>
        public static readonly IDictionary<ResultReason, string> usEnglish = new Dictionary<ResultReason, string>
        {
            {ResultReason.Unknown, "Unknown error"},
            {ResultReason.Connection, "Connection error"},
            {ResultReason.BadRequest, "Bad request"},
            {ResultReason.ComponentNumberEmpty, "The component number cannot be empty"},
            {ResultReason.ComponentNumberInvalidLength, "The component number doesn't have the correct length"},
            {ResultReason.MissingRequiredParameter, "Missing a required parameter"},
            {ResultReason.InvalidResolver, "No resolver defined for the query parameter collection"},
            {ResultReason.InvalidMetadataDataType, "Invalid data type for the metadata"},
            {ResultReason.ValueNotInForcedValueList, "The value is not in the forced value list"},
            {ResultReason.MetadataValueExceedsMaxLen, "The metadata value exceeds the maximum length"},
            {ResultReason.MetadataValueIsReadonly, "The metadata value is read-only"}
        };

        /// <summary>
        /// Only sv and enUS are keys, matching the two LocalLangauge members. The inner tables are
        /// the same objects as swedish and usEnglish, so editing either field's contents changes
        /// what Messages returns.
        /// </summary>
        public static readonly IDictionary<LocalLangauge, IDictionary<ResultReason, string>> Messages
            =
            new Dictionary<LocalLangauge, IDictionary<ResultReason, string>>
            {
                {LocalLangauge.sv, swedish},
                {LocalLangauge.enUS, usEnglish}
            };
    }
}
