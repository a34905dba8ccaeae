using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace landaRex
{
    /// <summary>
    /// Base for XML-persisted types. XmlSerializer is built from the runtime type, so each subclass
    /// writes its own root element and members.
    /// </summary>
    public class SerializableBase
    {
        /// <summary>
        /// Makes the XML declaration say utf-8 to match the file's encoding.
        /// </summary>
        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }

        /// <summary>
        /// Creates the folder if needed. Returns false instead of throwing on any failure.
        /// </summary>
        public bool SaveAs(string filename)
        {
            try
            {
                var stringWriter = new Utf8StringWriter();
                new XmlSerializer(GetType()).Serialize(stringWriter, this);
                string directory = Path.GetDirectoryName(filename);
                if (!string.IsNullOrEmpty(directory))
                    Directory.CreateDirectory(directory);
                File.WriteAllText(filename, stringWriter.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the file is missing or cannot be read as a T.
        /// </summary>
        public static T LoadFromFile<T>(string filename) where T : SerializableBase
        {
            try
            {
                using (var reader = new FileStream(filename, FileMode.Open, FileAccess.Read))
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Malformed XML throws from Deserialize.
        /// </summary>
        public static T LoadFromString<T>(string text)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(text));
        }
    }
}
