/*
 * Flags enum of cut kinds with implicit values 0 to 3. INVALID is 0, the default.
 */
namespace JalleZa.Revit.SmartAssemblies.TMP.DimensionSystem;

[Flags]
public enum TypeOfCut
{
	INVALID,
	Opening,
	Hole,
	Cut
}
