/*
 * Base for classes that are saved to and loaded from XML with XmlSerializer, using the object's
 * runtime type when saving.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace draviLio.Serialization
{
    public class SerializableBase
    {
        /// <summary>
        /// StringWriter reports UTF-16 by default, so overriding Encoding makes the XML declaration
        /// say UTF-8, matching the encoding File.WriteAllText writes.
        /// </summary>
        private class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;

        }
        /// <summary>
        /// Creates the target folder if needed and returns false instead of throwing when
        /// serializing or writing fails.
        /// </summary>
        public bool SaveAs(string filename)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(GetType());
                var stringWriter = new Utf8StringWriter();
                serializer.Serialize(stringWriter, this);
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

        public static T LoadFromFile<T>(string filename) where T : SerializableBase
        {
            FileStream txtReader = new FileStream(filename, FileMode.Open);

            var result = (T) new XmlSerializer(typeof(T)).Deserialize(txtReader);

            txtReader.Close();

            return result;
        }

        /// <summary>
        /// Unlike LoadFromFile, T need not derive from SerializableBase.
        /// </summary>
        public static T LoadFromString<T>(string text)
        {
            var txtReader = new StringReader(text);
            return (T) new XmlSerializer(typeof(T)).Deserialize(txtReader);
        }
    }
}
