namespace JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses
{
    /// <summary>
    /// A section kept apart for the inner and the outer sheathing.
    /// </summary>
    public class InnerOuterSheathingSettings : SettingsSection
    {
        public SettingsSection InnerSheathing { get; set; } = new SettingsSection();

        public SettingsSection OuterSheathing { get; set; } = new SettingsSection();
    }
}
