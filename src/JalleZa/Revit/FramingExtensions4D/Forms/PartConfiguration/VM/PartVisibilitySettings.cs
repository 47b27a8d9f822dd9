/*
 * Stores the page flags in a dictionary keyed by property name, so each property needs only Get
 * and Set, with the caller's name filled in. A missing key reads as true, which is why every page
 * starts visible. Set writes and notifies only when the value it reads actually changes.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JalleZa.CommonControls.UI;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM
{
    /// <summary>
    /// Which pages of the part configuration are in use; every page is, until it is switched off.
    /// A change raises PropertyChanged.
    /// </summary>
    public class PartVisibilitySettings : BindableBase
    {
        /// <summary>
        /// Holds only the flags that have been set; the keys are property names supplied through
        /// CallerMemberName.
        /// </summary>
        private readonly Dictionary<string, bool> _values = new Dictionary<string, bool>();

        public bool IsSheathingDimensionsVisible { get => Get(); set => Set(value); }
        public bool IsSheathingLayoutVisible { get => Get(); set => Set(value); }
        public bool IsDivisionProfileVisible { get => Get(); set => Set(value); }
        public bool IsMarkSettingsVisible { get => Get(); set => Set(value); }
        public bool IsOpeningVisible { get => Get(); set => Set(value); }
        public bool IsLConnectionVisible { get => Get(); set => Set(value); }
        public bool IsLConnectionOuterCornerVisible { get => Get(); set => Set(value); }
        public bool IsLConnectionInnerCornerVisible { get => Get(); set => Set(value); }
        public bool IsVConnectionVisible { get => Get(); set => Set(value); }
        public bool IsVConnectionOuterCornerVisible { get => Get(); set => Set(value); }
        public bool IsVConnectionInnerCornerVisible { get => Get(); set => Set(value); }
        public bool IsTConnectionVisible { get => Get(); set => Set(value); }
        public bool IsEndConnectionVisible { get => Get(); set => Set(value); }
        public bool IsStartEndConnectionVisible { get => Get(); set => Set(value); }
        public bool IsFreeStartConnectionVisible { get => Get(); set => Set(value); }
        public bool IsFreeEndConnectionVisible { get => Get(); set => Set(value); }

        /// <summary>
        /// Before any set, IsOpeningVisible finds no key and returns true; after it is set to
        /// false, the stored false is returned.
        /// </summary>
        protected bool Get([CallerMemberName] string name = null) => !_values.TryGetValue(name, out bool value) || value;

        protected void Set(bool value, [CallerMemberName] string name = null)
        {
            // Comparing with Get rather than the dictionary makes setting true on an unset flag a
            // no-op with no event, since that flag already reads true.
            if (Get(name) != value)
            {
                _values[name] = value;
                // ConfigurationVmBase listens for this event and turns it into VisibilityChanged.
                OnPropertyChanged(name);
            }
        }
    }
}
