using System.Runtime.CompilerServices;
using Ac.Mui;

namespace JalleZa.Revit.WallPlus.Menu
{
    /// <summary>
    /// The WallPlus tool's menu texts, which other menus borrow.
    /// </summary>
    public class CreateMenu
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLocalizedString(string key) => Localization.GetString(key);
    }
}
