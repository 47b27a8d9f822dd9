using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.SmartViews.Core;
using JalleZa.Revit.SmartViews.SheetConfiguration;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;

namespace JalleZa.Revit.SmartViews.Commands
{
    /// <summary>
    /// Class to catch command from ribbon item definitioncommand 
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    internal class cSheetConfiguration : IExternalCommand
    {
        /// <summary>
        /// Method of IExternalCommand Interface.
        /// The method is called by Revit software once the command is started.
        /// </summary>
        /// <param name="commandData">An input argument of Revit application.</param>
        /// <param name="message">an output argument that represent a message if you want to show up if an error occurred.</param>
        /// <param name="elements">A set of elements which will be shown if an error occurred and you want to show it to the user.</param>
        /// <returns>The result of the process</returns>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // This runs the local SheetConfiguration start object through Core, so it gets the
            // same start and result handling as the other ribbon commands.
            Core.Core core = new Core.Core(commandData.Application, new SheetConfiguration());
            core.Start();
            return core.Result;
        }
    }

    /// <summary>
    /// This is the start object for the sheet configuration window. It always reports Succeeded
    /// once ShowForm returns, whatever the user did in the form.
    /// </summary>
    internal class SheetConfiguration : ICommandStart
    {
        public Result Start(UIApplication uiApp)
        {
            SheetConfigView view = new SheetConfigView();
            view.ShowForm(uiApp);
            return Result.Succeeded;
        }
    }
}
