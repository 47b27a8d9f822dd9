using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace JalleZa.Revit.FramingDimensioning.BusinessLogic.Measure
{
    /// <summary>
    /// Places the dimensions of one item.
    /// </summary>
    public interface IElementMeasurer<T>
    {
        IEnumerable<Dimension> Measure(T item);
    }
}
