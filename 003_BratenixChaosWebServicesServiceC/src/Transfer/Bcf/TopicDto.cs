/*
 * Mutable holder for a topic's identity, text, authoring and status fields, plus optional
 * coordinates and flags. Nullable types mark values that may be absent, while the non-nullable
 * CreationDate is DateTime.MinValue until set.
 */
using System;
using System.Collections.Generic;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Bcf
{
    public class TopicDto
    {
        public Guid Id { get; set; }

        public string Title { get; set; }
        public string Priority { get; set; }
        public int? Index { get; set; }
        public IEnumerable<string> Labels { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreationAuthor { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string ModifiedAuthor { get; set; }
        public DateTime? DueDate { get; set; }
        public string AssignedTo { get; set; }
        public string Description { get; set; }
        public Guid? ViewId { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }

        /// <summary>
        /// The latitude/longitude pair and the Sweref pair are independent nullable decimals;
        /// nothing here derives one from the other or requires either.
        /// </summary>
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public decimal? SwerefX { get; set; }
        public decimal? SwerefY { get; set; }
        public long? Flags { get; set; }

        public TopicDto()
        {
        }
    }
}
