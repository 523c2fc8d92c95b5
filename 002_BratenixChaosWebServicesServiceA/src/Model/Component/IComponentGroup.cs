/*
 * An owner group code with its description; CreateAsync accepts one as its group.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentGroup
    {
        string Group { get; }
        string Description { get; }
    }
}
