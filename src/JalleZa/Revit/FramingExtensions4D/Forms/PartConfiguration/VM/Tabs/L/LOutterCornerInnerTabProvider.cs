/*
 * Builds the tab for inner sheathing at an outer L corner, with images from the
 * Outer-Corner-Inner-Sheating folder.
 */
using Ac.Mui;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L
{
    /// <summary>
    /// Tab for the inner sheathing at an outer L corner.
    /// </summary>
    public class LOutterCornerInnerTabProvider : GenericMouseMoveChangeImageTabProviderBase
    {
        /// <summary>
        /// Its base image is LConnectionTree_Tab1, the first of the L connection tab images; its
        /// default images are set as it is made.
        /// </summary>
        public LOutterCornerInnerTabProvider()
            : base("PartConnectionSettingsTab", Localization.GetString("globalCaptionOuterInnerSheating"),
                "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\L\\Outer-Corner-Inner-Sheating\\", "LConnectionTree_Tab1")
        {
        }
    }
}
