namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.Opening.OpeningModel.Configurations
{
    /// <summary>
    /// The top cripple studs of an opening.
    /// </summary>
    public class TopCrippleSettings
    {
    }
}
