namespace JalleZa.ProgressBar
{
    /// <summary>
    /// The suite's progress display. No progress display is shown here, so there is no cancel
    /// button to hide.
    /// </summary>
    public static class Progress
    {
        public static void HideCancelButton()
        {
        }
    }
}
