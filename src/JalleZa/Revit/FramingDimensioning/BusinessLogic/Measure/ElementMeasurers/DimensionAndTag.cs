/*
 * Pairs a Revit dimension with an independent tag so both can be carried together as one value.
 */
using Autodesk.Revit.DB;

namespace JalleZa.Revit.FramingDimensioning.BusinessLogic.Measure.ElementMeasurers
{
    public class DimensionAndTag
    {
        public Dimension Dimension { get; set; }

        public IndependentTag Tag { get; set; }

        /// <summary>
        /// Stores both references exactly as given, with no null checks.
        /// </summary>
        public DimensionAndTag(Dimension dimension, IndependentTag tag)
        {
            Dimension = dimension;
            Tag = tag;
        }
    }
}
