/*
 * Links a reference id to an object id and component id pair.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentReference
    {
        int ObjectId { get; }
        int ComponentId { get; }
        string ReferenceId { get; }
    }
}
