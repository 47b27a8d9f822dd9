using JalleZa.CommonControls.UI;

namespace JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses
{
    /// <summary>
    /// A section of a part or sheathing configuration, edited on a tab of the configuration tree.
    /// </summary>
    public class SettingsSection : BindableBase
    {
        /// <summary>
        /// Prepares the section's display attributes before a tab binds to it (true for a V
        /// connection); a plain section has none to prepare.
        /// </summary>
        public void InitDisplayAttributes(bool isVConnection = false)
        {
        }
    }
}
