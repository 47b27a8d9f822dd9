using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// A framed host and the frame members of it that the user selected.
    /// </summary>
    public class WallAndFrames
    {
        public WallAndFrames(Element host)
        {
            FrameHost = new FrameHost(host);
        }

        public FrameHost FrameHost { get; }

        public List<FamilyInstance> Frames { get; } = new List<FamilyInstance>();
    }
}
