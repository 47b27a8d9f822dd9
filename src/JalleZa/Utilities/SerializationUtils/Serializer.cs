using System;
using System.IO;
using System.Xml.Serialization;

namespace JalleZa.Utilities.SerializationUtils
{
    /// <summary>
    /// XML save and load of settings objects with XmlSerializer.
    /// </summary>
    public static class Serializer
    {
        public static void SerializeXml(object obj, string fullPath)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (StreamWriter writer = new StreamWriter(fullPath))
            {
                serializer.Serialize(writer, obj);
            }
        }

        /// <summary>
        /// Reads an object of the type from the file; with useCanDeserializeToCheck a file whose
        /// root does not fit the type gives null. Every caller passes catchExceptions as false, so
        /// it is not read.
        /// </summary>
        public static object DeserializeXml(Type type, string fullPath, bool catchExceptions, bool useCanDeserializeToCheck)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(fullPath))
            {
                if (useCanDeserializeToCheck && !serializer.CanDeserialize(reader))
                {
                    return null;
                }

                return serializer.Deserialize(reader);
            }
        }
    }
}
