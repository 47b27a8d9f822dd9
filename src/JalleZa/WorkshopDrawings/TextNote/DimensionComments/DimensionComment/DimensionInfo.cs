namespace JalleZa.WorkshopDrawings.TextNote.DimensionComments.DimensionComment;

/// <summary>
/// A placed dimension that a text note may comment on.
/// </summary>
public class DimensionInfo
{
}

/// <summary>
/// The kind of dimensioning the dimensions come from.
/// </summary>
public enum DimensioningType
{
}
