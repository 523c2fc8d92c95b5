/*
 * Turns the current call stack into a single line of method names, innermost first, so the first
 * name is GetStackTrace itself as frame zero.
 */
using System.Diagnostics;
using System.Text;

namespace Bratenix.Chaos.Common
{
    public static class DiagnosticsHelper
    {
        /// <summary>
        /// Method to get calling stack
        /// </summary>
        /// <returns></returns>
        public static string GetStackTrace()
        {
            var stackTrace = new StackTrace();
            var stackFrames = stackTrace.GetFrames();
            var builder = new StringBuilder();
            if (stackFrames != null)
            {
                foreach (var stackFrame in stackFrames)
                {
                    // The separator goes only between names, so three frames give "A : B : C" with
                    // nothing at either end.
                    if (builder.Length > 0)
                        builder.Append(" : ");
                    builder.Append(stackFrame.GetMethod().Name);
                }
            }

            return builder.ToString();
        }
    }
}
