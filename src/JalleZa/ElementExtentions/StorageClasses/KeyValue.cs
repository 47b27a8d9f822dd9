namespace JalleZa.ElementExtentions.StorageClasses
{
    /// <summary>
    /// A key and value entry stored on an element.
    /// </summary>
    public class KeyValue
    {
    }
}
