using JalleZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces;
using JalleZa.Wpf.Extensions.ObservableCollections;

namespace JalleZa.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A node of the configuration tree: its caption, icon, identifier, the settings it edits and
    /// the tabs the window shows when the node is selected.
    /// </summary>
    public class TreeViewNodeProvider : BindableBase
    {
        private bool _isVisible = true;

        public TreeViewNodeProvider(string displayName, ObservableCollectionEx<ITreeViewTabProvider> tabs, string tag)
        {
            DisplayName = displayName;
            TabsProvider = tabs;
            TAG = tag;
        }

        public string DisplayName { get; }

        public string TAG { get; }

        public ObservableCollectionEx<ITreeViewTabProvider> TabsProvider { get; }

        /// <summary>
        /// The tabs the tree lists under the node, filled by SetVerticalListViewItems.
        /// </summary>
        public ObservableCollectionEx<ITreeViewTabProvider> VerticalListViewItems { get; } = new ObservableCollectionEx<ITreeViewTabProvider>();

        public string ImageResourceName { get; set; }

        public object Data { get; set; }

        public object VisibilitySettings { get; set; }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        /// <summary>
        /// Lists the node's current tabs under it in the tree, in tab order.
        /// </summary>
        public void SetVerticalListViewItems()
        {
            VerticalListViewItems.Clear();
            foreach (ITreeViewTabProvider tab in TabsProvider)
            {
                VerticalListViewItems.Add(tab);
            }
        }
    }
}
