/*
 * Builds the split settings tab, whose images sit under the NonSheathingParts resources rather
 * than the sheathing tab folders.
 */
using Ac.Mui;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared
{
    /// <summary>
    /// Tab for how a part's layout is split.
    /// </summary>
    public class SplitSettingsTabProvider : GenericMouseMoveChangeImageTabProviderBase
    {
        /// <summary>
        /// Its tag is SplitSettingsTab; its base image is Sheathing_SplitTree_Tab1.
        /// </summary>
        public SplitSettingsTabProvider()
            : base("SplitSettingsTab", Localization.GetString("globalCaptionSplitSettings"),
                "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\NonSheathingParts\\Images\\Tabs\\SheathingLayout\\", "Sheathing_SplitTree_Tab1")
        {
        }
    }
}
