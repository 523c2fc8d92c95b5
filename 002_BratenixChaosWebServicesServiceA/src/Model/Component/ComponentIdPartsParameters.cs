/*
 * Mutable model of the parameters for a component identifier query: eight text values and an
 * optional location id, copied unchanged to and from the transfer object by its assembler.
 */
using System;

namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public class ComponentIdPartsParameters : IComponentIdPartsParameters
    {
        public string Lan { get; set; }

        public string Object { get; set; }

        public string Placering { get; set; }

        public string MainSystem { get; set; }
        public string SubSystem { get; set; }

        public string KType { get; set; }

        public string No { get; set; }

        public string Svans { get; set; }

        public int? LocationStdId { get; set; }
    }
}
