using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace JalleZa.Revit.SmartDimensions.Forms
{
    /// <summary>
    /// Shows, for a wall, the references a dimension along its location line is placed on: at each
    /// end, the wall's own end face, or the outer faces of the walls joined there.
    /// </summary>
    public partial class FormCategoryShowDataForm
    {
        public FormCategoryShowDataForm(Wall wall)
        {
            InitializeComponent();
            LocationCurve location = (LocationCurve)wall.Location;
            Line line = (Line)location.Curve;
            List<Wall> joinedWalls = location.get_ElementsAtJoin(0).Concat(location.get_ElementsAtJoin(1)).OfType<Wall>().Distinct().ToList();
            List<DimensionedElement> dimensionElements = new List<DimensionedElement>();
            CollectWallReferences(wall, joinedWalls, new DimensionedElement(wall, null, null), line.GetEndPoint(0), dimensionElements, line, line.GetEndPoint(1), new List<Wall>());
            foreach (DimensionedElement dimensioned in dimensionElements)
            {
                listViewReferences.Items.Add(new System.Windows.Forms.ListViewItem(new[] { dimensioned.Element.ToString(), dimensioned.Face, dimensioned.Point.ToString() }));
            }
        }

        /// <summary>
        /// An element that a dimension refers to: which of its faces, and the point where that face
        /// crosses the dimension line.
        /// </summary>
        public class DimensionedElement
        {
            public DimensionedElement(Element element, string face, XYZ point)
            {
                Element = element;
                Face = face;
                Point = point;
            }

            public Element Element { get; }

            public string Face { get; }

            public XYZ Point { get; }
        }

        /// <summary>
        /// Adds, for each end of theOneWall, the outer faces of the joinedWalls that are joined at that
        /// end (those walls are added to masterWalls), or, where none is, the wall's own end face.
        /// The points lie on myLine.
        /// </summary>
        private static void GetWallEndsOrConnectingWallsOuterFaces(Wall theOneWall, List<Wall> joinedWalls, DimensionedElement dimTheOneWall,
            ref List<DimensionedElement> dimensionElements, Line myLine, XYZ oneStart, XYZ oneEnd, List<Wall> masterWalls)
        {
            LocationCurve location = (LocationCurve)theOneWall.Location;
            for (int end = 0; end < 2; end++)
            {
                XYZ point = end == 0 ? oneStart : oneEnd;
                XYZ outward = end == 0 ? myLine.Direction.Negate() : myLine.Direction;
                List<Wall> atEnd = location.get_ElementsAtJoin(end).OfType<Wall>().Where(joinedWalls.Contains).ToList();
                if (atEnd.Count == 0)
                {
                    dimensionElements.Add(new DimensionedElement(dimTheOneWall.Element, "End face", point));
                }

                foreach (Wall joined in atEnd)
                {
                    dimensionElements.Add(new DimensionedElement(joined, "Outer face", point + outward * OuterFaceDistance(joined, point, outward)));
                    masterWalls.Add(joined);
                }
            }
        }

        /// <summary>
        /// How far, from the point outward, the joined wall's outer face is: the farther of its two
        /// side faces, or its far end for a wall that continues the line.
        /// </summary>
        private static double OuterFaceDistance(Wall joined, XYZ point, XYZ outward)
        {
            Line axis = (Line)((LocationCurve)joined.Location).Curve;
            XYZ normal = joined.Orientation;
            double rate = outward.DotProduct(normal);
            if (Math.Abs(rate) < 1e-9)
            {
                return Math.Max((axis.GetEndPoint(0) - point).DotProduct(outward), (axis.GetEndPoint(1) - point).DotProduct(outward));
            }

            double offset = (point - axis.Origin).DotProduct(normal);
            return Math.Max((joined.Width / 2 - offset) / rate, (-joined.Width / 2 - offset) / rate);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
