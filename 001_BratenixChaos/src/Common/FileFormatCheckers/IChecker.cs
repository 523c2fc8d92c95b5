/*
 * Checks one file by path, returning a bool and filling warning and error arrays.
 */
namespace Bratenix.Chaos.Common.FileFormatCheckers
{
    public interface IChecker
    {
        bool CheckFile(string fullName, out string[] warnings, out string[] errors);
    }
}
