namespace JalleZa.Revit.FramingDimensioning.BusinessLogic.Model.Rule
{
    /// <summary>
    /// The element filter of a dimensioning rule.
    /// </summary>
    public class FilterElementsConfiguration
    {
        public PointFaceOrHostBasedFilter FaceOrHostBasedFilter { get; set; }
    }
}
