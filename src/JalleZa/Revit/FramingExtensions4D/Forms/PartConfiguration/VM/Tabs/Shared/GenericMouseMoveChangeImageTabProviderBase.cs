using JalleZa.CommonControls.UI.TreeConfiguration.Classes;

namespace JalleZa.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.Tabs.Shared
{
    /// <summary>
    /// An image tab given its tag, caption and images when it is made.
    /// </summary>
    public class GenericMouseMoveChangeImageTabProviderBase : MouseMoveChangeImageTabBase
    {
        public GenericMouseMoveChangeImageTabProviderBase(string tag, string displayName, string baseImagePath, string baseImageName)
        {
            TAG = tag;
            DisplayName = displayName;
            BaseImagePath = baseImagePath;
            BaseImageName = baseImageName;
            SetDefaultImages();
        }

        /// <summary>
        /// Called by the tree window with the configuration after it changes: the tab goes back to
        /// its default illustration.
        /// </summary>
        public void RefreshTabImages(object configuration)
        {
            SetDefaultImages();
        }
    }
}
