namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes
{
    /// <summary>
    /// A type of a layered opening configuration as it is saved.
    /// </summary>
    public class SerializedType : CommonTypeInfoBase
    {
    }
}
