// Plain stand-in for the suite's Smart Views tool: Place on Sheet makes a new sheet for the smart
// views of the selected elements that are on no sheet yet, one viewport per view, spaced by the
// sheet settings. The sheet's number follows the highest sheet number: its end number plus one, padded to
// the same width (StringEndNumber); the first sheet takes the settings' number.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Revit.SmartSheets.Classes;
using JalleZa.Revit.SmartViews.SheetConfiguration;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.SmartViews.Starts
{
    /// <summary>Places the selected elements' smart views on a new sheet.</summary>
    public class PlaceSheet : ICommandStart
    {
        public Result Start(UIApplication uiApp)
        {
            SheetSettings settings = ToolSettings.Load<SheetSettings>(ToolSettings.SmartViews);
            Document doc = uiApp.ActiveUIDocument.Document;
            HashSet<ElementId> placed = new HashSet<ElementId>(new FilteredElementCollector(doc).OfClass(typeof(Viewport)).Cast<Viewport>().Select(p => p.ViewId));
            List<View> views = SmartViewsTool.Views(doc, SmartViewsTool.Settings, ToolCommand.ElementsWithExtents(uiApp)).Where(v => !placed.Contains(v.Id)).ToList();
            if (views.Count == 0)
            {
                return SmartViewsTool.Cancel("SmartViewsNoViewsToPlace");
            }

            ViewSheet last = new FilteredElementCollector(doc).OfClass(typeof(ViewSheet)).Cast<ViewSheet>().OrderBy(s => s.SheetNumber.Length).ThenBy(s => s.SheetNumber, StringComparer.Ordinal).LastOrDefault();
            return ToolCommand.Change(doc, "Place Smart Views on Sheet", () =>
            {
                ViewSheet sheet = ViewSheet.Create(doc, new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_TitleBlocks).WhereElementIsElementType().FirstElementId());
                sheet.Name = settings.SheetName;
                sheet.SheetNumber = last == null ? settings.FirstSheetNumber : NextNumber(last.SheetNumber);
                for (int i = 0; i < views.Count; i++)
                {
                    Viewport.Create(doc, sheet.Id, views[i].Id, new XYZ(i * settings.ViewportSpacing, 0, 0));
                }
            });
        }

        /// <summary>The number after the given one: "A009" gives "A010".</summary>
        private static string NextNumber(string number)
        {
            int index = number.Length;
            while (index > 0 && char.IsDigit(number[index - 1]))
            {
                index--;
            }

            StringEndNumber end = new StringEndNumber { Index = index, Number = number.Substring(index), OriginalNumberLength = number.Length - index };
            int next = (end.Number.Length == 0 ? 0 : int.Parse(end.Number)) + 1;
            return number.Substring(0, end.Index) + end.GetStringToPad(next) + next;
        }
    }
}

namespace JalleZa.Revit.SmartViews.SheetConfiguration
{
    /// <summary>The settings of the sheets that Place on Sheet makes.</summary>
    public class SheetSettings
    {
        public string FirstSheetNumber { get; set; } = "SV101";

        public string SheetName { get; set; } = "Smart Views";

        /// <summary>The distance between the viewports' centres on the sheet, in feet.</summary>
        public double ViewportSpacing { get; set; } = 0.5;
    }

    /// <summary>The sheet settings window: the shared settings dialog over the sheet settings.</summary>
    public class SheetConfigView
    {
        public bool ShowForm(UIApplication uiApp) => SettingsDialog.Edit<SheetSettings>(ToolSettings.SmartViews, Ac.Mui.Localization.GetString("cSheetConfiguration"));
    }
}
