using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace JalleZa.ElementUtils
{
    /// <summary>
    /// The elements of the current selection, in selection order.
    /// </summary>
    public static class SelectionUtils
    {
        public static List<Element> GetSelectionElements(UIDocument uiDoc)
            => uiDoc.Selection.GetElementIds().Select(uiDoc.Document.GetElement).Where(e => e != null).ToList();

        /// <summary>The selected elements that the filter allows.</summary>
        public static List<Element> GetElementsFromSelection(this UIDocument uiDoc, ISelectionFilter filter)
            => GetSelectionElements(uiDoc).Where(filter.AllowElement).ToList();
    }
}
