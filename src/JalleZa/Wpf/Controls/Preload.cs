namespace JalleZa.Wpf.Controls;
/// <summary>
/// Constructed by a panel before its first window, so that this assembly's controls are loaded.
/// </summary>
public class Preload
{
}
