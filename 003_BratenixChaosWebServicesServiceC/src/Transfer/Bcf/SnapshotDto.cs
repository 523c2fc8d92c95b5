/*
 * Holds a raw byte payload with an Id, a description and an extension string; Data stays null
 * until assigned.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Contract.Transfer.Bcf
{
    public class SnapshotDto
    {
        public SnapshotDto()
        {
        }

        public Guid Id { get; set; }
        public string Description { get; set; }
        public byte[] Data { get; set; }
        public string Extension { get; set; }
    }
}
