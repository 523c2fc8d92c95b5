/*
 * Two login kinds, pw1 and pw2, with the values 0 and 1.
 */
namespace Bratenix.Chaos.BLL.Common.Enums
{
    public enum LoginType
    {
        pw1,
        pw2
    }
}
