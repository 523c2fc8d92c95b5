/*
 * Holds one comment tied to a topic through TopicId, with an optional Viewpoint Guid; the
 * parameterless constructor leaves every property at its type default.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Bcf
{
    public class CommentDto
    {
        public CommentDto()
        {
        }

        public string Author { get; set; }
        public Guid Id { get; set; }
        public Guid TopicId { get; set; }
        public DateTime Date { get; set; }
        public string Content { get; set; }
        public Guid? Viewpoint { get; set; }

        public int CommentType { get; set; }
        public string DisplayName { get; set; }
    }
}
