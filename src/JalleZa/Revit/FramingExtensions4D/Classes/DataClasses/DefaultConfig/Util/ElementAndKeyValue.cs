/*
 * Pairs a Revit Element with a KeyValue in one holder, so both travel together; both fields stay
 * public and writable after construction.
 */
using JalleZa.Revit.Extentions;
using Autodesk.Revit.DB;
using JalleZa.ElementExtentions.StorageClasses;


namespace JalleZa.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util
{
    public class ElementAndKeyValue
    {
        public Element Element;
        public KeyValue KeyValue;

        /// <summary>
        /// Stores both arguments as given, with no null check, so either field may be null.
        /// </summary>
        public ElementAndKeyValue
        (
        Element element,
        KeyValue keyValue)
        {
            Element = element;
            KeyValue = keyValue;
        }
    }
}
