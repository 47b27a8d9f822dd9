using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

namespace JalleZa.Revit.TrussRT
{
    /// <summary>
    /// The truss tool's engine. A 3D grid is a family instance along a line, whose family name starts
    /// with FAMILY_GRID_LEFTPART; its trusses are those whose line crosses the grid's line in plan.
    /// Updating the grid spaces its trusses along its line at the truss spacing, from its start.
    /// </summary>
    public partial class Core
    {
        public const string FAMILY_GRID_LEFTPART = "3D Grid";

        private readonly UIApplication uiApp;
        private readonly double _spacing;

        public Core(UIApplication uiApp, double spacing)
        {
            this.uiApp = uiApp;
            _spacing = spacing;
        }

        /// <summary>Cancelled when no grid was selected; Succeeded otherwise.</summary>
        public Result Result { get; private set; } = Result.Succeeded;

        /// <summary>Updates the multi-panel trusses of the selected 3D grid.</summary>
        public void UpdateMultiPanelTruss(bool auto) => Modify3DGrid(auto, "Multi-panel");

        /// <summary>The grid's trusses, in order along the grid's line.</summary>
        public static List<Truss> GetGridTrusses(FamilyInstance grid)
        {
            Line line = (Line)((LocationCurve)grid.Location).Curve;
            return new FilteredElementCollector(grid.Document).OfClass(typeof(Truss)).Cast<Truss>()
                .Select(t => (Truss: t, Point: PlanCrossing((Line)t.Curve, line, true)))
                .Where(c => c.Point != null)
                .OrderBy(c => (c.Point - line.GetEndPoint(0)).DotProduct(line.Direction))
                .Select(c => c.Truss).ToList();
        }

        /// <summary>
        /// Where the lines meet in plan, as a point of the first line; null when they are parallel,
        /// or, with withinBoth, when the point is outside either line.
        /// </summary>
        public static XYZ PlanCrossing(Line first, Line second, bool withinBoth)
        {
            XYZ p = first.GetEndPoint(0), d = first.GetEndPoint(1) - p, q = second.GetEndPoint(0), e = second.GetEndPoint(1) - q;
            double denominator = d.X * e.Y - d.Y * e.X;
            if (Math.Abs(denominator) < 1e-9)
            {
                return null;
            }

            double t = ((q.X - p.X) * e.Y - (q.Y - p.Y) * e.X) / denominator;
            double s = ((q.X - p.X) * d.Y - (q.Y - p.Y) * d.X) / denominator;
            bool outside = t < -1e-9 || t > 1 + 1e-9 || s < -1e-9 || s > 1 + 1e-9;
            return withinBoth && outside ? null : p + d * t;
        }

        private void Modify3DGrid(FamilyInstance grid, bool auto, string trussmode)
        {
            if (grid == null)
            {
                TaskDialog.Show(trussmode, "Select a 3D grid first.");
                Result = Result.Cancelled;
                return;
            }

            Document document = grid.Document;
            Line line = (Line)((LocationCurve)grid.Location).Curve;
            List<Truss> trusses = GetGridTrusses(grid);
            using (Transaction transaction = new Transaction(document, trussmode + " trusses of 3D grid " + grid.Id))
            {
                transaction.Start();
                for (int i = 0; i < trusses.Count; i++)
                {
                    XYZ offset = line.Evaluate(i * _spacing, false) - PlanCrossing((Line)trusses[i].Curve, line, false);
                    XYZ move = new XYZ(offset.X, offset.Y, 0);
                    if (move.GetLength() < 1e-9)
                    {
                        continue;
                    }

                    foreach (ElementId id in trusses[i].Members.Append(trusses[i].Id))
                    {
                        ElementTransformUtils.MoveElement(document, id, move);
                    }
                }

                transaction.Commit();
            }
        }
    }
}
