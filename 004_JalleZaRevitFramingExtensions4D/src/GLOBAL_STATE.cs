using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;

namespace JalleZa.Revit.FramingExtensions4D
{
    /// <summary>
    /// Process-wide state of the framing tools: the kind of host the running tool works on.
    /// </summary>
    public static class GLOBAL_STATE
    {
        public static FrameHostType FRAME_HOST_TYPE { get; set; } = FrameHostType.Hosting;
    }
}
