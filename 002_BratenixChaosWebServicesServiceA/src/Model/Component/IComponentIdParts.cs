/*
 * Holds a component id split into its parts, in the form GetComponentIdPartsAsync returns from a
 * parsed id string; every property is settable, so callers can fill or change parts.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentIdParts
    {
        string InfraSystem { get; set; }
        string Lan { get; set; }
        string Anlaggning { get; set; }
        string Delomr { get; set; }
        string AnlDel { get; set; }
        string Placering { get; set; }
        string MainSystem { get; set; }
        string SubSystem { get; set; }
        string KomponentBeteckning { get; set; }
        string No { get; set; }
        string Underlittera { get; set; }
        int? LenBeteckning { get; set; }
        int? ObjectId { get; set; }
        int? ComponentId { get; set; }
        int? LocationStdId { get; set; }

        int? KomponentNamnStdId { get;set; }

        int? Level { get; set; }

        /// <summary>
        /// KomponentId is a string, while ComponentId above is a nullable int.
        /// </summary>
        string KomponentId { get; set; }
    }
}
