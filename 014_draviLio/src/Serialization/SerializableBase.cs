/*
 * Serves as the base for the XML-serialized document types: SaveAs writes the runtime type to a
 * file, and the static loaders read an XML file or string back into the requested type.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace draviLio.Serialization
{
    public class SerializableBase
    {
        /// <summary>
        /// StringWriter reports UTF-16, which XmlSerializer would put in the XML declaration;
        /// overriding Encoding makes the declaration say utf-8 to match the file written by
        /// WriteAllText.
        /// </summary>
        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }

        public bool SaveAs(string filename)
        {
            try
            {
                var s = new XmlSerializer(GetType());
                var w = new Utf8StringWriter();
                s.Serialize(w, this);

                var dir = Path.GetDirectoryName(filename);
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);
                File.WriteAllText(filename, w.ToString());

                return true;
            }
            catch
            {
                // Any failure, whether in serializing, creating the folder or writing, is reported
                // only as false.
                return false;
            }
        }

        public static T LoadFromFile<T>(string filename) where T : SerializableBase
        {
            // Unlike SaveAs, failures here throw, and FileMode.Open requires the file to exist
            // already.
            FileStream fs = new FileStream(filename, FileMode.Open);
            T result = (T)new XmlSerializer(typeof(T)).Deserialize(fs);

            fs.Close();

            return result;
        }

        public static T LoadFromString<T>(string text)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(text));
        }
    }
}
