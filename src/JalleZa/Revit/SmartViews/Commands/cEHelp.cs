/*
 * Ribbon help command that opens the URL stored in the EHelpUrl resource.
 */
using Ac.Gui.Controls;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.SmartViews.Properties;

namespace JalleZa.Revit.SmartViews.Commands
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.ReadOnly)]
    public class cEHelp : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            HttpLinkLauncher.OpenLink(GetHelpUrl());
            return Result.Succeeded;
        }

        /// <summary>
        /// Static, so the menu builder's help link reads the same URL without running the command.
        /// </summary>
        public static string GetHelpUrl()
        {
            return Resources.EHelpUrl;
        }

    }
}
