/*
 * Takes the first selected family instance whose family name matches FAMILY_GRID_LEFTPART by
 * StringUtils.CompareByLeft and hands it, with the auto flag and truss mode, to the Modify3DGrid
 * overload that takes a grid.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using JalleZa.Utilities;
using JalleZa.Revit.SmartTags;
using JalleZa.Revit.Extentions;
using JalleZa.ElementUtils;
using JalleZa.Revit.FramingExtensions4D;
using Ac.Mui;

namespace JalleZa.Revit.TrussRT
{
    public partial class Core
    {
        private void Modify3DGrid(bool auto, string trussmode)
        {
            MuiProgress.Status("Reading model...");

            List<Element> elements = SelectionUtils.GetSelectionElements(uiApp.ActiveUIDocument);

            // Stays null when no selected element matches, and that null is passed on unchanged.
            FamilyInstance grid = null;

            foreach (Element element in elements)
            {
                // Other element types are skipped, since only a FamilyInstance gives the family
                // name checked below.
                if (element is FamilyInstance)
                {
                    FamilyInstance fi = (FamilyInstance)element;

                    if (JalleZa.Utilities.StringUtils.CompareByLeft(
                      fi.Symbol.Family.Name, FAMILY_GRID_LEFTPART))
                    {
                        grid = fi;
                        // Stops at the first match, so with several matching instances selected,
                        // only the earliest in the returned list is used.
                        break;
                    }
                }
            }

            Modify3DGrid(grid, auto, trussmode);
        }
    }
}
