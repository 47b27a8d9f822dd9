namespace JalleZa.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Splitting of part layouts.
    /// </summary>
    public static class SplitExtentions
    {
        /// <summary>
        /// How a part layout is split.
        /// </summary>
        public class SplitSettings
        {
        }
    }
}
