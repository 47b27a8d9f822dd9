using System;
using System.ComponentModel;
using JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// A part or sheathing configuration with the pages it uses. A change of its visibility
    /// settings raises VisibilityChanged with them, then PropertyChanged for VisibilitySettings.
    /// Like its sections, it prepares its display attributes with InitDisplayAttributes.
    /// </summary>
    public class ConfigurationVmBase<TVisibility> : SettingsSection where TVisibility : PartVisibilitySettings, new()
    {
        public ConfigurationVmBase()
        {
            VisibilitySettings.PropertyChanged += OnVisibilitySettingsChanged;
        }

        public event EventHandler<VisibilityChangedEventArgs> VisibilityChanged;

        public TVisibility VisibilitySettings { get; } = new TVisibility();

        private void OnVisibilitySettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(VisibilitySettings));
            OnPropertyChanged(nameof(VisibilitySettings));
        }

        /// <summary>
        /// The visibility settings after a change.
        /// </summary>
        public class VisibilityChangedEventArgs : EventArgs
        {
            public VisibilityChangedEventArgs(TVisibility visibilitySettings)
            {
                VisibilitySettings = visibilitySettings;
            }

            public TVisibility VisibilitySettings { get; }
        }
    }
}
