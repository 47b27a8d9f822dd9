/*
 * Adds Framing and Framing Layer values to the mark parameters written onto a Revit element.
 */
using JalleZa.Revit.FramingExtensions4D.Classes.Mark;
using JalleZa.Revit.FramingExtensions4D.Classes.Utils;
using Autodesk.Revit.DB;

namespace JalleZa.Revit.FramingExtensions4D;

public class MarkParametersWithFramingLayer : MarkParameters
{
    public string Framing { get; set; }
    /// <summary>
    /// Starts as an empty string, while Framing starts as null.
    /// </summary>
    public string FramingLayer { get; set; } = "";

    public MarkParametersWithFramingLayer()
    {
    }

    /// <summary>
    /// Declared without override, so it hides the base Apply and runs only when called through this
    /// type; the two framing values are written before the base parameters.
    /// </summary>
    public  void Apply(Element element, bool applyFmWoodGrade = false)
    {
        FramingParameterUtils.SetParameterValue(element, "Framing", Framing);
        FramingParameterUtils.SetParameterValue(element, "Framing Layer", FramingLayer);
        base.Apply(element, applyFmWoodGrade);
    }
      
}
