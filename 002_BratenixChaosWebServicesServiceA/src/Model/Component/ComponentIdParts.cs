/*
 * Mutable model of a component's identifier parts: eleven text parts, six optional numeric ids and
 * a text id. The assembler copies each of these properties one to one to and from the transfer
 * object.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public class ComponentIdParts : IComponentIdParts
    {

        public string InfraSystem { get; set; }
        public string Lan { get; set; }
        public string Anlaggning { get; set; }
        public string Delomr { get; set; }
        public string AnlDel { get; set; }
        public string Placering { get; set; }
        public string MainSystem { get; set; }
        public string SubSystem { get; set; }
        public string KomponentBeteckning { get; set; }
        public string No { get; set; }
        public string Underlittera { get; set; }
        /// <summary>
        /// The numeric properties from here on are nullable, so an unset value stays null rather
        /// than zero.
        /// </summary>
        public int? LenBeteckning { get; set; }
        public int? ObjectId { get; set; }
        public int? ComponentId { get; set; }
        public int? LocationStdId { get; set; } 
        public int? KomponentNamnStdId { get; set; } 
        public int? Level { get; set; } 
        public string KomponentId { get; set; }
    }
}
