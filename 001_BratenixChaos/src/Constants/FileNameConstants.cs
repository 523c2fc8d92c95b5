/*
 * Characters rejected in Windows file names, usable with calls such as IndexOfAny.
 */
namespace Bratenix.Chaos.Constants
{
    public sealed class FileNameConstants
    {
        public static readonly char[] InvalidFileNameChars = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
    }
}
