using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;

namespace JalleZa.Revit.FramingExtensions4D.Forms.SmartDetails.SelectionFilters
{
    /// <summary>
    /// Allows the hosts of the kind in GLOBAL_STATE.FRAME_HOST_TYPE: walls, roofs, or floors and
    /// ceilings; for trusses, the trusses, their framing members and the other hosts; otherwise
    /// every host object.
    /// </summary>
    public class AvailableHostsFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            BuiltInCategory? category = elem.Category?.BuiltInCategory;
            switch (GLOBAL_STATE.FRAME_HOST_TYPE)
            {
                case FrameHostType.Wall:
                case FrameHostType.WallFrame:
                    return category == BuiltInCategory.OST_Walls;
                case FrameHostType.Roof:
                case FrameHostType.RoofFrame:
                    return category == BuiltInCategory.OST_Roofs;
                case FrameHostType.Floor:
                case FrameHostType.FloorFrame:
                    return category == BuiltInCategory.OST_Floors || category == BuiltInCategory.OST_Ceilings;
                case FrameHostType.Trusses:
                    return elem is HostObject || elem is Truss || category == BuiltInCategory.OST_StructuralFraming;
                default:
                    return elem is HostObject;
            }
        }

        public bool AllowReference(Reference reference, XYZ position) => false;
    }
}
