/*
 * Names the nine views of an assembly's workshop drawing and gives exact-match tests for the two
 * section views and the plan view. Each test compares against a single value, so every other view,
 * including the six direction views, returns false.
 */
namespace JalleZa.Revit.FramingExtensions4D.Classes.WorkShop
{
    /// <summary>
    /// The views of an assembly's workshop drawing.
    /// </summary>
    public enum RevitAssemblyViewType
    {
        Assembly_Detail_Left,
        Assembly_Detail_Right,
        Assembly_Detail_Front,
        Assembly_Detail_Back,
        Assembly_Detail_Bottom,
        Assembly_Detail_Top,
        Assembly_Detail_Section_A,
        Assembly_Detail_Section_B,
        Assembly_Detail_Plan,
    }

    /// <summary>Tests for the section and plan views.</summary>
    public static class AssemblyViewTypeUtiltes
    {
        /// <summary>
        /// Section A and section B are tested separately, so a caller that wants both sections must
        /// call both tests.
        /// </summary>
        public static bool IsDetailSectionA(RevitAssemblyViewType viewType) => viewType == RevitAssemblyViewType.Assembly_Detail_Section_A;

        public static bool IsDetailSectionB(RevitAssemblyViewType viewType) => viewType == RevitAssemblyViewType.Assembly_Detail_Section_B;

        public static bool IsPlanDetail(RevitAssemblyViewType viewType) => viewType == RevitAssemblyViewType.Assembly_Detail_Plan;
    }
}
