/*
 * Builds the tab for inner sheathing at an inner L corner, with images from the
 * Inner-Corner-Inner-Sheating folder.
 */
using Ac.Mui;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L
{
    /// <summary>
    /// Tab for the inner sheathing at an inner L corner.
    /// </summary>
    public class LInnerCornerInnerTabProvider : GenericMouseMoveChangeImageTabProviderBase
    {
        /// <summary>
        /// Its base image is LConnectionTree_Tab2; the outer-corner inner tab uses Tab1 and the
        /// inner-corner outer tab uses Tab4.
        /// </summary>
        public LInnerCornerInnerTabProvider()
            : base("PartConnectionSettingsTab", Localization.GetString("globalCaptionInnerInnerSheating"),
                "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\L\\Inner-Corner-Inner-Sheating\\", "LConnectionTree_Tab2")
        {
        }
    }
}
