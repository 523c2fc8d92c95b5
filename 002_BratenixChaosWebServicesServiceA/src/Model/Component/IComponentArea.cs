/*
 * An area code paired with its description, both read-only.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentArea
    {
        string Area { get; }
        string Description { get; }
    }
}
