using System.Linq;
using System.Windows;

namespace JalleZa.Revit.FramingDimensioning.Plugin.Providers
{
    /// <summary>
    /// The window of a movable menu: one button per entry; collapsed shows only its title.
    /// </summary>
    public partial class MovableMenuWindow : Window
    {
        private readonly TaskActionRunner _runner;

        public MovableMenuWindow(IMovableMenuViewMainVM viewModel, TaskActionRunner runner, bool collapsed)
        {
            InitializeComponent();
            _runner = runner;
            DataContext = viewModel;
            Entries.ItemsSource = viewModel.CreateTaskActions().ToList();
            Body.IsExpanded = !collapsed;
        }

        private void OnEntryClick(object sender, RoutedEventArgs e) => _runner.Run((TaskAction)((FrameworkElement)sender).DataContext);
    }
}
