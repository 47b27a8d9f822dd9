using Autodesk.Revit.DB;

namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// The host element that a frame is built on: a wall, floor, ceiling or roof.
    /// </summary>
    public class FrameHost
    {
        public FrameHost(Element directFrameHost)
        {
            DirectFrameHost = directFrameHost;
        }

        public Element DirectFrameHost { get; }
    }
}
