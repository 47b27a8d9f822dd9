/*
 * Defines the position marking tab for CNC settings. The constructor assigns the
 * "NailersMarkingConfigTab" tag, a localized caption with an English fallback and the CNC image
 * path and name, then calls SetDefaultImages.
 */
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses;
using JalleZa.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class NailersMarkingConfigTabProvider : MouseMoveChangeImageTabBase
    {
        public NailersMarkingConfigTabProvider()
        {
            TAG = "NailersMarkingConfigTab";
            DisplayName = FramingLocalizationUtils.GetString("globalCaptionNailersMarking", "Position Marking");
            BaseImagePath = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "NailersMarking_Tab";
            // Image setup comes last, after both BaseImagePath and BaseImageName are assigned.
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }
}
