/*
 * Single entry point exposing one sub-context per kind of component data, so a caller holding this
 * interface reaches every component lookup without resolving each context separately.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Context.Component
{
    public interface IComponentContext
    {
        IComponentsContext Components { get; }
        IComponentObjectsContext Objects { get; }
        IComponentAreasContext Areas { get; }
        IComponentLocationsContext Locations { get; }
        IComponentSystemsContext Systems { get; }
        IComponentTypesContext Types { get; }
        IComponentGroupsContext Groups { get; }
        IComponentMetadataContext Metadata { get; }
        IComponentCoordinateSystemContext CoordinateSystem { get; }
    }
}
