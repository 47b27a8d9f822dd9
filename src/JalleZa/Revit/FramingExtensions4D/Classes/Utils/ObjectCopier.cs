using System.IO;
using System.Xml.Serialization;

namespace JalleZa.Revit.FramingExtensions4D.Classes.Utils
{
    /// <summary>
    /// Deep copies of XML-serializable objects.
    /// </summary>
    public static class ObjectCopier
    {
        /// <summary>
        /// Copies the object through XmlSerializer; a null source or a failed copy gives null.
        /// </summary>
        public static T CloneXML<T>(T source)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (MemoryStream stream = new MemoryStream())
                {
                    serializer.Serialize(stream, source);
                    stream.Position = 0;
                    return (T)serializer.Deserialize(stream);
                }
            }
            catch
            {
                return default;
            }
        }
    }
}
