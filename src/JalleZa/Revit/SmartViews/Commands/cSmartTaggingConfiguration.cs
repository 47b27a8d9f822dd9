using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.SmartViews.Core;
using JalleZa.Revit.SmartTags.ConfigWindows;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Common.Excecutors.Implementations;
// ReSharper disable InconsistentNaming

namespace JalleZa.Revit.SmartViews.Commands
{
    /// <summary>
    /// Class to catch command from ribbon item definitioncommand
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    internal class cSmartTaggingConfiguration : IExternalCommand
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
            // This wraps the local SmartTaggingConfiguration start object in Core, and the Result
            // that Core stores is returned to Revit.
            Core.Core core = new Core.Core(commandData.Application, new SmartTaggingConfiguration());
            core.Start();
            return core.Result;
        }
    }

    public class SmartTaggingConfiguration : ICommandStart
    {
        /// <summary>
        /// The executor stays null unless SetActionExecutor is called before Start, and it is
        /// forwarded unchanged to ShowTagsConfiguration.
        /// </summary>
        private ActionExecutor _actionExecutor;

        public void SetActionExecutor(ActionExecutor actionExecutor)
        {
            _actionExecutor = actionExecutor;
        }

        public Result Start(UIApplication uiApp)
        {
            bool res = ShowTagsConfiguration.Show(uiApp, _actionExecutor, false);
            // A false return from the dialog is mapped to Cancelled rather than Failed, so Revit
            // does not treat closing the dialog as an error.
            return res ? Result.Succeeded : Result.Cancelled;
        }
    }
}
