namespace JalleZa.Wpf.Extensions;
/// <summary>
/// Constructed by Preloader.Load before the first window, so that this assembly is loaded.
/// </summary>
public class WpfStylesPreload
{
}
