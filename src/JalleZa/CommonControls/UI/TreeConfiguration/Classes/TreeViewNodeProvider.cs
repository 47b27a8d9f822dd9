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
        /// The tabs the tree lists under the node, once SetVerticalListViewItems has run.
        /// </summary>
        public ObservableCollectionEx<ITreeViewTabProvider> VerticalListViewItems { get; private set; }

        public string ImageResourceName { get; set; }

        public object Data { get; set; }

        public object VisibilitySettings { get; set; }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        /// <summary>
        /// Lists the node's tabs under it in the tree; tabs added or removed later show there too.
        /// </summary>
        public void SetVerticalListViewItems()
        {
            VerticalListViewItems = TabsProvider;
        }
    }
}
