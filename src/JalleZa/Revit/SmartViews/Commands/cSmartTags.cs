using JalleZa.Revit.SmartTags.ConfigWindows;
using JalleZa.Revit.SmartViews.Core;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
// ReSharper disable InconsistentNaming

namespace JalleZa.Revit.SmartViews.Commands
{
    /// <summary>
    /// Class to catch command from ribbon item definition  command
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    public class cSmartTags : IExternalCommand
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
            // This opens the smart tags panel through Core. Unlike most commands in this set, the
            // class is public, and the Result comes from Core after Start.
            Core.Core core = new Core.Core(commandData.Application, new ShowSmartTagsPanel());
            core.Start();
            return core.Result;
        }
    }
}
