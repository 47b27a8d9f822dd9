namespace JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses
{
    /// <summary>
    /// The T connection of sheathing.
    /// </summary>
    public class TConnectionSheathingSettings : SettingsSection
    {
        public SettingsSection Settings { get; set; } = new SettingsSection();
    }
}
