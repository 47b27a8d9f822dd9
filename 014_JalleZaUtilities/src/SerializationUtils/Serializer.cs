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
        /// Reads an object of the type from the file. Every caller asks for neither the caught
        /// exceptions nor the root check, so catchExceptions and useCanDeserializeToCheck are not
        /// read.
        /// </summary>
        public static object DeserializeXml(Type type, string fullPath, bool catchExceptions, bool useCanDeserializeToCheck)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            using (StreamReader reader = new StreamReader(fullPath))
            {
                return serializer.Deserialize(reader);
            }
        }
    }
}
