/*
 * Builds the tab for outer sheathing at an inner L corner, with images from the
 * Inner-Corner-Outer-Sheating folder.
 */
using Ac.Mui;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.L
{
    /// <summary>
    /// Tab for the outer sheathing at an inner L corner.
    /// </summary>
    public class LInnerCornerOuterTabProvider : GenericMouseMoveChangeImageTabProviderBase
    {
        /// <summary>
        /// Its base image is LConnectionTree_Tab4; it shares the PartConnectionSettingsTab tag with
        /// the other L corner tabs.
        /// </summary>
        public LInnerCornerOuterTabProvider()
            : base("PartConnectionSettingsTab", Localization.GetString("globalCaptionInnerOuterSheating"),
                "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\L\\Inner-Corner-Outer-Sheating\\", "LConnectionTree_Tab4")
        {
        }
    }
}
