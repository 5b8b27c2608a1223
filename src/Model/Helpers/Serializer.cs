using System;
using System.IO;
using System.Xml.Serialization;

namespace OceanView.Model.Helpers
{
    /// <summary>
    /// Reads and writes the program's settings files as XML.
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// Overwrites the file. The declared type is written, so a null object becomes a nil
        /// element.
        /// </summary>
        public static void Serialize<T>(T obj, string path)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var writer = new StreamWriter(path))
            {
                serializer.Serialize(writer, obj);
            }
        }

        /// <summary>
        /// Returns null for a missing or unreadable file.
        /// </summary>
        public static T Deserialize<T>(string path)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                using (var reader = new StreamReader(path))
                {
                    return (T)serializer.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        public static bool CanDeserializeInto<T>(string path)
        {
            return Deserialize<T>(path) != null;
        }
    }
}
