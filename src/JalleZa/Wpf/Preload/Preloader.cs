namespace JalleZa.Wpf.Preload;
/// <summary>
/// Exists only for its side effects: each call to Load constructs throwaway objects so their
/// defining assemblies and resources load before any screen needs them.
/// </summary>
public static class Preloader
{

    /// <summary>
    /// Выполняет предварительную загрузку и инициализацию основных ресурсов и компонентов WPF для приложения.
    /// </summary>
    /// <remarks>
    /// Метод создаёт экземпляры классов-загрузчиков стилей, элементов управления и других компонентов,
    /// что позволяет заранее инициализировать соответствующие ресурсы и ускорить их последующее использование.
    /// </remarks>
    public static void Load()
    {
        // Results are discarded on purpose; only constructing an instance matters here.
        new Extensions.WpfStylesPreload();
        new Styles.WpfStylesPreload();
        new Controls.Preload();
        new Common.Preload();
        new Ac.WpfControls.IntegerUpDown();
        new TreeListViewControl.TreeListViewCustom.TextChangedBehavior();
        new HelpWindow.ToolTipModlessWindow.HelpItem();
        new Microsoft.Xaml.Behaviors.Media.PlaySoundAction();
    }
}
