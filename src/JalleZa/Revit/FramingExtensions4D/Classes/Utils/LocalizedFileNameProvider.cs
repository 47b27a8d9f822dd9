using JalleZa.Utilities.AppDomainUtils;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Names of files that ship once per language.
    /// </summary>
    public static class LocalizedFileNameProvider
    {
        /// <summary>
        /// Puts the desired language in place of the "_X" before the extension: with English,
        /// "Tab_2D_X.png" gives "Tab_2D_EN.png".
        /// </summary>
        public static string GetLocalizedFileName(string fileName)
        {
            return fileName.Replace("_X.", "_" + ConfigAppDomain.GetDesiredLanguage().ToUpperInvariant() + ".");
        }
    }
}
