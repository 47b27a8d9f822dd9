/*
 * Adds a private helper to the partial form that gathers wall references for dimensioning. It
 * passes its inputs unchanged to GetWallEndsOrConnectingWallsOuterFaces, reordered so that myLine
 * comes before the two end points.
 */
using JalleZa.Common;
using JalleZa.ElementExtentions;
using JalleZa.ElementUtils;
using JalleZa.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System.Collections.Generic;
using System.Windows.Forms;
using static JalleZa.Revit.SmartDimensions.Forms.FormCategoryShowDataForm;
using XYZ = Autodesk.Revit.DB.XYZ;

namespace JalleZa.Revit.SmartDimensions.Forms
{
    public partial class FormCategoryShowDataForm : System.Windows.Forms.Form
    {   

        private void CollectWallReferences(Autodesk.Revit.DB.Wall theOneWall, List<Wall> joinedWalls,
            FormCategoryShowDataForm.DimensionedElement dimTheOneWall, XYZ oneStart,
            List<FormCategoryShowDataForm.DimensionedElement> dimensionElements, Line myLine, XYZ oneEnd,
            List<Wall> masterWalls)
        {
            // dimensionElements goes by ref, but only changes made to the list object the caller
            // passed reach the caller; if the callee assigns a new list in its place, that list
            // stays local here.
            GetWallEndsOrConnectingWallsOuterFaces(theOneWall, joinedWalls, dimTheOneWall, ref dimensionElements, myLine,
                        oneStart,oneEnd, masterWalls);

        }

    }

}
