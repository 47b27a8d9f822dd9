using JalleZa.Revit.SmartViews.Core;
using JalleZa.Revit.SmartViews.Starts;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace JalleZa.Revit.SmartViews.Commands
{
    /// <summary>
    /// Class to catch command from ribbon item definition  command
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    internal class cSmartViewsConfiguration : IExternalCommand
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
            // This opens the smart views configuration view through Core, and the value returned
            // to Revit is the Result that Core records.
            Core.Core core = new Core.Core(commandData.Application, new OpenSmartViewsConfigurationView());
            core.Start();
            return core.Result;
        }
    }
}
