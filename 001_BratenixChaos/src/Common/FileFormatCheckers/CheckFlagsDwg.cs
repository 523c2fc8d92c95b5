/*
 * Bit flags that choose which DWG checks run; Skip, which is zero, selects none.
 */
using System;

namespace Bratenix.Chaos.Common.FileFormatCheckers
{
    [Flags]
    public enum CheckFlagsDwg
    {
        Skip = 0,
        Version = 1,
        LayerZero = 2,
        ByLayer = 4,
        XrefAttachments = 8
    }
}
