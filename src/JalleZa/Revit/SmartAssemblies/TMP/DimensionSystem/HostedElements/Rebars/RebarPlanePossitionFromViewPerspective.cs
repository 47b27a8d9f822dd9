/*
 * Names four plane positions relative to the view, explicitly numbered 0 to 3.
 */
namespace JalleZa.Revit.SmartAssemblies.TMP.DimensionSystem.HostedElements.Rebars;

public enum RebarPlanePossitionFromViewPerspective
{
	Horizontal = 0,
	Vertical = 1,
	FrontBack = 2,
	/// <summary>
	/// Diagonal is 3 here but 2 in DirectionOfRebars, so casting one enum to the other by number
	/// mismatches.
	/// </summary>
	Diagonal = 3,
}
