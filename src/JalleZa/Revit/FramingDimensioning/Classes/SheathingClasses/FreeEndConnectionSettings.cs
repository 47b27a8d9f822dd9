namespace JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses
{
    /// <summary>
    /// The end connections of a part: start/end connection, free start and free end.
    /// </summary>
    public class FreeEndConnectionSettings : SettingsSection
    {
        public SettingsSection StartEndConnectionSheatingSettings { get; set; } = new SettingsSection();

        public SettingsSection FreeEndConnectionSheatingSettings { get; set; } = new SettingsSection();

        public SettingsSection FreeEndEndConnectionSheatingSettings { get; set; } = new SettingsSection();
    }
}
