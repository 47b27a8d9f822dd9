/*
 * Ribbon command that passes a SmartViewsDelete start, built with false, to the shared Core runner
 * and returns the Result that Core holds.
 */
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
    internal class cDeleteViews : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Core.Core core = new Core.Core(commandData.Application, new  SmartViewsDelete(false));
            core.Start();
            // Core.Result is read only after Start returns, so Start must run first.
            return core.Result;
        }
    }
}
