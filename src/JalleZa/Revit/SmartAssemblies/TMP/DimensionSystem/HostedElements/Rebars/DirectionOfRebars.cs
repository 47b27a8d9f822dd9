/*
 * Names four rebar directions with explicit values 0 to 3. Horizontal is the default.
 */
namespace JalleZa.Revit.SmartAssemblies.TMP.DimensionSystem.HostedElements.Rebars;

public enum DirectionOfRebars
{
	Horizontal = 0,
	Vertical = 1,
	Diagonal = 2,
	FromViewer = 3,
}
