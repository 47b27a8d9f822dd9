// Plain stand-in for the suite's WallPlus tool: its commands, on the selected walls (the host
// commands) or on the selected members, openings and model lines, with the WallPlus settings. See
// Framing.cs for what they share.
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using JalleZa.ElementUtils;
using JalleZa.Revit.FramingExtensions4D;
using JalleZa.Revit.FramingExtensions4D.Classes.Selection;
using JalleZa.Revit.Tools.Common;
using static JalleZa.Revit.WallPlus.Framing;

namespace JalleZa.Revit.WallPlus.Commands
{
    /// <summary>Frames the selected walls: members at the ends and every spacing, on the frame layer.</summary>
    public class cFrameWallEnds { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Wall, Frame); }

    /// <summary>The same on the secondary layer.</summary>
    public class cAddSecondaryFrame { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Wall, Secondary); }

    /// <summary>The same on the nailer layer.</summary>
    public class cFrameNailerLayers { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Wall, Nailer); }

    /// <summary>One finish member along each selected wall.</summary>
    public class cFrameSidingLayers { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => FrameLayer(uiApp, setSettingsPath, silent, ToolSettings.Wall, Finish); }

    /// <summary>Frames each framed layer of the selected walls anew, from their current line.</summary>
    public class cUpdateFrame { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => Update(uiApp, setSettingsPath, silent, ToolSettings.Wall); }

    /// <summary>Resets the walls' framing choice (their "Framing" type) to the settings' default, then updates.</summary>
    public class cChangeToDefaultWallFraming { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => Update(uiApp, setSettingsPath, silent, ToolSettings.Wall, true); }

    /// <summary>Cuts the selected walls' finish into parts of the settings width.</summary>
    public class cSplitParts { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => SplitParts(uiApp, setSettingsPath, silent, ToolSettings.Wall); }

    /// <summary>Writes the index and length of the selected walls' parts.</summary>
    public class cUpdatePartsParameters { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => UpdatePartParameters(uiApp, setSettingsPath, silent, ToolSettings.Wall); }

    /// <summary>Frames the selected member's host anew with the settings of the current host kind.</summary>
    public class cModifyFrame
    {
        public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
            => Run(uiApp, setSettingsPath, silent, ToolOf(GLOBAL_STATE.FRAME_HOST_TYPE), d => new[] { WallStudSelectionManager.GetSingleFrameFromStud(d, false, true) }.Where(w => w != null).Select(w => w.FrameHost.DirectFrameHost),
                "a frame member", (doc, s, hosts) => hosts.ForEach(h => Reframe(doc, s, h)));
    }

    /// <summary>Writes the settings' opening framing on the selected openings of walls and frames their walls anew.</summary>
    public class cChageOpeningParametersDEBUG
    {
        public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
            => Run(uiApp, setSettingsPath, silent, ToolSettings.Wall, d => SelectionUtils.GetSelectionElements(d).OfType<Opening>().Where(o => o.Host is Wall), "openings of walls", (doc, s, openings) => openings.ForEach(o =>
            {
                SetText(o, OpeningFraming, s.OpeningFraming);
                Reframe(doc, s, o.Host);
            }));
    }

    /// <summary>Deletes every frame member of the selected hosts.</summary>
    public class cDeleteFrame
    {
        public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
            => OnHosts(uiApp, setSettingsPath, silent, ToolSettings.Clt, (doc, s, host) => doc.Delete(MembersOf(doc, host).Select(m => m.Id).ToList()));
    }

    /// <summary>Removes the parts of the selected hosts.</summary>
    public class cResetParts
    {
        public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
            => OnHosts(uiApp, setSettingsPath, silent, ToolSettings.Clt, (doc, s, host) => doc.Delete(PartsOf(doc, host)));
    }
}

namespace JalleZa.Revit.WallPlus.Commands.Sheathing
{
    /// <summary>Cuts the selected walls' finish again, with the settings' current width.</summary>
    public class cModifyPartSplit { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => SplitParts(uiApp, setSettingsPath, silent, ToolSettings.Wall); }
}

namespace JalleZa.Revit.WallPlus.Commands.Studs
{
    /// <summary>Deletes the selected members, remembering them on their host.</summary>
    public class cDeleteElements { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => OnMembers(uiApp, setSettingsPath, silent, _ => true, (doc, s, m) => DeleteMember(doc, m)); }

    /// <summary>Builds the members deleted from the selected walls again.</summary>
    public class cRestoreDeletedElements { public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent) => RestoreDeleted(uiApp, setSettingsPath, silent, ToolSettings.Wall); }

    /// <summary>Moves the selected members along their host by the settings offset, remembering where they were.</summary>
    public class cMoveStuds
    {
        public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
            => OnMembers(uiApp, setSettingsPath, silent, _ => true, (doc, s, m) =>
            {
                if (Text(m, MovedFrom) == string.Empty)
                {
                    SetText(m, MovedFrom, Text(ToolCommand.LineOf(m)));
                }

                ElementTransformUtils.MoveElement(doc, m.Id, Along(m) * s.Offset);
            });
    }

    /// <summary>Puts the selected moved members back where they were.</summary>
    public class cRestoreMovedStuds
    {
        public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
            => OnMembers(uiApp, setSettingsPath, silent, m => Text(m, MovedFrom) != string.Empty, (doc, s, m) =>
            {
                string[] ends = Text(m, MovedFrom).Split('|');
                ((LocationCurve)m.Location).Curve = ParseLine(ends[0], ends[1]);
                SetText(m, MovedFrom, string.Empty);
            });
    }
}

namespace JalleZa.Revit.WallPlus.Commands.AddAdditional
{
    /// <summary>An upright member of the host's height at the picked point, on the first selected host.</summary>
    public class cAddVerAditionalElement
    {
        public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
            => OnFirstHost(uiApp, setSettingsPath, silent, (doc, s, host) =>
            {
                XYZ p = uiApp.ActiveUIDocument.Selection.PickPoint("Pick the post's point");
                AddMember(doc, host, Line.CreateBound(p, p + XYZ.BasisZ * Number(host, "Height", s.MemberLength)), s.AdditionalType, Additional, StructuralType.Column);
            });

        internal static Result OnFirstHost(UIApplication uiApp, Action setSettingsPath, bool silent, Action<Document, FramingSettings, HostObject> work)
            => Run(uiApp, setSettingsPath, silent, ToolSettings.Wall, d => Hosts(d, ToolSettings.Clt).Take(1), "the host", (doc, s, hosts) => work(doc, s, hosts[0]));
    }

    /// <summary>A level member between two picked points, on the first selected host.</summary>
    public class cAddAditionalElement
    {
        public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
            => cAddVerAditionalElement.OnFirstHost(uiApp, setSettingsPath, silent, (doc, s, host) =>
            {
                XYZ start = uiApp.ActiveUIDocument.Selection.PickPoint("Pick the beam's start");
                XYZ end = uiApp.ActiveUIDocument.Selection.PickPoint("Pick the beam's end");
                AddMember(doc, host, Line.CreateBound(start, new XYZ(end.X, end.Y, start.Z)), s.AdditionalType, Additional);
            });
    }

    /// <summary>Two braces at the top corners of each selected frame.</summary>
    public class cAutoAddFrameSupport
    {
        public static Result Execute(UIApplication uiApp, Action setSettingsPath, bool silent)
            => Run(uiApp, setSettingsPath, silent, ToolSettings.Wall, d => Hosts(d, ToolSettings.Clt), "frames", (doc, s, hosts) => hosts.ForEach(host =>
            {
                Line line = ToolCommand.LineOf(host);
                XYZ up = XYZ.BasisZ * Number(host, "Height", s.MemberLength);
                foreach ((XYZ corner, XYZ inward) in new[] { (line.GetEndPoint(0) + up, line.Direction), (line.GetEndPoint(1) + up, -line.Direction) })
                {
                    AddMember(doc, host, Line.CreateBound(corner + inward * s.BraceLength, corner - XYZ.BasisZ * s.BraceLength), s.AdditionalType, Additional, StructuralType.Brace);
                }
            }));
    }

    /// <summary>A brace from the top middle of the first selected frame down to the middle of the second.</summary>
    public class cAddFrameSupport
    {
        public static Result Execute(UIApplication uiApp, Action setSettingsPath, bool silent)
            => Run(uiApp, setSettingsPath, silent, ToolSettings.Wall, d => Hosts(d, ToolSettings.Clt).Take(2).ToList() is var h && h.Count == 2 ? h : new List<HostObject>(), "two frames", (doc, s, hosts) =>
            {
                XYZ Middle(HostObject host, double height) => ToolCommand.LineOf(host).Evaluate(0.5, true) + XYZ.BasisZ * height;
                double top = Number(hosts[0], "Height", s.MemberLength);
                AddMember(doc, hosts[0], Line.CreateBound(Middle(hosts[0], top), Middle(hosts[1], Number(hosts[1], "Height", s.MemberLength) - s.BraceLength)), s.AdditionalType, Additional, StructuralType.Brace);
            });
    }

    /// <summary>A copy of each selected member, the settings offset along its host.</summary>
    public class cAddCopiedElementToFrame
    {
        public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
            => OnMembers(uiApp, setSettingsPath, silent, _ => true, (doc, s, m) => ElementTransformUtils.CopyElement(doc, m.Id, Along(m) * s.Offset));
    }

    /// <summary>Trims the selected members where they enter the selected solid (its bounding box).</summary>
    public class cCutBeams
    {
        public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
            => Run(uiApp, setSettingsPath, silent, ToolSettings.Wall, d => SelectionUtils.GetSelectionElements(d).Any(e => !WallStudSelectionManager.IsFrame(e)) ? SelectionUtils.GetSelectionElements(d).Where(WallStudSelectionManager.IsFrame) : Enumerable.Empty<Element>(),
                "a solid and the frame members to cut with it", (doc, s, members) =>
                {
                    BoundingBoxXYZ box = SelectionUtils.GetSelectionElements(uiApp.ActiveUIDocument).First(e => !WallStudSelectionManager.IsFrame(e)).get_BoundingBox(null);
                    members.ForEach(m => Trim((LocationCurve)m.Location, box));
                });

        /// <summary>Keeps the line up to where it enters the box, or from where it leaves it when it starts inside.</summary>
        public static void Trim(LocationCurve location, BoundingBoxXYZ box)
        {
            XYZ a = location.Curve.GetEndPoint(0), b = location.Curve.GetEndPoint(1);
            double enter = 0, leave = 1;
            for (int i = 0; i < 3; i++)
            {
                double d = b[i] - a[i];
                if (Math.Abs(d) < 1e-9)
                {
                    if (a[i] < box.Min[i] || a[i] > box.Max[i])
                    {
                        return;
                    }

                    continue;
                }

                double u = (box.Min[i] - a[i]) / d, v = (box.Max[i] - a[i]) / d;
                enter = Math.Max(enter, Math.Min(u, v));
                leave = Math.Min(leave, Math.Max(u, v));
            }

            if (enter < leave && (enter > 0 || leave < 1))
            {
                location.Curve = enter > 0 ? Line.CreateBound(a, a + (b - a) * enter) : Line.CreateBound(a + (b - a) * leave, b);
            }
        }
    }

    /// <summary>A member along each selected model line, on the additional layer.</summary>
    public class cFrameByLines
    {
        public static Result Start(UIApplication uiApp, Action setSettingsPath, bool silent)
            => Run(uiApp, setSettingsPath, silent, ToolSettings.Wall, d => SelectionUtils.GetSelectionElements(d).OfType<ModelLine>(), "model lines", (doc, s, lines) => lines.ForEach(l => AddMember(doc, null, l.GeometryCurve, s.AdditionalType, Additional)));
    }

    /// <summary>Gives the selected additional members the settings' member type.</summary>
    public class cModifyBraceOrAdditionalMember
    {
        public static Result Execute(UIApplication uiApp, Action setSettingsPath)
            => OnMembers(uiApp, setSettingsPath, false, m => WallStudSelectionManager.GetFramingLayer(m) == Additional, (doc, s, m) => m.ChangeTypeId(Symbol(doc, s.AdditionalType).Id));
    }
}
