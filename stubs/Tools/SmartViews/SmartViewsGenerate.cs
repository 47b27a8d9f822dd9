// Plain stand-in for the suite's Smart Views tool: Generate makes a section view around each selected
// element (or one around the selected elements together), named from the settings' pattern, and
// keeps the elements' ids on it. An element (or set) that already has its smart view keeps it;
// Update refreshes it.
using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.FramingDimensioning.Plugin.Starts;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.SmartViews.Starts
{
    /// <summary>Makes the smart views of the selected elements.</summary>
    public class SmartViewsGenerate : ICommandStart
    {
        private readonly bool _stackElements;

        public SmartViewsGenerate(bool stackElements)
        {
            _stackElements = stackElements;
        }

        /// <summary>The Smart Dimensions tool's settings file (the stand-in's settings have no units).</summary>
        public static string GetSmartDimensionsAppSettingsPathNoUnits() => ToolSettings.FilePath<SmartDimensionsSettings>(ToolSettings.SmartDimensions);

        public Result Start(UIApplication uiApp)
        {
            SmartViewsSettings settings = SmartViewsTool.Settings;
            Document doc = uiApp.ActiveUIDocument.Document;
            List<Element> elements = ToolCommand.ElementsWithExtents(uiApp);
            List<List<Element>> groups = _stackElements ? new List<List<Element>> { elements } : elements.Select(e => new List<Element> { e }).ToList();
            HashSet<string> existing = new HashSet<string>(SmartViewsTool.Views(doc, settings).Select(v => string.Join(";", SmartViewsTool.ElementIds(v, settings))));
            groups = groups.Where(g => g.Count > 0 && !existing.Contains(SmartViewsTool.Key(g))).ToList();
            if (groups.Count == 0)
            {
                return SmartViewsTool.Cancel("SmartViewsNoElements");
            }

            ElementId sectionType = new FilteredElementCollector(doc).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>().First(t => t.ViewFamily == ViewFamily.Section).Id;
            return ToolCommand.Change(doc, "Smart Views", () =>
            {
                foreach (List<Element> group in groups)
                {
                    ViewSection view = ViewSection.CreateSection(doc, sectionType, SmartViewsTool.Box(group, settings.Margin));
                    Parameter kept = view.LookupParameter(settings.ElementsParameter)
                        ?? throw new InvalidOperationException(string.Format(Localization.GetString("SmartViewsNoParameter"), settings.ElementsParameter));
                    kept.Set(SmartViewsTool.Key(group));
                    SmartViewsTool.Fit(view, group, settings);
                }
            });
        }
    }
}
