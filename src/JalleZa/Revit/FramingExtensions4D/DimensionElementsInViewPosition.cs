namespace JalleZa.Revit.FramingExtensions4D
{
    /// <summary>
    /// Where elements lie in a view, as seen from the view: in front, behind, or at the sides.
    /// </summary>
    public enum DimensionElementsInViewPosition
    {
        Front,
        Back,
        Sides,
    }
}
