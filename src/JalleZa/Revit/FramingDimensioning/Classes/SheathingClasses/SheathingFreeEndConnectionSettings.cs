namespace JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses
{
    /// <summary>
    /// The end connections of sheathing, with the start/end connection kept apart for the inner
    /// and the outer sheathing.
    /// </summary>
    public class SheathingFreeEndConnectionSettings : FreeEndConnectionSettings
    {
        public SettingsSection StartEndConnectionInnerSheatingSettings { get; set; } = new SettingsSection();

        public SettingsSection StartEndConnectionOuterSheatingSettings { get; set; } = new SettingsSection();
    }
}
