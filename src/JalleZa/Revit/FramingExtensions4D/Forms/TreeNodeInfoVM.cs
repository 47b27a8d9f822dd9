namespace JalleZa.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// What the settings tree shows for one node: caption, icon pack URI, tag, preview picture key
    /// and whether the node is shown (by default it is).
    /// </summary>
    public class TreeNodeInfoVM
    {
        public TreeNodeInfoVM(string displayName, string resourceImage, string tag, string previewResourceImage)
        {
            DisplayName = displayName;
            ResourceImage = resourceImage;
            TAG = tag;
            PreviewResourceImage = previewResourceImage;
        }

        public string DisplayName { get; set; }

        public string ResourceImage { get; set; }

        public string TAG { get; set; }

        public string PreviewResourceImage { get; set; }

        public bool IsVisible { get; set; } = true;
    }
}
