namespace JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses
{
    /// <summary>
    /// An L or V connection of sheathing: each corner for the inner and the outer sheathing.
    /// </summary>
    public class SheathingCornerConnectionSettings : SettingsSection
    {
        public SettingsSection OuterCornerInnerSheatingSettings { get; set; } = new SettingsSection();

        public SettingsSection OuterCornerOuterSheatingSettings { get; set; } = new SettingsSection();

        public SettingsSection InnerCornerOuterSheatingSettings { get; set; } = new SettingsSection();

        public SettingsSection InnerCornerInnerSheatingSettings { get; set; } = new SettingsSection();
    }
}
