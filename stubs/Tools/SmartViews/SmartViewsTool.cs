// Plain stand-in for the suite's Smart Views tool: its settings and what its starts share. A smart
// view is a section view around one element (or, for stacked elements, around several); it keeps the
// ids of its elements in a view parameter (a project parameter of the views, named by the settings),
// so that Update, Delete and Place on Sheet find the views of the selected elements.
using System;
using System.Collections.Generic;
using System.Linq;
using Ac.Mui;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.SmartViews.Starts
{
    /// <summary>The Smart Views tool's settings.</summary>
    public class SmartViewsSettings
    {
        /// <summary>The view name: {0} is the category of the (first) element, {1} the element ids.</summary>
        public string NamePattern { get; set; } = "SV {0} {1}";

        /// <summary>The space around the elements' extents, in feet.</summary>
        public double Margin { get; set; } = 1.0;

        /// <summary>The view parameter that keeps the ids of a smart view's elements.</summary>
        public string ElementsParameter { get; set; } = "SmartViewElements";
    }

    internal static class SmartViewsTool
    {
        internal static SmartViewsSettings Settings => ToolSettings.Load<SmartViewsSettings>(ToolSettings.SmartViews);

        /// <summary>The ids that a smart view keeps, sorted and joined by ';' (the view's key).</summary>
        internal static string Key(IEnumerable<Element> elements) => string.Join(";", elements.Select(e => e.Id.Value).OrderBy(id => id));

        /// <summary>The ids of the view's elements; none for a view that is not a smart view.</summary>
        internal static long[] ElementIds(View view, SmartViewsSettings settings)
            => (view.LookupParameter(settings.ElementsParameter)?.AsValueString() ?? string.Empty)
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).ToArray();

        /// <summary>The smart views of the document; with elements, those that keep any of them.</summary>
        internal static List<View> Views(Document doc, SmartViewsSettings settings, IEnumerable<Element> elements = null)
        {
            HashSet<long> ids = elements == null ? null : new HashSet<long>(elements.Select(e => e.Id.Value));
            return new FilteredElementCollector(doc).OfClass(typeof(View)).Cast<View>()
                .Where(v => ElementIds(v, settings) is long[] kept && kept.Length > 0 && (ids == null || kept.Any(ids.Contains))).ToList();
        }

        /// <summary>The views of the selected elements: of one element each, or (stack) of several.</summary>
        internal static List<View> SelectedViews(UIApplication uiApp, SmartViewsSettings settings, bool stackElements)
            => Views(uiApp.ActiveUIDocument.Document, settings, ToolCommand.ElementsWithExtents(uiApp))
                .Where(v => ElementIds(v, settings).Length > 1 == stackElements).ToList();

        /// <summary>Names the view from the pattern and fits its box to the elements' extents.</summary>
        internal static void Fit(View view, List<Element> elements, SmartViewsSettings settings)
        {
            string name = string.Format(settings.NamePattern, elements[0].Category?.Name, Key(elements).Replace(";", "+"));
            if (view.Name != name)
            {
                view.Name = name;
            }

            view.CropBox = Box(elements, settings.Margin);
        }

        internal static BoundingBoxXYZ Box(List<Element> elements, double margin)
        {
            List<BoundingBoxXYZ> boxes = elements.Select(e => e.get_BoundingBox(null)).ToList();
            return new BoundingBoxXYZ
            {
                Min = new XYZ(boxes.Min(b => b.Min.X) - margin, boxes.Min(b => b.Min.Y) - margin, boxes.Min(b => b.Min.Z) - margin),
                Max = new XYZ(boxes.Max(b => b.Max.X) + margin, boxes.Max(b => b.Max.Y) + margin, boxes.Max(b => b.Max.Z) + margin),
            };
        }

        /// <summary>Tells the user why nothing was done.</summary>
        internal static Result Cancel(string messageKey)
        {
            TaskDialog.Show(Localization.GetString("SmartViewsTitle"), Localization.GetString(messageKey));
            return Result.Cancelled;
        }
    }
}
