/*
 * Entry point to shared lookups; exposes only the value lists context.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Context.Common
{
    public interface ICommonContext
    {
        IValueListsContext ValueLists { get; }
    }
}
