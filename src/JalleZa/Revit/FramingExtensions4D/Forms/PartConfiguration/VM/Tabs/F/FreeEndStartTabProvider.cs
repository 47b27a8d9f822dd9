/*
 * Builds the tab for the free start connection of sheathing from a fixed tag, a localized caption
 * and images in the Free-End-Outer-Inner folder.
 */
using Ac.Mui;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.F
{
    /// <summary>
    /// Tab for the free start connection of sheathing.
    /// </summary>
    public class FreeEndStartTabProvider : GenericMouseMoveChangeImageTabProviderBase
    {
        /// <summary>
        /// The base image name ends in Tab3, and the base constructor sets the default images at
        /// once.
        /// </summary>
        public FreeEndStartTabProvider()
            : base("PartConnectionSettingsTab", Localization.GetString("globalCaptionFreeEndStartConnectionSheathing"),
                "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\EndConnection\\Free-End-Outer-Inner\\", "EndConnectionTree_Tab3")
        {
        }
    }
}
