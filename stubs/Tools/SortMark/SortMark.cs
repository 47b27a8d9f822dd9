// Plain stand-in for the suite's SortMark numbering tool. It numbers the selected elements in
// order of location (x, then y), writing prefix and number on the settings' parameter. The key
// chooses what is numbered: with ...Types, the instances of one type share their type's number;
// with ...Members, only structural framing is numbered; with ...Elements, every selected element.
// The setup command shows the settings dialog.
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.SortMark.Commands
{
    public class SortMarkSettings
    {
        public string Parameter { get; set; } = "Mark";

        public string Prefix { get; set; } = "";

        public int StartNumber { get; set; } = 1;
    }

    public class cElementsBatchNumberingExecCltTypes
    {
        public Result Start(UIApplication uiApp, Action setSettingsPath, string key)
        {
            setSettingsPath();
            SortMarkSettings settings = ToolSettings.Load<SortMarkSettings>(ToolSettings.SortMark);
            bool members = key.EndsWith("Members");
            List<Element> elements = ToolCommand.ByLocation(ToolCommand.Selection(uiApp).Where(e => !members || ToolCommand.IsFraming(e)));
            string title = Localization.GetString(key);
            if (elements.Count == 0)
            {
                return ToolCommand.Cancel(title, members ? "structural framing" : "elements");
            }

            IEnumerable<IEnumerable<Element>> groups = key.EndsWith("Types")
                ? elements.GroupBy(e => e.GetTypeId() == ElementId.InvalidElementId ? e.Id : e.GetTypeId())
                : elements.Select(e => new[] { e });
            return ToolCommand.Change(uiApp.ActiveUIDocument.Document, title, () => ToolCommand.Number(groups, settings.Parameter, settings.Prefix, settings.StartNumber));
        }
    }

    public class cElementsBatchNumberingSetup
    {
        public Result Start(UIApplication uiApp, string key, Action setSettingsPath, bool clt)
        {
            setSettingsPath();
            return SettingsDialog.Edit<SortMarkSettings>(ToolSettings.SortMark, Localization.GetString(key)) ? Result.Succeeded : Result.Cancelled;
        }
    }
}
