using System;
using System.Diagnostics;

namespace JalleZa.Utilities.ErrorLogUtils
{
    /// <summary>
    /// Logs errors that the code catches and goes on from, through the trace listeners.
    /// </summary>
    public static class ErrorLogger
    {
        public static void LogError(Exception exception)
        {
            Trace.TraceError(exception.ToString());
        }
    }
}
