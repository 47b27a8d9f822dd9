using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;

namespace JalleZa.Revit.FramingExtensions4D.Forms.SmartDetails.SelectionFilters
{
    /// <summary>
    /// Allows host objects; while GLOBAL_STATE.FRAME_HOST_TYPE is Trusses, also the trusses and
    /// their framing members.
    /// </summary>
    public class AvailableHostsFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
            => elem is HostObject || (GLOBAL_STATE.FRAME_HOST_TYPE == FrameHostType.Trusses
                && (elem is Truss || elem.Category?.BuiltInCategory == BuiltInCategory.OST_StructuralFraming));

        public bool AllowReference(Reference reference, XYZ position) => false;
    }
}
