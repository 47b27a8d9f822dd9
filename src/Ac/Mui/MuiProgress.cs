using System.Diagnostics;

namespace Ac.Mui
{
    /// <summary>
    /// The status line of the suite's progress display. Without a progress window, the status is
    /// traced.
    /// </summary>
    public static class MuiProgress
    {
        public static void Status(string text) => Trace.WriteLine(text, "Status");
    }
}
