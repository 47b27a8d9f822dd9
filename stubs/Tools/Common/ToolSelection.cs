// Plain stand-in for the suite's tools: the selection helper they share. A tool works on the
// selected model elements that have extents; views and element types have none.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace JalleZa.Revit.Tools.Common
{
    /// <summary>What the tools work on.</summary>
    public static class ToolSelection
    {
        /// <summary>The selected elements that have extents, in selection order.</summary>
        public static List<Element> Elements(UIApplication uiApp)
        {
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            return uiDoc.Selection.GetElementIds().Select(uiDoc.Document.GetElement)
                .Where(e => !(e is View) && e.get_BoundingBox(null) != null).ToList();
        }
    }
}
