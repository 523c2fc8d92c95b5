/*
 * A sub component known only by its read-only name.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface ISubComponent
    {
        string Name { get; }
    }
}
