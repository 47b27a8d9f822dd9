/*
 * Accepts every opening curve as valid for a frame, without inspecting it.
 */
using Autodesk.Revit.DB;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Framing.Update;

public class EmptyValidator : IOpeningCurveValidator
{
    public bool IsCurveValidForFrame(Curve c) {
        return true;
    }
}
