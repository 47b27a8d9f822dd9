using System.Reflection;
using System.Runtime.CompilerServices;

namespace JalleZa.Revit.Extentions.Utilities
{
    /// <summary>Translations of this part's captions.</summary>
    public static class TranslationUtilities
    {
        /// <summary>
        /// The translation of the key from this assembly's table, or the fallback when it has none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetText(string key, string fallback)
            => Ac.Mui.Localization.GetString(Assembly.GetExecutingAssembly(), key, fallback, null, false, false);
    }
}
