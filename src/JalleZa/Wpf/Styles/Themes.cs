namespace JalleZa.Wpf.Styles
{
    /// <summary>
    /// The resources of a theme.
    /// </summary>
    public interface IThemeResources
    {
    }

    /// <summary>The themes a user can choose.</summary>
    public enum ThemeType
    {
        Light,
        Dark,
    }

    /// <summary>The resources shared by every theme.</summary>
    public class CommonTheme : IThemeResources
    {
    }

    /// <summary>The resources of the light theme.</summary>
    public class LightTheme : IThemeResources
    {
    }

    /// <summary>The resources of the dark theme.</summary>
    public class DarkTheme : IThemeResources
    {
    }
}
