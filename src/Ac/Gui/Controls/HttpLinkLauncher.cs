using System;
using System.Diagnostics;

namespace Ac.Gui.Controls
{
    /// <summary>
    /// Opens a web link or a folder with the system's default program.
    /// </summary>
    public static class HttpLinkLauncher
    {
        public static void OpenLink(string url)
        {
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                // No program to open it with is not an error of the caller's command.
                Trace.TraceWarning("Cannot open " + url + ": " + e.Message);
            }
        }
    }
}
