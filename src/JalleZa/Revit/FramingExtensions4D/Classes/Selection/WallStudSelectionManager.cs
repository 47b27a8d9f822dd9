using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using JalleZa.ElementUtils;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Selection
{
    /// <summary>
    /// Reads framed hosts from the selection. A frame member is a family instance that carries its
    /// framing layer; a selected member stands for its host.
    /// </summary>
    public static class WallStudSelectionManager
    {
        public const string FramingLayerParameter = "Framing Layer";

        public static string GetFramingLayer(Element element) => (element as FamilyInstance)?.LookupParameter(FramingLayerParameter)?.AsString() ?? string.Empty;

        public static bool IsFrame(Element element) => GetFramingLayer(element) != string.Empty;

        /// <summary>The host of a frame member, or the element itself when it is a host.</summary>
        public static HostObject GetHost(Element element) => element as HostObject ?? (IsFrame(element) ? ((FamilyInstance)element).Host as HostObject : null);

        /// <summary>The selected hosts, in selection order, each with its selected frame members.</summary>
        public static List<WallAndFrames> GetWallsAndFrames(UIDocument uiDocument)
        {
            List<WallAndFrames> result = new List<WallAndFrames>();
            foreach (Element element in SelectionUtils.GetSelectionElements(uiDocument))
            {
                HostObject host = GetHost(element);
                if (host == null)
                {
                    continue;
                }

                WallAndFrames wallAndFrames = result.FirstOrDefault(w => w.FrameHost.DirectFrameHost.Id == host.Id);
                if (wallAndFrames == null)
                {
                    wallAndFrames = new WallAndFrames(host);
                    result.Add(wallAndFrames);
                }

                if (element != host)
                {
                    wallAndFrames.Frames.Add((FamilyInstance)element);
                }
            }

            return result;
        }

        /// <summary>
        /// The host of the first selected frame member (framesOnly) or of the first selected host or
        /// member, with that member. Null, with a message when showMessage, when there is none.
        /// </summary>
        public static WallAndFrames GetSingleFrameFromStud(UIDocument uiDocument, bool showMessage, bool framesOnly)
        {
            WallAndFrames selected = GetWallsAndFrames(uiDocument).FirstOrDefault(w => !framesOnly || w.Frames.Count > 0);
            if (selected == null && showMessage)
            {
                TaskDialog.Show("Frame", "Select a frame member.");
            }

            return selected;
        }
    }
}
