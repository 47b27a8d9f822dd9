/*
 * Builds the sheathing dimensions tab from a localized caption and images in the
 * SheatingDimensions folder.
 */
using Ac.Mui;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    /// <summary>
    /// Tab for the sheathing dimensions.
    /// </summary>
    public class SheatingDimensionsTabProvider : GenericMouseMoveChangeImageTabProviderBase
    {
        /// <summary>
        /// Its tag, SheathingDimensionsTab, differs from the connection tabs' shared tag; its base
        /// image is SheathingDimensionsTree_Tab1.
        /// </summary>
        public SheatingDimensionsTabProvider()
            : base("SheathingDimensionsTab", Localization.GetString("globalCaptionSheatingDimensions"),
                "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheatingDimensions\\", "SheathingDimensionsTree_Tab1")
        {
        }
    }
}
