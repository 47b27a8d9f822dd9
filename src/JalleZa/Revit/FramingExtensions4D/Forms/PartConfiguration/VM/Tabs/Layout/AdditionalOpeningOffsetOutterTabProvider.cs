/*
 * Defines the outer sheathing tab for additional opening offsets. It carries the same
 * "AdditionalOpeningOffsetTab" tag as the inner tab and uses the sheathing layout image
 * "Sheathing_LayoutTree_Tab2", as the other outer layout tabs do. SetDefaultImages runs after the
 * path and name are set.
 */
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;
using Ac.Mui;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class AdditionalOpeningOffsetOutterTabProvider : MouseMoveChangeImageTabBase
    {
        public AdditionalOpeningOffsetOutterTabProvider()
        {
            TAG = "AdditionalOpeningOffsetTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionOuterSheating", "");
            BaseImagePath = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\SheathingLayout\\";
            BaseImageName = "Sheathing_LayoutTree_Tab2";
            SetDefaultImages();
        }

        public void RefreshTabImages(SheathingConfigurationVM settings)
        {
        }
    }
}
