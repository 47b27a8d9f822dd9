using System.Windows;
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;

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
            if (NodeData is TreeViewNodeProvider node)
            {
                tc.ItemsSource = node.TabsProvider;
                tc.SelectedIndex = 0;
            }
            else
            {
                tc.SelectedItem = NodeData;
            }
        }
    }
}
