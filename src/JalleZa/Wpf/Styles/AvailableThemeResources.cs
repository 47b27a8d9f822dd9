/*
 * Builds a registry of theme resources, holding one shared common set plus one set per theme type,
 * with the Light and Dark entries filled in at construction.
 */
using System.Collections.Generic;
using System.Linq;

namespace JalleZa.Wpf.Styles
{
    /// <summary>
    /// All themes available from theme resources.
    /// </summary>
    class AvailableThemeResources
    {
        public IThemeResources CommonResources { get; set; }

        public Dictionary<ThemeType, IThemeResources> ThemesResources { get; set; } = new Dictionary<ThemeType, IThemeResources>();

        public AvailableThemeResources()
        {
            CommonResources = new CommonTheme();

            // Dictionary.Add throws on a duplicate key, so each ThemeType can be registered only
            // once.
            ThemesResources.Add(ThemeType.Light, new LightTheme());
            ThemesResources.Add(ThemeType.Dark, new DarkTheme());
        }
    }
}
