using Ac.Mui;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Translations of the framing tools' captions, from this assembly's table.
    /// </summary>
    public static class FramingLocalizationUtils
    {
        /// <summary>
        /// The translation of the key; where there is none, the default value, or the key where the
        /// default is empty.
        /// </summary>
        public static string GetString(string mlCode, string defaultValue = "") => Localization.GetString(mlCode, defaultValue);
    }
}
