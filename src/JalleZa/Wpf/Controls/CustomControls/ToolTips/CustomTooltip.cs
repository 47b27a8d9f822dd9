namespace JalleZa.Wpf.Controls.CustomControls.ToolTips
{
    /// <summary>
    /// The tooltip of a menu entry: a title and a text.
    /// </summary>
    public class CustomTooltip
    {
        public CustomTooltip(string title, string text)
        {
            Title = title;
            Text = text;
        }

        public string Title { get; }

        public string Text { get; }
    }
}
