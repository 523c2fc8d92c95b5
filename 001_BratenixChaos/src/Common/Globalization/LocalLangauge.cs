/*
 * Values are the Windows locale IDs for Swedish and US English.
 */
using System.ComponentModel;

namespace Bratenix.Chaos.Common.Globalization
{
    [DefaultValue(sv)]
    public enum LocalLangauge
    {
        sv = 1053,
        enUS = 1033
    }
}
