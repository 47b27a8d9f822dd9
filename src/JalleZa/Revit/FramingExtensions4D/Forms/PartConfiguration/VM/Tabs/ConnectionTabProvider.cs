/*
 * Builds the T-connection sheathing tab by handing its tag, localized caption, image folder and
 * base image name to the shared image-tab base.
 */
using Ac.Mui;
using JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs
{
    /// <summary>
    /// Tab for the T connection of sheathing.
    /// </summary>
    public class ConnectionTabProvider : GenericMouseMoveChangeImageTabProviderBase
    {
        /// <summary>
        /// Uses the same tag, PartConnectionSettingsTab, as the free-end and L corner tabs; its
        /// images come from the T folder.
        /// </summary>
        public ConnectionTabProvider()
            : base("PartConnectionSettingsTab", Localization.GetString("globalCaptionTConnection"),
                "pack://application:,,,/JalleZa.Revit.FramingExtensions4D;component\\Forms\\PartConfiguration\\Resources\\Images\\Tabs\\T\\", "TConnectionTree_Tab1")
        {
        }
    }
}
