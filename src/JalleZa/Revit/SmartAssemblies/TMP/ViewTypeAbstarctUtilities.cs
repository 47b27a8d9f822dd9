/*
 * Maps a workshop assembly view type to a paired ViewTypeAbstarct position, trying the
 * AssemblyViewTypeUtiltes predicates first and then matching single detail views.
 */
using WorkShop = JalleZa.Revit.FramingExtensions4D.Classes.WorkShop;

namespace JalleZa.Revit.SmartAssemblies.TMP
{
    public static class ViewTypeAbstarctUtilities
    {
        public static ViewTypeAbstarct GetViewPosition(WorkShop.RevitAssemblyViewType assViewType) {

            // Predicates are tried in order, so a value accepted by several gets the first match's
            // position; the switch runs only when all three reject it.
            if (WorkShop.AssemblyViewTypeUtiltes.IsDetailSectionA(assViewType)) {
                return ViewTypeAbstarct.FrontBack;
            }
            else if (WorkShop.AssemblyViewTypeUtiltes.IsDetailSectionB(assViewType)) {
                return ViewTypeAbstarct.LeftRight;
            } else if (WorkShop.AssemblyViewTypeUtiltes.IsPlanDetail(assViewType)) {
                return ViewTypeAbstarct.TopBottom;
            } else {
                // Each opposite pair shares a position other than its own axis, e.g. Left and
                // Right give FrontBack.
                switch (assViewType)
                {
                    case WorkShop.RevitAssemblyViewType.Assembly_Detail_Left:
                    case WorkShop.RevitAssemblyViewType.Assembly_Detail_Right:
                        return ViewTypeAbstarct.FrontBack;
                    case WorkShop.RevitAssemblyViewType.Assembly_Detail_Front:
                    case WorkShop.RevitAssemblyViewType.Assembly_Detail_Back:
                        return ViewTypeAbstarct.TopBottom;
                    case WorkShop.RevitAssemblyViewType.Assembly_Detail_Bottom:
                    case WorkShop.RevitAssemblyViewType.Assembly_Detail_Top:
                        return ViewTypeAbstarct.LeftRight;
                    // Other values yield INVALID rather than throwing.
                    default: return ViewTypeAbstarct.INVALID;
                }

            }

        }
    }
}
