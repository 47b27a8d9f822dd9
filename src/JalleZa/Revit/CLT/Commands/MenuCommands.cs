/*
 * Defines one Revit command per CLT ribbon button. Each command passes MenuOpener the open flag of
 * its menu's view-model type and a factory for that view model. MenuOpener refuses while that menu
 * is open. Otherwise it builds the view model with a fresh FramingSettingsPathsInjector and shows
 * it through OpenAsyncCollapsableSubView.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.CLT.Core;
using JalleZa.Revit.CLT.UI.ViewModels;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;

namespace JalleZa.Revit.CLT.Commands
{
    /// <summary>
    /// Opens a menu of the CLT ribbon, with a new settings-path injector, unless that menu is open
    /// already (then Cancelled).
    /// </summary>
    internal static class MenuOpener
    {
        public static Result Open(UIApplication uiApp, bool closed, Func<FramingSettingsPathsInjector, IMovableMenuViewMainVM> create)
        {
            // closed is the view-model type's static Disposed, read before any new instance
            // exists. When it is false, a window of that menu is still open, so the command
            // returns Cancelled and opens nothing.
            if (!closed)
            {
                return Result.Cancelled;
            }

            // Each opening gets its own injector. Start's defaults open the menu expanded at top
            // 0, and Start returns once the window thread is started, so Succeeded is returned
            // before the window appears.
            new OpenAsyncCollapsableSubView(uiApp).Start(uiApp, create(new FramingSettingsPathsInjector()));
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// The transaction is read-only because the command only opens the menu. The menu's entries run
    /// later through the window's executor.
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    public class cDocumentMenu : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
            => MenuOpener.Open(commandData.Application, DocumentAsyncMainViewVM.Disposed, injector => new DocumentAsyncMainViewVM(commandData.Application, injector));
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    public class cElementsMenu : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
            => MenuOpener.Open(commandData.Application, ElementsAsyncMainViewVM.Disposed, injector => new ElementsAsyncMainViewVM(commandData.Application, injector));
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    public class cFrameMenu : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
            => MenuOpener.Open(commandData.Application, FrameAsyncMainViewVM.Disposed, injector => new FrameAsyncMainViewVM(commandData.Application, injector));
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    public class cFinishingMenu : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
            => MenuOpener.Open(commandData.Application, FinishingViewModel.Disposed, injector => new FinishingViewModel(injector));
    }

    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    public class cTrussMenu : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
            => MenuOpener.Open(commandData.Application, TrussViewModel.Disposed, injector => new TrussViewModel(injector));
    }
}
