// Plain stand-in for the suite's tools: what their commands share. The current selection, the
// message when nothing suitable is selected, one transaction per command, element locations,
// and writing numbers and values on parameters.
using System.Globalization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.ElementUtils;

namespace JalleZa.Revit.Tools.Common
{
    public static class ToolCommand
    {
        public const double Tolerance = 1e-4;

        public static List<Element> Selection(UIApplication uiApp) => SelectionUtils.GetSelectionElements(uiApp.ActiveUIDocument);

        /// <summary>The selected elements that have extents, in selection order; views and element types have none.</summary>
        public static List<Element> ElementsWithExtents(UIApplication uiApp)
            => Selection(uiApp).Where(e => !(e is View) && e.get_BoundingBox(null) != null).ToList();

        public static bool IsFraming(Element e) => e is FamilyInstance && e.Category?.BuiltInCategory == BuiltInCategory.OST_StructuralFraming;

        /// <summary>Tells the user what to select, and changes nothing.</summary>
        public static Result Cancel(string title, string what)
        {
            TaskDialog.Show(title, $"Select {what} first.");
            return Result.Cancelled;
        }

        public static Result Change(Document document, string name, Action work)
        {
            using (Transaction transaction = new Transaction(document, name))
            {
                transaction.Start();
                work();
                transaction.Commit();
            }

            return Result.Succeeded;
        }

        /// <summary>The element's point, or the middle of its line.</summary>
        public static XYZ Point(Element e)
            => e.Location is LocationPoint p ? p.Point : e.Location is LocationCurve c ? c.Curve.Evaluate(0.5, true) : null;

        public static Line LineOf(Element e) => (e.Location as LocationCurve)?.Curve as Line;

        /// <summary>In order of location: by x, then by y.</summary>
        public static List<Element> ByLocation(IEnumerable<Element> elements)
            => elements.Where(e => Point(e) != null).OrderBy(e => Math.Round(Point(e).X, 6)).ThenBy(e => Math.Round(Point(e).Y, 6)).ToList();

        /// <summary>Numbers the groups in order from the start number; a group's elements share its number.</summary>
        public static void Number(IEnumerable<IEnumerable<Element>> groups, string parameter, string prefix, int start)
        {
            foreach (IEnumerable<Element> group in groups)
            {
                foreach (Element e in group)
                {
                    e.LookupParameter(parameter)?.Set(prefix + start.ToString(CultureInfo.InvariantCulture));
                }

                start++;
            }
        }

        public static void Write(Element e, string parameter, double value)
        {
            Parameter p = e.LookupParameter(parameter);
            if (p?.StorageType == StorageType.Double)
            {
                p.Set(value);
            }
            else
            {
                p?.Set(value.ToString("0.###", CultureInfo.InvariantCulture));
            }
        }
    }
}
