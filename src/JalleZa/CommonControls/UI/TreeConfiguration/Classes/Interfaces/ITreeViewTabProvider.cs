namespace JalleZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces
{
    /// <summary>
    /// A tab of a node of the configuration tree window.
    /// </summary>
    public interface ITreeViewTabProvider
    {
    }
}
