/*
 * Defines the inner sheathing tab for additional opening offsets. It shares the
 * "AdditionalOpeningOffsetTab" tag with its outer counterpart and uses the sheathing layout image
 * "Sheathing_LayoutTree_Tab1", as the other inner layout tabs do. SetDefaultImages runs after the
 * path and name are set.
 */
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;
using Ac.Mui;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class AdditionalOpeningOffsetInnerTabProvider : MouseMoveChangeImageTabBase
    {
        public AdditionalOpeningOffsetInnerTabProvider()
        {
            TAG = "AdditionalOpeningOffsetTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionInnerSheating", "");
            BaseImagePath = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            BaseImageName = "Sheathing_LayoutTree_Tab1";
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
