using Autodesk.Revit.DB;

namespace JalleZa.Utilities.Extensions
{
    /// <summary>
    /// Element id helpers that read the same on the host's 32-bit and 64-bit ids.
    /// </summary>
    public static class ElementIdExtensions
    {
        public static long IntOrLong(this ElementId id) => id.Value;
    }
}
