using JalleZa.Revit.FramingExtensions4D.Classes.Utils;

namespace JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses
{
    /// <summary>
    /// How a part's layout is split; SplitS is null until the tree creates it.
    /// </summary>
    public class SplitSettingsSection : SettingsSection
    {
        public SplitExtentions.SplitSettings SplitS { get; set; }
    }
}
