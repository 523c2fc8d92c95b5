/*
 * Read-only object naming data: Lan and Object codes, each with a description, plus NameStdId.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Component
{
    public interface IComponentObjectMetadata
    {
        string Lan { get; }
        string LanDescription { get; }
        string Object { get; }
        string ObjectDescription { get; }
        int NameStdId { get; }
    }
}
