// Plain stand-in for the host's API (Autodesk Revit): parts, as far as the framing tools call them.
// A part is a piece of its source element along that element's line.
namespace Autodesk.Revit.DB
{
    public partial class Part : Element
    {
        internal Part() { }

        internal ElementId SourceId { get; set; }

        internal override bool DependsOn(ElementId id) => SourceId == id;
    }

    public static partial class PartUtils
    {
        public static ICollection<ElementId> GetAssociatedParts(Document document, ElementId elementId, bool includePartsWithAssociatedParts, bool includeAllChildren)
            => document.Elements.OfType<Part>().Where(p => p.SourceId == elementId).Select(p => p.Id).ToList();

        /// <summary>Makes one part over the whole line of each element.</summary>
        public static void CreateParts(Document document, ICollection<ElementId> elementIds)
        {
            foreach (Element source in elementIds.Select(document.GetElement))
            {
                Add(document, source.Id, ((LocationCurve)source.Location).Curve);
            }
        }

        /// <summary>Divides each part where the curves cross its line (at the curves' start points,
        /// projected onto the line). The stand-in returns no part maker.</summary>
        public static void DivideParts(Document document, ICollection<ElementId> elementIdsToDivide, ICollection<ElementId> intersectingReferenceIds, IList<Curve> curveArray, ElementId sketchPlaneId)
        {
            foreach (Part part in elementIdsToDivide.Select(document.GetElement).OfType<Part>().ToList())
            {
                Line line = (Line)((LocationCurve)part.Location).Curve;
                List<double> cuts = curveArray.Select(c => (c.GetEndPoint(0) - line.Origin).DotProduct(line.Direction))
                    .Where(t => t > 1e-6 && t < line.Length - 1e-6).Distinct().OrderBy(t => t).ToList();
                cuts.Insert(0, 0);
                cuts.Add(line.Length);
                document.Delete(part.Id);
                for (int i = 1; i < cuts.Count; i++)
                {
                    Add(document, part.SourceId, Line.CreateBound(line.Evaluate(cuts[i - 1], false), line.Evaluate(cuts[i], false)));
                }
            }
        }

        private static void Add(Document document, ElementId sourceId, Curve curve)
            => document.Add(new Part { Category = Category.GetCategory(document, BuiltInCategory.OST_Parts), SourceId = sourceId, Location = new LocationCurve(curve) });
    }
}
