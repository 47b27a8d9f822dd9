using System.Linq;
using System.Windows;
using JalleZa.Common.Excecutors.Implementations;

namespace JalleZa.Revit.FramingDimensioning.Plugin.Providers
{
    /// <summary>
    /// The window of a movable menu: one button per entry; collapsed shows only its title.
    /// </summary>
    public partial class MovableMenuWindow : Window
    {
        private readonly ActionExecutor _executor;

        public MovableMenuWindow(IMovableMenuViewMainVM viewModel, ActionExecutor executor, bool collapsed)
        {
            InitializeComponent();
            _executor = executor;
            DataContext = viewModel;
            Entries.ItemsSource = viewModel.CreateTaskActions().ToList();
            Body.IsExpanded = !collapsed;
        }

        private void OnEntryClick(object sender, RoutedEventArgs e) => _executor.Execute(((TaskAction)((FrameworkElement)sender).DataContext).Action);
    }
}
