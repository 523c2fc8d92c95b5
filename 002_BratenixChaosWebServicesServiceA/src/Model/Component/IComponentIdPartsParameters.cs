/*
 * Carries the parts that GetComponentIdStringAsync joins into a component id string; all are
 * settable, and only LocationStdId is a nullable int rather than a string.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentIdPartsParameters
    {
        string Lan { get; set; }
        string Object { get; set; }
        string Placering { get; set; }
        string MainSystem { get; set; }
        string SubSystem { get; set; }
        string KType { get; set; }
        string No { get; set; }
        string Svans { get; set; }
        int? LocationStdId { get;set; }
    }
}
