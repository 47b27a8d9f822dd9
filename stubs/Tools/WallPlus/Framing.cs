// Plain stand-in for the suite's WallPlus, RoofPlus and FloorPlus framing tools: what their
// commands share. A command calls its settings-path setter, takes what it needs from the selection
// (a selected frame member stands for its host), loads its tool's settings and changes the document
// in one transaction; nothing suitable selected gives a message and Cancelled, a missing family type
// or project parameter gives a message and no change. Frame members are curve-based family
// instances hosted by their host; they carry their layer in the "Framing Layer" parameter. Members
// stand at both ends of the host line and at every settings spacing along it (upright on walls,
// across floors, ceilings and roofs); the finish is one member along the host. Parts are pieces of
// a finish (or, for roof panels, of the roof) of the settings width.
using System.Globalization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using JalleZa.ElementUtils;
using JalleZa.Revit.FramingExtensions4D.Classes.DataClasses;
using JalleZa.Revit.FramingExtensions4D.Classes.Selection;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.WallPlus
{
    /// <summary>A framing tool's settings (each tool has its own file). Lengths are in feet.</summary>
    public class FramingSettings
    {
        public string FrameType { get; set; } = "Stud";
        public string SecondaryType { get; set; } = "Secondary";
        public string NailerType { get; set; } = "Nailer";
        public string FinishType { get; set; } = "Finish";
        public string AdditionalType { get; set; } = "Additional";
        public double Spacing { get; set; } = 2;
        /// <summary>The length of members across a host that has no Height (walls) or Width.</summary>
        public double MemberLength { get; set; } = 8;
        public double BraceLength { get; set; } = 2;
        /// <summary>How far moved and copied members go along their host.</summary>
        public double Offset { get; set; } = 0.5;
        public double PartWidth { get; set; } = 4;
        public double RoofPanelWidth { get; set; } = 4;
        public string OpeningFraming { get; set; } = "King and jack studs";
    }

    /// <summary>The framing tools' shared work.</summary>
    public static class Framing
    {
        public const string Frame = "Frame", Secondary = "Secondary", Nailer = "Nailer", Finish = "Finish", Additional = "Additional";
        public const string MovedFrom = "Moved From", DeletedMembers = "Deleted Members", OpeningFraming = "Opening Framing";

        public static Result Run<T>(UIApplication uiApp, Action setSettingsPath, bool silent, string tool, Func<UIDocument, IEnumerable<T>> select, string what, Action<Document, FramingSettings, List<T>> work)
        {
            setSettingsPath();
            UIDocument uiDocument = uiApp.ActiveUIDocument;
            List<T> targets = select(uiDocument).Distinct().ToList();
            if (targets.Count == 0)
            {
                return silent ? Result.Cancelled : ToolCommand.Cancel(tool, what);
            }

            FramingSettings settings = ToolSettings.Load<FramingSettings>(tool);
            try
            {
                return ToolCommand.Change(uiDocument.Document, tool, () => work(uiDocument.Document, settings, targets));
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }
            catch (Exception e)
            {
                TaskDialog.Show(tool, e.Message);
                return Result.Failed;
            }
        }

        public static Result OnHosts(UIApplication uiApp, Action setSettingsPath, bool silent, string tool, Action<Document, FramingSettings, HostObject> work, Func<HostObject, bool> filter = null)
            => Run(uiApp, setSettingsPath, silent, tool, d => Hosts(d, tool).Where(filter ?? (_ => true)), $"{Noun(tool)} or their frame members", (doc, s, hosts) => hosts.ForEach(h => work(doc, s, h)));

        public static Result OnMembers(UIApplication uiApp, Action setSettingsPath, bool silent, Func<FamilyInstance, bool> filter, Action<Document, FramingSettings, FamilyInstance> work)
            => Run(uiApp, setSettingsPath, silent, ToolSettings.Wall, d => SelectionUtils.GetSelectionElements(d).Where(WallStudSelectionManager.IsFrame).Cast<FamilyInstance>().Where(filter), "frame members", (doc, s, members) => members.ForEach(m => work(doc, s, m)));

        public static Result FrameLayer(UIApplication uiApp, Action setSettingsPath, bool silent, string tool, string layer)
            => OnHosts(uiApp, setSettingsPath, silent, tool, (doc, s, host) => FrameLayer(doc, s, host, layer));

        public static Result Update(UIApplication uiApp, Action setSettingsPath, bool silent, string tool, bool toDefault = false)
            => OnHosts(uiApp, setSettingsPath, silent, tool, (doc, s, host) =>
            {
                if (toDefault)
                {
                    host.LookupParameter("Framing")?.Set(string.Empty);
                }

                Reframe(doc, s, host);
            });

        public static Result SplitParts(UIApplication uiApp, Action setSettingsPath, bool silent, string tool)
            => OnHosts(uiApp, setSettingsPath, silent, tool, (doc, s, host) =>
            {
                List<FamilyInstance> finishes = MembersOf(doc, host, Finish);
                if (finishes.Count == 0)
                {
                    throw new InvalidOperationException($"{host.Category.Name} {host.Id} has no finish to split: add the finish first.");
                }

                finishes.ForEach(f => Split(doc, f, s.PartWidth));
            });

        /// <summary>Writes each part's index (from the start of its source) and length. Quiet when the
        /// selection holds hosts of another kind, which the other tools' commands take.</summary>
        public static Result UpdatePartParameters(UIApplication uiApp, Action setSettingsPath, bool silent, string tool)
            => OnHosts(uiApp, setSettingsPath, silent || Hosts(uiApp.ActiveUIDocument, ToolSettings.Clt).Any(), tool, (doc, s, host) =>
            {
                foreach (Element source in MembersOf(doc, host).Prepend<Element>(host))
                {
                    Line line = ToolCommand.LineOf(source);
                    int index = 1;
                    foreach (Element part in PartUtils.GetAssociatedParts(doc, source.Id, false, true).Select(doc.GetElement).OrderBy(p => (ToolCommand.LineOf(p).Origin - line.Origin).DotProduct(line.Direction)))
                    {
                        SetText(part, "Part Index", (index++).ToString(CultureInfo.InvariantCulture));
                        SetText(part, "Part Length", ToolCommand.LineOf(part).Length.ToString("0.###", CultureInfo.InvariantCulture));
                    }
                }
            });

        public static Result RestoreDeleted(UIApplication uiApp, Action setSettingsPath, bool silent, string tool)
            => OnHosts(uiApp, setSettingsPath, silent, tool, (doc, s, host) =>
            {
                foreach (string[] fields in Text(host, DeletedMembers).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(m => m.Split('|')))
                {
                    AddMember(doc, host, ParseLine(fields[2], fields[3]), fields[0], fields[1]);
                }

                SetText(host, DeletedMembers, string.Empty);
            }, host => Text(host, DeletedMembers) != string.Empty);

        /// <summary>The tool whose settings a frame of this host kind uses.</summary>
        public static string ToolOf(FrameHostType hostType)
            => hostType == FrameHostType.Roof ? ToolSettings.Roof : hostType == FrameHostType.Floor ? ToolSettings.Floor : ToolSettings.Wall;

        /// <summary>The selected hosts of the tool's kind (every kind for the CLT tool).</summary>
        public static IEnumerable<HostObject> Hosts(UIDocument uiDocument, string tool)
            => SelectionUtils.GetSelectionElements(uiDocument).Select(WallStudSelectionManager.GetHost).Where(h => h != null && (tool == ToolSettings.Wall ? h is Wall
                : tool == ToolSettings.Roof ? h is RoofBase : tool == ToolSettings.Floor ? h is Floor || h is Ceiling : true));

        private static string Noun(string tool)
            => tool == ToolSettings.Wall ? "walls" : tool == ToolSettings.Roof ? "roofs" : tool == ToolSettings.Floor ? "floors or ceilings" : "walls, floors, ceilings or roofs";

        public static List<FamilyInstance> MembersOf(Document doc, Element host, string layer = null)
            => new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(m => m.Host?.Id == host.Id && WallStudSelectionManager.IsFrame(m) && (layer == null || WallStudSelectionManager.GetFramingLayer(m) == layer)).ToList();

        /// <summary>The positions along a line of this length: both ends and every spacing.</summary>
        public static IEnumerable<double> Positions(double length, double spacing)
        {
            if (spacing <= 0)
            {
                throw new InvalidOperationException("Spacings and widths in the settings must be greater than zero.");
            }

            for (double d = 0; d < length - 1e-6; d += spacing)
            {
                yield return d;
            }

            yield return length;
        }

        /// <summary>Builds the host's members of the layer anew from its line and the settings.</summary>
        public static void FrameLayer(Document doc, FramingSettings s, Element host, string layer)
        {
            doc.Delete(MembersOf(doc, host, layer).Select(m => m.Id).ToList());
            Line line = ToolCommand.LineOf(host);
            string hostFraming = Text(host, "Framing");
            string type = layer == Frame ? (hostFraming != string.Empty ? hostFraming : s.FrameType) : layer == Secondary ? s.SecondaryType : layer == Nailer ? s.NailerType : s.FinishType;
            if (layer == Finish)
            {
                AddMember(doc, host, line, type, layer);
                return;
            }

            XYZ across = host is Wall ? XYZ.BasisZ : XYZ.BasisZ.CrossProduct(line.Direction);
            double length = Number(host, host is Wall ? "Height" : "Width", s.MemberLength);
            foreach (XYZ p in Positions(line.Length, s.Spacing).Select(d => line.Evaluate(d, false)).ToList())
            {
                AddMember(doc, host, Line.CreateBound(p, p + across * length), type, layer);
            }
        }

        /// <summary>Builds every framed layer of the host anew; added members stay.</summary>
        public static void Reframe(Document doc, FramingSettings s, Element host)
        {
            foreach (string layer in MembersOf(doc, host).Select(WallStudSelectionManager.GetFramingLayer).Where(l => l != Additional).Distinct().ToList())
            {
                FrameLayer(doc, s, host, layer);
            }
        }

        /// <summary>Divides the element into parts of the width along its line, replacing its parts.</summary>
        public static void Split(Document doc, Element source, double width)
        {
            doc.Delete(PartUtils.GetAssociatedParts(doc, source.Id, false, true));
            PartUtils.CreateParts(doc, new[] { source.Id });
            Line line = ToolCommand.LineOf(source);
            List<Curve> cuts = Positions(line.Length, width).Select(d => line.Evaluate(d, false)).Select(p => (Curve)Line.CreateBound(p, p + XYZ.BasisZ)).ToList();
            PartUtils.DivideParts(doc, PartUtils.GetAssociatedParts(doc, source.Id, false, true), new List<ElementId>(), cuts, ElementId.InvalidElementId);
        }

        public static List<ElementId> PartsOf(Document doc, Element host)
            => MembersOf(doc, host).Select(m => m.Id).Prepend(host.Id).SelectMany(id => PartUtils.GetAssociatedParts(doc, id, false, true)).ToList();

        public static FamilySymbol Symbol(Document doc, string name)
            => new FilteredElementCollector(doc).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>().FirstOrDefault(s => s.Name == name)
            ?? throw new InvalidOperationException($"The family type '{name}' is not loaded in the project.");

        public static FamilyInstance AddMember(Document doc, Element host, Curve curve, string typeName, string layer, StructuralType structuralType = StructuralType.Beam)
        {
            FamilyInstance member = doc.Create.NewFamilyInstance(curve, Symbol(doc, typeName), host, structuralType);
            SetText(member, WallStudSelectionManager.FramingLayerParameter, layer);
            return member;
        }

        /// <summary>Deletes the member and remembers it on its host, for the restore command.</summary>
        public static void DeleteMember(Document doc, FamilyInstance member)
        {
            if (member.Host != null)
            {
                string entry = $"{member.Symbol.Name}|{WallStudSelectionManager.GetFramingLayer(member)}|{Text(ToolCommand.LineOf(member))}";
                string deleted = Text(member.Host, DeletedMembers);
                SetText(member.Host, DeletedMembers, deleted == string.Empty ? entry : deleted + ";" + entry);
            }

            doc.Delete(member.Id);
        }

        /// <summary>The member's host line direction, along which moves and copies go.</summary>
        public static XYZ Along(FamilyInstance member) => member.Host?.Location is LocationCurve ? ToolCommand.LineOf(member.Host).Direction : XYZ.BasisX;

        public static double Number(Element element, string name, double fallback)
            => element.LookupParameter(name)?.AsDouble() is double d && d > 0 ? d : fallback;

        public static string Text(Element element, string name) => element.LookupParameter(name)?.AsString() ?? string.Empty;

        public static void SetText(Element element, string name, string value)
            => (element.LookupParameter(name) ?? throw new InvalidOperationException($"The project has no '{name}' parameter.")).Set(value);

        public static string Text(Curve curve)
            => string.Join("|", new[] { curve.GetEndPoint(0), curve.GetEndPoint(1) }.Select(p => FormattableString.Invariant($"{p.X:R},{p.Y:R},{p.Z:R}")));

        public static Line ParseLine(string start, string end)
        {
            XYZ Point(string text)
            {
                double[] c = text.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                return new XYZ(c[0], c[1], c[2]);
            }

            return Line.CreateBound(Point(start), Point(end));
        }
    }
}
