namespace JalleZa.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>
    /// A dimensioning rule: how an element is measured, and with which dimension type.
    /// </summary>
    public class ElementMeasureRule
    {
        public DimensionTypeInfo DimensionType { get; set; } = new DimensionTypeInfo();
    }

    /// <summary>
    /// The dimension type that a rule names, by its element id.
    /// </summary>
    public class DimensionTypeInfo
    {
        public long Id { get; set; } = -1;
    }
}
