using Autodesk.Revit.DB;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Mark
{
    /// <summary>
    /// The mark parameters a framing tool writes on the members it makes.
    /// </summary>
    public class MarkParameters
    {
        public string Mark { get; set; }

        public string FmWoodGrade { get; set; }

        /// <summary>
        /// Writes "Mark", and "FM Wood Grade" when applyFmWoodGrade is set.
        /// </summary>
        public void Apply(Element element, bool applyFmWoodGrade = false)
        {
            FramingParameterUtils.SetParameterValue(element, "Mark", Mark);
            if (applyFmWoodGrade)
            {
                FramingParameterUtils.SetParameterValue(element, "FM Wood Grade", FmWoodGrade);
            }
        }
    }
}
