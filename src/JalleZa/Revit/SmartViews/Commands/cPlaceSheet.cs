/*
 * Ribbon command that hands a PlaceSheet start to the shared Core runner and returns the Result
 * that Core holds once Start finishes.
 */
using JalleZa.Revit.SmartViews.Core;
using JalleZa.Revit.SmartViews.Starts;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
// ReSharper disable InconsistentNaming

namespace JalleZa.Revit.SmartViews.Commands
{
    /// <summary>
    /// Class to catch command from ribbon item definitioncommand
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    internal class cPlaceSheet : IExternalCommand
    {
        /// <summary>
        /// The message and elements arguments are left unchanged, so Revit receives only the
        /// Result.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Core.Core core = new Core.Core(commandData.Application, new PlaceSheet());
            core.Start();
            return core.Result;
        }
    }
}
