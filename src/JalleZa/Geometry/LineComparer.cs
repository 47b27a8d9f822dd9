/*
 * Lets Revit Line objects serve as keys in hash-based collections, judging equality through
 * LineUtils.AreLinesEqual.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace JalleZa.Geometry
{
    public class LineComparer : IEqualityComparer<Line>
    {
        public bool Equals(Line x, Line y)
        {
            return LineUtils.AreLinesEqual(x, y);
        }

        public int GetHashCode(Line obj)
        {
            // Hashes the text of both end points in order, so reversing a line's direction gives a
            // different hash; any exception falls back to the object's own hash.
            try { return (CurveUtils.GetEndPoint(obj, 0).ToString() + CurveUtils.GetEndPoint(obj, 1).ToString()).GetHashCode(); }
            catch { }
            return obj.GetHashCode();
        }
    }
}
