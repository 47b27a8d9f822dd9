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
        /// Reads an object of the type from the file. With catchExceptions a file that cannot be
        /// read gives null instead of the exception; with useCanDeserializeToCheck a file whose root
        /// does not fit the type gives null.
        /// </summary>
        public static object DeserializeXml(Type type, string fullPath, bool catchExceptions, bool useCanDeserializeToCheck)
        {
            try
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
            catch (Exception) when (catchExceptions)
            {
                return null;
            }
        }
    }
}
