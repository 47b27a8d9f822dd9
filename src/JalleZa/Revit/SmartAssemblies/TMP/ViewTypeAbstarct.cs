namespace JalleZa.Revit.SmartAssemblies.TMP;

/// <summary>
/// The general direction an assembly view looks from.
/// </summary>
public enum ViewTypeAbstarct
{
	INVALID,
	FrontBack,
	LeftRight,
	TopBottom,
}
