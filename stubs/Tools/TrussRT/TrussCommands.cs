// Plain stand-in for the suite's TrussRT tool: its commands, each the plainest version of its name
// on the selection, with the numbers and type names from the truss settings.
using System.Globalization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using JalleZa.Revit.SmartAssemblies.Commands;
using JalleZa.Revit.Tools.Common;
using JalleZa.Utilities;

namespace JalleZa.Revit.TrussRT.Commands
{
    /// <summary>Writes on each truss the volume of its members (length by width by height) and shows the total.</summary>
    public class CalculateTrussVolume : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
        {
            if (trusses.Count == 0)
            {
                return Cancel("trusses");
            }

            double total = 0;
            Result result = Change(() => trusses.ForEach(t =>
            {
                double volume = t.Members.Select(Doc.GetElement).Sum(m => (ToolCommand.LineOf(m)?.Length ?? 0) * Size(m, "Width") * Size(m, "Height"));
                ToolCommand.Write(t, Settings.VolumeParameter, volume);
                total += volume;
            }));
            TaskDialog.Show(Title, "Total volume: " + total.ToString("0.###", CultureInfo.InvariantCulture));
            return result;
        }

        private static double Size(Element member, string name)
            => (member.LookupParameter(name) ?? ((FamilyInstance)member).Symbol?.LookupParameter(name))?.AsDouble() ?? 0;
    }

    /// <summary>Numbers the trusses in order along the direction across the first.</summary>
    public class SortTrusses : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
            => trusses.Count == 0 ? Cancel("trusses") : Number(trusses.OrderBy(t => ToolCommand.Point(t).DotProduct(Across(trusses[0]))));
    }

    /// <summary>Numbers the selected structural framing in the order that the command gives.</summary>
    public abstract class SortFraming : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
        {
            List<Element> framing = selection.Where(ToolCommand.IsFraming).ToList();
            return framing.Count == 0 ? Cancel("structural framing") : Number(Order(framing));
        }

        protected abstract IEnumerable<Element> Order(List<Element> framing);
    }

    public class SortTrussElementsById : SortFraming
    {
        protected override IEnumerable<Element> Order(List<Element> framing) => framing.OrderBy(e => e.Id);
    }

    /// <summary>Numeric marks in number order, then the others in text order.</summary>
    public class SortTrussElementsByMark : SortFraming
    {
        protected override IEnumerable<Element> Order(List<Element> framing)
            => framing.Select(e => (Element: e, Mark: e.LookupParameter("Mark")?.AsString() ?? ""))
                .OrderBy(m => double.TryParse(m.Mark, NumberStyles.Float, CultureInfo.InvariantCulture, out double n) ? n : double.MaxValue)
                .ThenBy(m => m.Mark, StringComparer.Ordinal).Select(m => m.Element);
    }

    /// <summary>In order along the line from the first member's start to the last member's end.</summary>
    public class SortStrFramingStartToEnd : SortFraming
    {
        protected override IEnumerable<Element> Order(List<Element> framing)
        {
            XYZ start = ToolCommand.LineOf(framing[0]).GetEndPoint(0);
            XYZ direction = ToolCommand.LineOf(framing[framing.Count - 1]).GetEndPoint(1) - start;
            return framing.OrderBy(e => (ToolCommand.Point(e) - start).DotProduct(direction));
        }
    }

    public class CreateAssembly : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
            => Assemblies.Create(UiApp, Title, Settings.AssemblyPrefix, trusses.Where(t => t.AssemblyInstanceId == ElementId.InvalidElementId).Select(t => new List<Element> { t }).ToList());
    }

    public class UpdateAssembly : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection) => Assemblies.Update(UiApp, Title, Settings.AssemblyPrefix);
    }

    public class DisAssembleAssembly : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection) => Assemblies.Disassemble(UiApp, Title);
    }

    /// <summary>The selection becomes the members of the selected trusses.</summary>
    public class cSelectChords : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
        {
            if (trusses.Count == 0)
            {
                return Cancel("trusses");
            }

            UiApp.ActiveUIDocument.Selection.SetElementIds(trusses.SelectMany(t => t.Members).ToList());
            return Result.Succeeded;
        }
    }

    /// <summary>A truss of the settings' type along each selected model line.</summary>
    public class InsertTruss : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
        {
            List<Line> lines = Lines(selection);
            if (lines.Count == 0)
            {
                return Cancel("model lines");
            }

            TrussType type = ProjectType();
            return type == null ? Result.Cancelled : Change(() => lines.ForEach(l => Truss.Create(Doc, type.Id, ElementId.InvalidElementId, l)));
        }
    }

    /// <summary>A section view along each selected model line, as high as the settings say.</summary>
    public class CreateSectionView : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
        {
            List<Line> lines = Lines(selection);
            if (lines.Count == 0)
            {
                return Cancel("model lines");
            }

            ElementId viewType = new FilteredElementCollector(Doc).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>().First(v => v.ViewFamily == ViewFamily.Section).Id;
            return Change(() => lines.ForEach(l =>
            {
                XYZ a = l.GetEndPoint(0), b = l.GetEndPoint(1);
                XYZ min = new XYZ(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z));
                XYZ max = new XYZ(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z) + Settings.SectionHeight);
                ViewSection.CreateSection(Doc, viewType, new BoundingBoxXYZ { Min = min, Max = max });
            }));
        }
    }

    /// <summary>A new truss type, from the settings' type, named from the span and height of the selected profile lines.</summary>
    public class CreateTrussFromProfile : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
        {
            List<XYZ> points = Lines(selection).SelectMany(l => new[] { l.GetEndPoint(0), l.GetEndPoint(1) }).ToList();
            if (points.Count == 0)
            {
                return Cancel("the model lines of a truss profile");
            }

            TrussType source = ProjectType();
            double span = Math.Sqrt(Math.Pow(points.Max(p => p.X) - points.Min(p => p.X), 2) + Math.Pow(points.Max(p => p.Y) - points.Min(p => p.Y), 2));
            string name = FormattableString.Invariant($"{Settings.TypePrefix}{span:0.##} x {points.Max(p => p.Z) - points.Min(p => p.Z):0.##}");
            return source == null ? Result.Cancelled : Change(() => source.Duplicate(name));
        }
    }

    /// <summary>Each selected truss gets a new type of its own, a copy of its type.</summary>
    public class ModifyTrussReplaceWithNew : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
            => trusses.Count == 0 ? Cancel("trusses") : Change(() => trusses.ForEach(t => t.TrussType = (TrussType)t.TrussType.Duplicate(t.TrussType.Name + " " + t.Id)));
    }

    public class ReplaceTrussWithTrussTypeFromProject : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
        {
            if (trusses.Count == 0)
            {
                return Cancel("trusses");
            }

            TrussType type = ProjectType();
            return type == null ? Result.Cancelled : Change(() => trusses.ForEach(t => t.TrussType = type));
        }
    }

    /// <summary>The other selected trusses get the type of the first.</summary>
    public class ReplaceTrussWithTrussTypeFromOtherTrussType : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
            => trusses.Count < 2 ? Cancel("the truss with the type, then the trusses to change") : Change(() => trusses.Skip(1).ToList().ForEach(t => t.TrussType = trusses[0].TrussType));
    }

    /// <summary>Moves the nearer end of each selected truss, and its members' ends that sat there, to where it meets the selected model line in plan.</summary>
    public class TrimExtendTruss : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
        {
            Line boundary = Lines(selection).FirstOrDefault();
            if (trusses.Count == 0 || boundary == null)
            {
                return Cancel("trusses and a model line");
            }

            return Change(() => trusses.ForEach(t =>
            {
                Line line = (Line)t.Curve;
                XYZ p = Core.PlanCrossing(line, boundary, false);
                if (p != null)
                {
                    bool start = line.GetEndPoint(0).DistanceTo(p) < line.GetEndPoint(1).DistanceTo(p);
                    ((LocationCurve)t.Location).Curve = start ? Line.CreateBound(p, line.GetEndPoint(1)) : Line.CreateBound(line.GetEndPoint(0), p);
                    XYZ end = line.GetEndPoint(start ? 0 : 1);
                    foreach (LocationCurve member in t.Members.Select(id => Doc.GetElement(id).Location).OfType<LocationCurve>())
                    {
                        XYZ a = member.Curve.GetEndPoint(0), b = member.Curve.GetEndPoint(1);
                        if (a.IsAlmostEqualTo(end))
                        {
                            member.Curve = Line.CreateBound(p, b);
                        }
                        else if (b.IsAlmostEqualTo(end))
                        {
                            member.Curve = Line.CreateBound(a, p);
                        }
                    }
                }
            }));
        }
    }

    /// <summary>Updates the selected 3D grid's trusses through the truss engine.</summary>
    public class UpdateMultiPanelTruss : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
        {
            Core core = new Core(UiApp, Settings.Spacing);
            core.UpdateMultiPanelTruss(Auto);
            return core.Result;
        }
    }

    /// <summary>Deletes the trusses of the selected 3D grid.</summary>
    public class DeleteTrussesByGrid : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
        {
            FamilyInstance grid = selection.OfType<FamilyInstance>().FirstOrDefault(f => StringUtils.CompareByLeft(f.Symbol?.Family?.Name, Core.FAMILY_GRID_LEFTPART));
            return grid == null ? Cancel("a 3D grid") : Change(() => Doc.Delete(Core.GetGridTrusses(grid).Select(t => t.Id).ToList()));
        }
    }

    /// <summary>Copies the first selected truss as many times as the settings say, at the settings' spacing.</summary>
    public class CopyTruss : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
            => trusses.Count == 0 ? Cancel("a truss") : Change(() =>
            {
                for (int i = 1; i <= Settings.Copies; i++)
                {
                    Copy(trusses[0], Across(trusses[0]) * (Settings.Spacing * i));
                }
            });
    }

    /// <summary>Fills the space between two selected trusses with copies of the first, at the settings' spacing.</summary>
    public class AutoCopyOnlyTwoTruss : TrussCommand
    {
        protected override Result Run(List<Truss> trusses, List<Element> selection)
        {
            if (trusses.Count != 2)
            {
                return Cancel("two trusses");
            }

            XYZ across = Across(trusses[0]);
            double distance = (ToolCommand.Point(trusses[1]) - ToolCommand.Point(trusses[0])).DotProduct(across);
            int count = (int)Math.Ceiling(Math.Abs(distance) / Settings.Spacing) - 1;
            return Change(() =>
            {
                for (int i = 1; i <= count; i++)
                {
                    Copy(trusses[0], across * (Math.Sign(distance) * Settings.Spacing * i));
                }
            });
        }
    }
}
