/*
 * Describes one search hit as a path with a separate PathIds list, optional topic and project
 * Guids and a nested TopicDto. Nothing here keeps these fields in step.
 */
using System;
using System.Collections.Generic;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Bcf
{
    public class SearchResultItemDto
    {
        public SearchResultItemDto()
        {
        }

        public string Path { get; set; }
        public List<string> PathIds { get; set; }
        public Guid? TopicId { get; set; }
        public Guid? ProjectId { get; set; }
        public TopicDto Topic { get; set; }
        public DateTime LatestChange { get; set; }
        public bool ViewedByUser { get; set; }
    }
}
