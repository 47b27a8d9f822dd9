using JalleZa.Wpf.Extensions.EventsHandlers.WeakAction;

namespace JalleZa.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A tab whose illustration the view changes while the mouse moves over its settings. The
    /// default illustration is "&lt;BaseImagePath&gt;&lt;BaseImageName&gt;_2D.png". A refresh hook
    /// (RefreshTabImages) is found by name on the derived tabs, so this base declares none.
    /// </summary>
    public class MouseMoveChangeImageTabBase : TreeViewTabProviderWithAddRemove
    {
        public MouseMoveChangeImageTabBase()
        {
        }

        public MouseMoveChangeImageTabBase(WeakAction<TreeViewTabProviderWithAddRemove> addTabAction, WeakAction<TreeViewTabProviderWithAddRemove> removeTabAction,
            WeakFunc<bool> canAddTab, WeakFunc<bool> canRemoveTab)
            : base(addTabAction, removeTabAction, canAddTab, canRemoveTab)
        {
        }

        /// <summary>
        /// The pack URI folder of the images, ending with a separator.
        /// </summary>
        public string BaseImagePath { get; set; }

        public string BaseImageName { get; set; }

        /// <summary>
        /// Shows the default illustration built from BaseImagePath and BaseImageName.
        /// </summary>
        public void SetDefaultImages()
        {
            TabInnerImage = BaseImagePath + BaseImageName + "_2D.png";
        }
    }
}
