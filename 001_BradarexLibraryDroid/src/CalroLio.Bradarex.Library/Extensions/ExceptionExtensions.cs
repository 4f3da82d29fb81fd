/*
 * GetLog walks an exception and its inner exceptions, outermost first. For each it writes the full
 * type name and message, then the stack trace, which is a blank line when the exception was never
 * thrown.
 */
using System;
using System.Text;

namespace CalroLio.Bradarex.Library.Extensions
{
    public static class ExceptionExtensions
    {
        public static string GetLog(this Exception exception)
        {
            var log = new StringBuilder();
            for (var ex = exception; ex != null; ex = ex.InnerException)
            {
                log.AppendLine($"{ex.GetType().FullName}: {ex.Message}");
                log.AppendLine(ex.StackTrace);
            }
            return log.ToString();
        }
    }
}
