/*
 * Ordered permission levels None, Read and Write; unlike Access, the values are not flags.
 */
namespace Bratenix.Chaos.WebServices.Service.Api.Model.Security
{
    public enum Permission : short
    {
        None = 0,
        Read = 1,
        Write = 2
    }
}
