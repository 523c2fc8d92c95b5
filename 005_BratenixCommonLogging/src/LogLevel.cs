/*
 * Severities rise from Verbose (0) to Fatal (5), and None is 65535.
 */
using System.ComponentModel;

namespace Bratenix.Common.Logging
{
    /// <summary>
    /// This attribute is metadata only; default(LogLevel) is still Verbose.
    /// </summary>
    [DefaultValue(LogLevel.Warning)]
    public enum LogLevel : ushort
    {
        Verbose,
        Debug,
        Information,
        Warning,
        Error,
        Fatal,
        None = ushort.MaxValue
    }
}
