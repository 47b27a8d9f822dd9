/*
 * Forwards string lookups and control-text updates to Ac.Mui.Localization, passing this assembly
 * as the lookup source.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace JalleZa.SmartBrowser.Mui;

public static class SmartBrowserMui
{
    /// <summary>
    /// NoInlining keeps GetExecutingAssembly reporting this assembly; if inlined into a caller from
    /// another assembly, it could report that caller's assembly instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetString(string mlCode, string defaultValue = "")
        => Ac.Mui.Localization.GetString(Assembly.GetExecutingAssembly(), mlCode, defaultValue, null, false, false);

    public static void SetControlsText(Control container) => Ac.Mui.Localization.SetControlsText(container);
}

public class SmartBrowserMuiHack
{

}
