using System.Collections.Generic;
using Bratenix.Chaos.Common.Globalization;

namespace Bratenix.Chaos.Common.Result
{
    public static class ResultReasonMessageDictionary
    {
        /// <summary>
        /// Swedish texts keyed by reason. Reasons 7 to 10 have no entry here, so an indexer lookup
        /// for them throws KeyNotFoundException; use TryGetValue or add the entry.
        /// </summary>
        public static readonly IDictionary<ResultReason, string> swedish = new Dictionary<ResultReason, string>
        {
            {ResultReason.Unknown, "Okänt fel"},
            {ResultReason.Connection, "Felaktig uppkoppling"},
            {ResultReason.BadRequest, "Felaktigt anrop"},
            {ResultReason.ComponentNumberEmpty, "Komponentnumret kan inte vara tomt"},
            {ResultReason.ComponentNumberInvalidLength, "Komponentnumret har inte korrekt längd"},
            {ResultReason.MissingRequiredParameter, "En tvingad parameter saknas"},
            {ResultReason.InvalidResolver, "Ingen resolver angiven för parameter kollektionen"}
        };

        /// <summary>
        /// US English texts with the same keys as the Swedish table; keep both tables in step when
        /// a reason is added.
        /// </summary>
        public static readonly IDictionary<ResultReason, string> usEnglish = new Dictionary<ResultReason, string>
        {
            {ResultReason.Unknown, "Unknown error"},
            {ResultReason.Connection, "Connection error"},
            {ResultReason.BadRequest, "Bad request"},
            {ResultReason.ComponentNumberEmpty, "The component number cannot be empty"},
            {ResultReason.ComponentNumberInvalidLength, "The component number doesn't have the correct length"},
            {ResultReason.MissingRequiredParameter, "Missing a required parameter"},
            {ResultReason.InvalidResolver, "No resolver defined for the query parameter collection"}
        };

        /// <summary>
        /// Maps each language to its message table. Both tables are shared mutable instances, so a
        /// change through one reference shows in every lookup.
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
