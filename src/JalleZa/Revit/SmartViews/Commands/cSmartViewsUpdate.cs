/*
 * Ribbon command that hands a SmartViewsUpdate start, built with false, to the shared Core runner
 * and returns the Result that Core holds after Start.
 */
using JalleZa.Revit.SmartViews.Core;
using JalleZa.Revit.SmartViews.Starts;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.FramingDimensioning.Plugin.Providers;

namespace JalleZa.Revit.SmartViews.Commands
{
    /// <summary>
    /// Class to catch command from ribbon item definition  command
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    internal class cSmartViewsUpdate : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            // The stack-elements update command passes true here instead of false.
            Core.Core core = new Core.Core(commandData.Application, new SmartViewsUpdate(false));
            core.Start();
            return core.Result;
        }
    }
}
