/*
 * Severities in ascending numeric order; None sits at ushort.MaxValue, above Fatal.
 */
using System.ComponentModel;

namespace Bratenix.Chaos.Common.Log
{
    [DefaultValue(Warning)]
    public enum LogLevel : ushort
    {
        Verbose = 0,
        Debug = 1,
        Information = 2,
        Warning = 3,
        Error = 4,
        Fatal = 5,
        None = ushort.MaxValue
    }
}
