namespace JalleZa.WorkshopDrawings.TextNote.Persistance;

/// <summary>
/// A placed text note with what it was made from.
/// </summary>
public class TextNoteExtendedInfo
{
}
