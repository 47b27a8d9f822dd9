using JalleZa.Wpf.Extensions.ObservableCollections;

namespace JalleZa.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// Window model of the configuration tree window: the nodes it shows, in tree order. Derived
    /// window models build the nodes for the configuration they edit.
    /// </summary>
    public class TreeWindowVM
    {
        public TreeWindowVM(object configuration)
        {
        }

        public ObservableCollectionEx<TreeViewNodeProvider> TreeNodes { get; } = new ObservableCollectionEx<TreeViewNodeProvider>();
    }
}
