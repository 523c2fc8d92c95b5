/*
 * Describes a query parameter as a read-only key and value, and re-declares ToString.
 */
namespace Bratenix.Common.ServiceClient.Query
{
    public interface IQueryParameter
    {
        string Key
        {
            get;
        }

        string Value
        {
            get;
        }

        string ToString();
    }
}
