namespace JalleZa.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;

/// <summary>
/// The kind of item that a dimension priority applies to.
/// </summary>
public enum DimensionableItemType
{
}
