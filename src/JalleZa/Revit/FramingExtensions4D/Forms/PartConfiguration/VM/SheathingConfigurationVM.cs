/*
 * Holds the sheathing configuration as one object per page, as the part configuration does. Here,
 * though, the layout, mark and opening-offset pages are InnerOuterSheathingSettings, and the
 * connection pages use sheathing-specific types. Its visibility type adds inner and outer
 * sheathing flags to the shared page flags.
 */
using JalleZa.Repository.Configuration;
using JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// The configuration of sheathing with inner and outer layers, stored as XML and edited in the
    /// sheathing tree.
    /// </summary>
    public class SheathingConfigurationVM : ConfigurationVmBase<SheathingVisibilitySettings>, IXmlConfiguration, IXmlConfigurationWithPersistance<SheathingConfigurationVM>
    {
        /// <summary>
        /// The dimension and CNC nailing pages stay plain SettingsSection, the same types as in the
        /// part configuration.
        /// </summary>
        public SettingsSection SheatingDimensionSettings { get; set; } = new SettingsSection();

        public InnerOuterSheathingSettings SheatingLayoutSettings { get; set; } = new InnerOuterSheathingSettings();

        public InnerOuterSheathingSettings SheatingMarkSettings { get; set; } = new InnerOuterSheathingSettings();

        public InnerOuterSheathingSettings AdditionalOpeningOffsets { get; set; } = new InnerOuterSheathingSettings();

        /// <summary>
        /// The L and V corners are separate instances of the same type.
        /// </summary>
        public SheathingCornerConnectionSettings LConnectionSettings { get; set; } = new SheathingCornerConnectionSettings();

        public SheathingCornerConnectionSettings VConnectionSettings { get; set; } = new SheathingCornerConnectionSettings();

        public SheathingFreeEndConnectionSettings FreeEndConnectionSettings { get; set; } = new SheathingFreeEndConnectionSettings();

        public TConnectionSheathingSettings TConnectionSettings { get; set; } = new TConnectionSheathingSettings();

        public SettingsSection CncNailingSettings { get; set; } = new SettingsSection();
    }
}
