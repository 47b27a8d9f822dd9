namespace JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses
{
    /// <summary>
    /// An L or V connection of a single-layer part: the outer and the inner corner.
    /// </summary>
    public class CornerConnectionSettings : SettingsSection
    {
        public SettingsSection OuterCorner { get; set; } = new SettingsSection();

        public SettingsSection InnerCorner { get; set; } = new SettingsSection();
    }
}
