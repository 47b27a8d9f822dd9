/*
 * Holds the single-layer part configuration as one settings object per page. Each starts as a new
 * instance, so none is null unless a caller assigns null. The page visibility comes from the
 * PartVisibilitySettings inherited through ConfigurationVmBase, which re-raises its changes as
 * VisibilityChanged.
 */
using JalleZa.Repository.Configuration;
using JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// The configuration of single-layer parts, stored as XML and edited in the part tree.
    /// </summary>
    public class PartConfigurationVM : ConfigurationVmBase<PartVisibilitySettings>, IXmlConfiguration, IXmlConfigurationWithPersistance<PartConfigurationVM>
    {
        public SettingsSection SheatingDimensionSettings { get; set; } = new SettingsSection();

        public SettingsSection SheatingLayoutSettings { get; set; } = new SettingsSection();

        /// <summary>
        /// The split page has its own section type, unlike the plain SettingsSection of the
        /// dimension, layout, mark and opening pages.
        /// </summary>
        public SplitSettingsSection SplitSettings { get; set; } = new SplitSettingsSection();

        public SettingsSection SheatingMarkSettings { get; set; } = new SettingsSection();

        public SettingsSection OpeningsSettings { get; set; } = new SettingsSection();

        /// <summary>
        /// The L and V corners share a type but are separate instances, so editing one leaves the
        /// other as it is.
        /// </summary>
        public CornerConnectionSettings LConnectionSettings { get; set; } = new CornerConnectionSettings();

        public CornerConnectionSettings VConnectionSettings { get; set; } = new CornerConnectionSettings();

        public FreeEndConnectionSettings FreeEndConnectionSettings { get; set; } = new FreeEndConnectionSettings();

        public SettingsSection TConnectionSettings { get; set; } = new SettingsSection();

        public SettingsSection CncNailingSettings { get; set; } = new SettingsSection();
    }
}
