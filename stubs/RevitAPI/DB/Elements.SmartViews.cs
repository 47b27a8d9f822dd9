// Plain stand-in for the host's API (Autodesk Revit): wall joins, as far as the Smart Views add-in
// calls them. The stand-in counts a wall as joined at an end of another wall when its location line
// passes through that end point.
namespace Autodesk.Revit.DB
{
    /// <summary>A location along a curve; the walls joined at its ends.</summary>
    public partial class LocationCurve
    {
        /// <summary>The walls joined at the end (0 or 1) of this location's wall.</summary>
        public ElementArray get_ElementsAtJoin(int end)
        {
            XYZ point = Curve.GetEndPoint(end);
            ElementArray joined = new ElementArray();
            foreach (Wall wall in Owner.Document.Elements.OfType<Wall>().Where(w => w != Owner))
            {
                if (wall.Location is LocationCurve other && other.Curve is Line line && line.Project(point).Distance <= 1e-6)
                {
                    joined.Append(wall);
                }
            }

            return joined;
        }
    }

    /// <summary>A list of elements.</summary>
    public partial class ElementArray : IEnumerable<Element>
    {
        private readonly List<Element> _items = new List<Element>();

        public void Append(Element element) => _items.Add(element);

        public IEnumerator<Element> GetEnumerator() => _items.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
