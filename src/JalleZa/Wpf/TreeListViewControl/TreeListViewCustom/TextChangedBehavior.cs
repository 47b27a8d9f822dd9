namespace JalleZa.Wpf.TreeListViewControl.TreeListViewCustom;
/// <summary>
/// The behaviour of a tree list view's filter box when its text changes.
/// </summary>
public class TextChangedBehavior
{
}
