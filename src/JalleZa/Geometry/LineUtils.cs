using Autodesk.Revit.DB;

namespace JalleZa.Geometry
{
    /// <summary>Helpers on lines.</summary>
    public static class LineUtils
    {
        /// <summary>True when both lines run between the same points in the same direction.</summary>
        public static bool AreLinesEqual(Line a, Line b)
            => CurveUtils.GetEndPoint(a, 0).IsAlmostEqualTo(CurveUtils.GetEndPoint(b, 0))
            && CurveUtils.GetEndPoint(a, 1).IsAlmostEqualTo(CurveUtils.GetEndPoint(b, 1));
    }
}
