/*
 * Bit flags that choose PDF checks and combine with |, e.g. Version | Fonts = 3.
 */
using System;

namespace Bratenix.Chaos.Common.FileFormatCheckers
{
    [Flags]
    public enum CheckFlagsPdf
    {
        Skip = 0,
        Version = 1,
        Fonts = 2,
        Layers = 4,
        Rotation = 8,
        Encryption = 16,
        RotationYieldsError = 32
    }
}
