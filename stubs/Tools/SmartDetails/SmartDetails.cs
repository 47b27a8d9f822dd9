// Plain stand-in for the suite's SmartDetails tool: what its commands share. A detail is a family
// instance of the detail's family (or type) name, loaded in the project. It is inserted where two
// members meet (an end of one on the other), hosted by the first and marked in its Comments with
// the marker and the other member's id; or, on a host alone, at the host's middle. The marker lets
// the updates and deletes find the inserted details.
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using JalleZa.Revit.Tools.Common;

namespace JalleZa.Revit.SmartDetails.Commands
{
    public class DetailConfiguration
    {
        public string Id { get; set; } = "1";

        public string DetailName { get; set; } = "Connector";
    }

    public class SmartDetailsSettings
    {
        public DetailConfiguration[] Configurations { get; set; } = { new DetailConfiguration() };

        public static DetailConfiguration First() => ToolSettings.Load<SmartDetailsSettings>(ToolSettings.SmartConnections).Configurations[0];
    }

    public static class InsertedDetails
    {
        public const string Marker = "SmartDetails";

        public static List<FamilyInstance> All(Document document)
            => new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                .Where(f => (f.LookupParameter("Comments")?.AsString() ?? "").StartsWith(Marker)).ToList();

        /// <summary>The inserted details that are selected or hosted by a selected element.</summary>
        public static List<FamilyInstance> OfSelection(UIApplication uiApp)
        {
            ICollection<ElementId> selected = uiApp.ActiveUIDocument.Selection.GetElementIds();
            return All(uiApp.ActiveUIDocument.Document).Where(d => selected.Contains(d.Id) || (d.Host != null && selected.Contains(d.Host.Id))).ToList();
        }

        public static FamilySymbol Symbol(Document document, string name, string title)
        {
            FamilySymbol symbol = new FilteredElementCollector(document).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                .FirstOrDefault(s => s.Name == name || s.Family?.Name == name);
            if (symbol == null)
            {
                TaskDialog.Show(title, $"The detail '{name}' is not loaded in the project.");
            }

            return symbol;
        }

        /// <summary>Where an end of one member lies on the other; null when they do not meet.</summary>
        public static XYZ Meet(Element a, Element b)
        {
            Line first = ToolCommand.LineOf(a), second = ToolCommand.LineOf(b);
            if (first == null || second == null)
            {
                return null;
            }

            return new[] { (second, first), (first, second) }
                .SelectMany(pair => new[] { pair.Item1.GetEndPoint(0), pair.Item1.GetEndPoint(1) }.Where(p => pair.Item2.Project(p).Distance < ToolCommand.Tolerance))
                .FirstOrDefault();
        }

        /// <summary>Each pair of the members that meet: the first member, the other, and the point.</summary>
        public static List<(Element Host, Element Other, XYZ Point)> Connections(IList<Element> members)
        {
            List<(Element, Element, XYZ)> connections = new List<(Element, Element, XYZ)>();
            for (int i = 0; i < members.Count; i++)
            {
                for (int j = i + 1; j < members.Count; j++)
                {
                    XYZ point = Meet(members[i], members[j]);
                    if (point != null)
                    {
                        connections.Add((members[i], members[j], point));
                    }
                }
            }

            return connections;
        }

        public static Result Insert(UIApplication uiApp, string title, string detailName, List<(Element Host, Element Other, XYZ Point)> connections)
        {
            Document document = uiApp.ActiveUIDocument.Document;
            FamilySymbol symbol = Symbol(document, detailName, title);
            return symbol == null ? Result.Cancelled : ToolCommand.Change(document, title, () =>
            {
                foreach ((Element host, Element other, XYZ point) in connections)
                {
                    FamilyInstance detail = document.Create.NewFamilyInstance(point, symbol, host, StructuralType.NonStructural);
                    detail.LookupParameter("Comments").Set(other == null ? Marker : Marker + ":" + other.Id);
                }
            });
        }

        /// <summary>The point of the detail's connection now; null when its host or other member is gone, or they no longer meet.</summary>
        public static XYZ CurrentPoint(FamilyInstance detail)
        {
            string comments = detail.LookupParameter("Comments").AsString();
            if (detail.Host == null || comments == Marker)
            {
                return detail.Host == null ? null : ToolCommand.Point(detail.Host);
            }

            Element other = detail.Document.GetElement(new ElementId(long.Parse(comments.Substring(Marker.Length + 1))));
            return other == null ? null : Meet(detail.Host, other);
        }
    }
}
