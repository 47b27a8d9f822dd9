using Autodesk.Revit.DB;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Writing the framing tools' parameters on elements.
    /// </summary>
    public static class FramingParameterUtils
    {
        /// <summary>
        /// Sets the element's text parameter of that name; an element without it is left as it is.
        /// </summary>
        public static void SetParameterValue(Element element, string parameterName, string value)
        {
            element.LookupParameter(parameterName)?.Set(value);
        }
    }
}
