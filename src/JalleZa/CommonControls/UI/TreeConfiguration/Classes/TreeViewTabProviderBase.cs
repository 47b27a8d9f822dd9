using JalleZa.CommonControls.UI.TreeConfiguration.Classes.Interfaces;

namespace JalleZa.CommonControls.UI.TreeConfiguration.Classes
{
    /// <summary>
    /// A tab of the configuration tree window: its identifier (the window's templates are keyed by
    /// it), captions, the settings object it edits and whether it is shown.
    /// </summary>
    public class TreeViewTabProviderBase : BindableBase, ITreeViewTabProvider
    {
        private bool _isVisible = true;

        public string TAG { get; set; }

        public string DisplayName { get; set; }

        public string GroupBoxDisplayName { get; set; }

        public object Data { get; set; }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }
    }
}
