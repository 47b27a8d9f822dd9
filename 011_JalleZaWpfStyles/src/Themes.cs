namespace JalleZa.Wpf.Styles
{
    /// <summary>
    /// The resources of a theme.
    /// </summary>
    public interface IThemeResources
    {
    }

    public enum ThemeType
    {
        Light,
        Dark,
    }

    /// <summary>The resources shared by every theme.</summary>
    public class CommonTheme : IThemeResources
    {
    }

    public class LightTheme : IThemeResources
    {
    }

    public class DarkTheme : IThemeResources
    {
    }
}
