namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel
{
    /// <summary>
    /// One parameter of a framing rule and its value.
    /// </summary>
    public class RuleParameter
    {
        public RuleParameter(object valueObject)
        {
            ValueObject = valueObject;
        }

        public object ValueObject { get; }
    }
}
