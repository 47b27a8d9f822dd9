/*
 * Classifies truss members as top chord, bottom chord, vertical web or diagonal web, each tagged
 * with a Localized key and display text.
 */
using JalleZa.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm;

namespace JalleZa.Revit.FramingExtensions4D.TrussRT.TrussMemberMark
{
    public enum TrussMemberType
    {
        /// <summary>
        /// Invalid is zero, so it is the value of any unassigned field of this enum type.
        /// </summary>
        [Localized("labelInvalid","Invalid")] Invalid = 0,

        [Localized("labelTopChord","Top Chord")] TopChord = 1,

        [Localized("labelBottomChord","Bottom Chord")] BottomChord = 2,

        [Localized("labelVerticalWeb", "Vertical Web")] VerticalWeb = 3,

        [Localized("labelDiagonalWeb","Diagonal Web")] DiagonalWeb = 4
    }

 
}
