/*
 * Two fixed project name strings, RITNING and BILD, kept as constants.
 */
namespace Bratenix.Chaos.Constants
{
    public sealed class DatabaseConstants
    {
        public const string RitningProjectName = "RITNING";
        public const string ImageProjectName = "BILD";
    }
}
