/*
 * Defines the outer sheathing tab for division profiles. It shares the "DivisionProfileTab" tag
 * with the inner tab, takes its caption from the outer-sheathing key, and uses the layout image
 * "Sheathing_LayoutTree_Tab2" before calling SetDefaultImages.
 */
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs;
using Ac.Mui;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Layout
{
    public class DivisionProfileOuterTabProvider : MouseMoveChangeImageTabBase
    {
        public DivisionProfileOuterTabProvider()
        {
            TAG = "DivisionProfileTab";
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
