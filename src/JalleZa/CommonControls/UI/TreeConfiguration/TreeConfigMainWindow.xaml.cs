using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces;

namespace JalleZa.CommonControls.UI.TreeConfiguration
{
    /// <summary>
    /// The configuration tree window: the nodes of its TreeWindowVM (the DataContext) on the left,
    /// the tabs of the selected node in the tab control tc. The page templates come from the
    /// dictionaries TreeConfigWindowHelper merges in.
    /// </summary>
    public partial class TreeConfigMainWindow : Window
    {
        public TreeConfigMainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The item selected in the tree: a node, or one of the tabs listed under it.
        /// </summary>
        public object NodeData { get; private set; }

        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            NodeData = e.NewValue;
            // A tab listed under a node shows that node's tabs, with the tab selected.
            TreeViewNodeProvider node = NodeData as TreeViewNodeProvider
                ?? ((TreeView)sender).Items.OfType<TreeViewNodeProvider>().FirstOrDefault(n => n.TabsProvider.Contains(NodeData as ITreeViewTabProvider));
            if (node != null)
            {
                tc.ItemsSource = node.TabsProvider;
                tc.SelectedItem = NodeData == node ? node.TabsProvider.FirstOrDefault() : NodeData;
            }
        }
    }
}
