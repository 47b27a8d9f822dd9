/*
 * Declares one void operation that takes a Revit detail curve and a line style name.
 */
using Autodesk.Revit.DB;

namespace JalleZa.Revit.SmartAssemblies.TMP.DimensionSystem.DimensionComments;

public interface IDetailLineStyleSetter
{
    void SetDetailLineStyleIfNeeded(DetailCurve line, string lineStyleName);
}
