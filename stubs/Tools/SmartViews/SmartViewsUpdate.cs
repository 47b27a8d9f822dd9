// Plain stand-in for the suite's Smart Views tool: Update gives the smart views of the selected
// elements (views of one element each, or with the flag, of several) the current settings' name and
// their elements' current extents. Delete deletes those views.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.SmartViews.Starts
{
    /// <summary>Refreshes the smart views of the selected elements.</summary>
    public class SmartViewsUpdate : ICommandStart
    {
        private readonly bool _stackElements;

        public SmartViewsUpdate(bool stackElements)
        {
            _stackElements = stackElements;
        }

        public Result Start(UIApplication uiApp)
        {
            SmartViewsSettings settings = SmartViewsTool.Settings;
            Document doc = uiApp.ActiveUIDocument.Document;
            List<View> views = SmartViewsTool.SelectedViews(uiApp, settings, _stackElements);
            if (views.Count == 0)
            {
                return SmartViewsTool.Cancel("SmartViewsNoViews");
            }

            return ToolCommand.Change(doc, "Update Smart Views", () =>
            {
                foreach (View view in views)
                {
                    List<Element> elements = SmartViewsTool.ElementIds(view, settings).Select(id => doc.GetElement(new ElementId(id))).Where(e => e != null).ToList();
                    if (elements.Count > 0)
                    {
                        SmartViewsTool.Fit(view, elements, settings);
                    }
                }
            });
        }
    }

    /// <summary>Deletes the smart views of the selected elements.</summary>
    public class SmartViewsDelete : ICommandStart
    {
        private readonly bool _stackElements;

        public SmartViewsDelete(bool stackElements)
        {
            _stackElements = stackElements;
        }

        public Result Start(UIApplication uiApp)
        {
            List<View> views = SmartViewsTool.SelectedViews(uiApp, SmartViewsTool.Settings, _stackElements);
            if (views.Count == 0)
            {
                return SmartViewsTool.Cancel("SmartViewsNoViews");
            }

            Document doc = uiApp.ActiveUIDocument.Document;
            return ToolCommand.Change(doc, "Delete Smart Views", () => doc.Delete(views.Select(v => v.Id).ToList()));
        }
    }
}
