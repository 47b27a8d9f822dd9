/*
 * Defines the exterior sheathing nailing tab. Its caption and group box title are resolved from
 * localization codes and fallbacks that the caller passes in, so the same class can appear under
 * different labels. The tag and the CNC nailing image are fixed, and SetDefaultImages runs once
 * they are assigned.
 */
using JalleZa.CommonControls.UI.TreeConfiguration.Classes;
using JalleZa.Revit.FramingDimensioning.Classes.SheathingClasses;
using JalleZa.Revit.FramingExtensions4D.Classes.CNC.ExportConfig;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Cnc
{
    public class ExteriorSheatingNailingTab : MouseMoveChangeImageTabBase
    {
        /// <summary>
        /// This class has no parameterless constructor, so it cannot be produced through
        /// TreeConfigTabBuilder, whose Build relies on Activator.CreateInstance&lt;T&gt;.
        /// </summary>
        public ExteriorSheatingNailingTab(string displayNameMlCode, string displayNameDefault, string groupBoxNameMlCode, string groupBoxNameDefault)
        {
            TAG = "ExteriorSheatingNailingTab";
            DisplayName = FramingLocalizationUtils.GetString(displayNameMlCode, displayNameDefault);
            GroupBoxDisplayName = FramingLocalizationUtils.GetString(groupBoxNameMlCode, groupBoxNameDefault);
            BaseImagePath = "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\CNC\\";
            BaseImageName = "CNC_Nailing_Tab1";
            SetDefaultImages();
        }

        public void RefreshTabImages(AdvancedConfigVM settings)
        {
        }
    }
}
