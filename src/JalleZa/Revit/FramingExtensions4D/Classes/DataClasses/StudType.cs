namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses
{
    /// <summary>
    /// The role of a framing member in a wall, opening or nogging.
    /// </summary>
    public enum StudType
    {
        INVALID,
        HeaderStud,
        KingStud,
        SillStud,
        TrimmerStud,
        TopTrimmerStud,
        BottomCripleStud,
        TopCrippleStud,
        BottomTrimmerStud,
        TopSupportHeaderStud,
        TopStud,
        BottomStud,
        NoggingStud,
        VerticalStud,
    }
}
