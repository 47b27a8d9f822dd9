global using RHOST_TYPE = JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.FrameHostType;

namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// The kind of host a framing tool works on. Hosting means the host kind is read from the
    /// selected hosts; the ...Frame values name the framing-configuration folders.
    /// </summary>
    public enum FrameHostType
    {
        Hosting,
        Wall,
        Roof,
        Floor,
        Trusses,
        WallFrame,
        FloorFrame,
        RoofFrame,
    }
}
