// A short example for the framing library's configuration trees, whose callers this repository does not hold:
// builds the part configuration tree of a wall, prints its nodes with their tabs, hides the
// opening node through the configuration's visibility settings and prints the tree again.
//
// usage: ConfigurationTree
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.Revit.FramingExtensions4D;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM;

namespace ConfigurationTree
{
    internal static class Program
    {
        private static void Main()
        {
            GLOBAL_STATE.FRAME_HOST_TYPE = FrameHostType.Wall;
            PartConfigurationVM configuration = new PartConfigurationVM();
            PartOrSheathingConfigurationTreeWindowVM<PartConfigurationVM> window = new PartOrSheathingConfigurationTreeWindowVM<PartConfigurationVM>(configuration);
            Print(window);

            Console.WriteLine("> VisibilitySettings.IsOpeningVisible = false");
            configuration.VisibilitySettings.IsOpeningVisible = false;
            Print(window);
        }

        private static void Print(TreeWindowVM window)
        {
            foreach (TreeViewNodeProvider node in window.TreeNodes)
            {
                IEnumerable<string> tabs = node.TabsProvider.Cast<TreeViewTabProviderBase>().Select(t => t.DisplayName);
                Console.WriteLine($"  {node.DisplayName}{(node.IsVisible ? "" : " (hidden)")}: {string.Join(", ", tabs)}");
            }
        }
    }
}
