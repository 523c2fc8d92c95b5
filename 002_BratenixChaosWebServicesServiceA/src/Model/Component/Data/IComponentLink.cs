/*
 * A named URL attached to a component, which Parent refers back to.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component.Data
{
    public interface IComponentLink
    {
        IComponent Parent { get; }
        string LinkName { get; }
        string Url { get; }
    }
}
