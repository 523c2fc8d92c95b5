/*
 * A named attribute value with its unit, read-only and linked back to its owning component.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data
{
    public interface IComponentAttribute
    {
        IComponent Parent { get; }
        string AttributeName { get; }
        string Unit { get; }
        string Value { get; }
    }
}
