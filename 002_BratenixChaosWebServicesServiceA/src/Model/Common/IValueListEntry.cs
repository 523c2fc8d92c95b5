/*
 * A read-only name and description pair, forming one value-list entry.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Common
{
    public interface IValueListEntry
    {
        string Name { get; }
        string Description { get; }
    }
}
