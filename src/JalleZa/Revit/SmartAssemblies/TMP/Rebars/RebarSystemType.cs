/*
 * Names three rebar system kinds, implicitly numbered 0 to 2. Rebar is the default.
 */
namespace JalleZa.Revit.SmartAssemblies.TMP.Rebars;

public enum RebarSystemType
{
	Rebar,
	RebarInSystemPath,
	RebarInSystemArea
}
