/*
 * Refers to a component's parent object by its integer Id alone.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentObjectReference
    {
        int Id { get; }
    }
}
