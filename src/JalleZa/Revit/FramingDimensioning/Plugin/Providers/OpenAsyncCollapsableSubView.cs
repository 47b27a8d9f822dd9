using System;
using System.Linq;
using System.Threading;
using Autodesk.Revit.UI;
using JalleZa.Common.Excecutors.Implementations;

namespace JalleZa.Revit.FramingDimensioning.Plugin.Providers
{
    /// <summary>
    /// Opens a movable menu in its own window, on its own thread, so that the host stays
    /// responsive. The menu's entries run through an external event, in the host's API context: the
    /// event is created in Start, which runs inside the command, and handed to the window.
    /// Where WPF is not available (under Mono), the menu is written to the console instead.
    /// Closing the window disposes the menu's view model.
    /// </summary>
    public class OpenAsyncCollapsableSubView
    {
        private static bool _preloaded;

        public OpenAsyncCollapsableSubView(UIApplication uiApp)
        {
        }

        public void Start(UIApplication uiApp, IMovableMenuViewMainVM viewModel, bool collapsed = false, double top = 0d)
        {
            if (Type.GetType("System.Windows.Window, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") == null)
            {
                WriteMenu(viewModel);
                return;
            }

            ActionExecutor executor = new ActionExecutor(uiApp);
            Thread thread = new Thread(() => ShowWindow(viewModel, executor, collapsed, top));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        private static void WriteMenu(IMovableMenuViewMainVM viewModel)
        {
            Console.WriteLine($"[Menu] {viewModel.Title}");
            foreach (var group in viewModel.CreateTaskActions().GroupBy(a => a.Group))
            {
                Console.WriteLine($"  [{group.Key}] " + string.Join(" | ", group.Select(a => a.Label)));
            }
        }

        private static void ShowWindow(IMovableMenuViewMainVM viewModel, ActionExecutor executor, bool collapsed, double top)
        {
            if (!_preloaded)
            {
                JalleZa.Wpf.Preload.Preloader.Load();
                _preloaded = true;
            }

            MovableMenuWindow window = new MovableMenuWindow(viewModel, executor, collapsed) { Top = top };
            window.Closed += (s, e) =>
            {
                (viewModel as IDisposable)?.Dispose();
                System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeShutdown();
            };
            window.Show();
            System.Windows.Threading.Dispatcher.Run();
        }
    }
}
