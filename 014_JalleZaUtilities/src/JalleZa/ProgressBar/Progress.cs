namespace JalleZa.ProgressBar
{
    /// <summary>
    /// State of the suite's progress display.
    /// </summary>
    public static class Progress
    {
        public static bool CancelButtonVisible { get; private set; } = true;

        public static void HideCancelButton() => CancelButtonVisible = false;
    }
}
