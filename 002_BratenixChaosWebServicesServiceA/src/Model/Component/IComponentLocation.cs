/*
 * A location within an area, with a description and an optional decimal offset flag.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentLocation
    {
        string Area { get; }
        string Location { get; }
        string Description { get; }
        decimal? OffsetFlag { get; }
    }
}
