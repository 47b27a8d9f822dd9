/*
 * Declares one operation that builds a list of extended text note infos from a list of dimension
 * infos, a dimensioning type and a priority item type.
 */
using JalleZa.Revit.FramingExtensions4D.Forms.SmartAssemblies.Priority;
using JalleZa.WorkshopDrawings.TextNote.DimensionComments.DimensionComment;
using JalleZa.WorkshopDrawings.TextNote.Persistance;

namespace JalleZa.Revit.SmartAssemblies.TMP.DimensionSystem.DimensionComments;

public interface ITextNotePlacer
{
    List<TextNoteExtendedInfo> CreateTextNotes
		(List<DimensionInfo> all, DimensioningType dimType, DimensionableItemType priorityType);
}
