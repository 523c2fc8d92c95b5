/*
 * Holds a viewpoint with a nested SnapshotDto and its visualization info kept as an unparsed XML
 * string.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Bcf
{
    public class ViewpointDto
    {
        public ViewpointDto()
        {
        }

        public string Description { get; set; }
        public Guid Id { get; set; }
        public SnapshotDto Snapshot { get; set; }
        public string VisualizationInfoXml { get; set; }
    }
}
