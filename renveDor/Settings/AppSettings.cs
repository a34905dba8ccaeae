using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using landaRex.Data;
using InfoBox;
using landaRex;
using Sylenix.Utils;

namespace renveDor.Settings
{
    /// <summary>
    /// This class serializes and deserializes the application's preferences.
    /// </summary>
    public sealed class AppSettings
    {

        /// <summary>
        /// Used internally to define the mode the AppSettings uses to buffer property changes for transactions.
        /// </summary>
        public enum TransactionMode
        {
            /// <summary>
            /// AppSettings is in this mode if no transaction is pending. Property changes are directly
            /// saved to and read from the settings file.
            /// </summary>
            TransactionCompleted,

            /// <summary>
            /// AppSettings is in this mode if a transaction is pending. Property changes are only
            /// stored in memory and are not synchronized with the settings file until the transaction
            /// is either completed due to a commit or discarded due to a rollback.
            /// </summary>
            TransactionRunning
        }

        /// <summary>
        /// The AppSettings instance.
        /// </summary>
        private static AppSettings mInstance;

        /// <summary>
        /// The current properties.
        /// </summary>
        private static Properties mProperties;

        /// <summary>
        /// The buffered properties that are used during transactions.
        /// </summary>
        private static Properties mPropertiesBackup;

        /// <summary>
        /// Defines the read/write behavior of the AppSettings instance.
        /// </summary>
        private static TransactionMode mTransactionMode;

        /// <summary>
        /// The class name of the application. It is used to determine the name of the
        /// settings file.
        /// </summary>
        private static string mClassName;

        /// <summary>
        /// The application name. It is used to determine the name of the settings file.
        /// </summary>
        private static string mAppName;

        /// <summary>
        /// This event is fired if the value of a property is changed.
        /// </summary>
        public event Properties.PropertyChangedHandler PropertyChangedEvent;

        /// <summary>
        /// Constructor.
        /// </summary>
        private AppSettings()
        {
            // Read runs with whatever mClassName and mAppName hold at this moment, so Initialize
            // must assign them before the first access to Instance, or the settings path is built
            // from null names.
            mTransactionMode = TransactionMode.TransactionCompleted;
            Read();
            // Subscribing after Read matters because Read replaces mProperties with a new object;
            // a handler attached earlier would sit on a discarded instance.
            mProperties.PropertyChangedEvent += PropertyChanged;
        }

        /// <summary>
        /// Implements lazy initialization for AppSettings.
        /// </summary>
        /// <value>The AppSettings singleton instance.</value>
        public static AppSettings Instance
        {
            get
            {
                if (mInstance == null)
                {
                    // No lock guards this check, so two threads reaching it together could each
                    // build an instance and each run Read.
                    mInstance = new AppSettings();
                }

                return mInstance;
            }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        public void Destroy()
        {
            if (mProperties != null)
            {
                // Only unhooks the forwarding handler; the instance, the properties and the file
                // are left as they are.
                mProperties.PropertyChangedEvent -= PropertyChanged;
            }
        }

        /// <summary>
        /// Returns the current value of the field passed as argument.
        /// </summary>
        /// <param name="field">The argument.</param>
        /// <returns></returns>
        public String Get(string field)
        {
            if (mProperties == null)
            {
                // Returns null rather than throwing when no properties were loaded, so callers
                // must handle a null value.
                return null;
            }

            return mProperties.Get(field);
        }

        /// <summary>
        /// Sets the value of the field passed as argument.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="value">The value.</param>
        public void Set(string field, string value)
        {
            if (mProperties == null)
            {
                return;
            }

            mProperties.Set(field, value);
        }

        /// <summary>
        /// Is fired if a property changes.
        /// </summary>
        /// <param name="field">The name of the property that has changed.</param>
        /// <param name="value">The new value of the property.</param>
        private void PropertyChanged(string field, string value)
        {
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent(field, value);
            }
        }

        /// <summary>
        /// Initializes the AppSettings instance with the corresponding application and class.
        /// </summary>
        /// <param name="className">The class name of the calling application.</param>
        /// <param name="appName">The name of the calling application.</param>
        public static void Initialize(string className, string appName)
        {
            mClassName = className;
            mAppName = appName;

            // Touching Instance forces construction and the file read now; when Instance already
            // exists, the new names are stored but the file is not read again.
            AppSettings current = Instance;
        }

        /// <summary>
        /// Reads the contents of the settings file and initializes the properties to the values found
        /// in the settings file.
        /// </summary>
        private void Read()
        {
            mProperties = new Properties();

            string path = string.Empty;
            try
            {
                // Read settings.xml
                path = Path.Combine(Globals.GetInstance().GetAppUserDataPath(mAppName), "settings.xml");
                
                // Write settings.xml file in new location
                if (!File.Exists(path))
                {
                    // If it is not already saved, store the settings.xml in the new App folder location AND preserve the Sylenix folder location for other App reading this file
                    string oldPath = path;
                    // When the file is missing under the application folder, the same file name is
                    // looked up under the older SyleNix folder and copied forward, and the old
                    // file is kept in place.
                    path = Path.Combine(Globals.GetInstance().GetAppUserDataPath(@"SyleNix\", mAppName), "settings.xml");

                    // Write the settings.xml in the corresponding location. For now keeping in both paths
                    if (File.Exists(path))
                    {
                        string directory = Path.GetDirectoryName(oldPath);
                        // Create Directory if it doesn't exist
                        if (!Directory.Exists(directory))
                        {
                            Directory.CreateDirectory(directory);
                        }

                        // Copy the file
                        File.Copy(path, oldPath);
                    }
                }
            }
            catch (Exception ex)
            {
                // If building a path throws, path may still be empty, and the code below then
                // takes the branch that writes a default file.
                CustomMessageBox.ShowMessageBox(ex.Message, "zalviNor", InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            // Initialize the xml document
            XmlDocument doc = new XmlDocument();

            // If the settings file does not exist, write one with default values.
            if (File.Exists(path))
            {
                // Load the settings.xml
                try
                {
                    // A file that fails to parse is ignored, leaving the document empty; the
                    // search below then finds no node and returns with no properties.
                    doc.Load(path);
                }
                catch
                {
                }

                if (doc != null)
                {
                    XmlNode node = doc.FirstChild;
                    // Skips top-level nodes with no children, such as the XML declaration, to
                    // reach the root element that holds the settings.
                    while (node != null && !node.HasChildNodes)
                    {
                        node = node.NextSibling;
                    }

                    if (node == null || !node.HasChildNodes || node.ChildNodes == null)
                    {
                        // An existing file with an empty root yields an empty property set and is
                        // not rewritten with defaults.
                        return;
                    }

                    // Recursive function to read in all values that are children of the current xml node.
                    try
                    {
                        ReadFields(node, mProperties);
                    }
                    catch (Exception ex)
                    {
                        CustomMessageBox.ShowMessageBox(ex.Message, "zalviNor", InformationBoxButtons.OK, InformationBoxIcon.Error);
                    }
                }
            }
            else
            {
                // On a first run this writes the still-empty property set, which produces a file
                // holding only the root element.
                Save();
            }
        }

        /// <summary>
        /// Recursive function to initialize the properties with the corresponding elements 
        /// in the settings file.
        /// </summary>
        /// <param name="xmlNode">The settings file as passed by the recursive calls.</param>
        /// <param name="resource">The property container.</param>
        private static void ReadFields(XmlNode xmlNode, Dictionary<String, String> resource)
        {
            if (xmlNode != null && xmlNode.ChildNodes != null && xmlNode.HasChildNodes)
            {
                foreach (XmlNode node in xmlNode.ChildNodes)
                {
                    if (node != null && node.NodeType == XmlNodeType.Element && node.NodeType != XmlNodeType.Comment)
                    {
                        string name = XMLUtil.GetName(node);
                        // The first occurrence of a name wins; later duplicates and unnamed
                        // elements are ignored.
                        if (!string.IsNullOrEmpty(name) && !resource.ContainsKey(name))
                        {
                            string value = XMLUtil.GetValue(node);
                            // Elements whose value comes back null are skipped, so they never
                            // become keys.
                            if (value != null)
                            {
                                resource.Add(name, value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the properties back to the settings file.
        /// </summary>
        public void Save()
        {
            string path = string.Empty;
            try
            {
                path = Path.Combine(Globals.GetInstance().GetAppUserDataPath(mAppName), "settings.xml");
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message, "zalviNor", InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
                // The root element name is the class name plus Settings, for example a class name
                // of License gives a LicenseSettings element.
                XmlNode root = doc.CreateElement(mClassName + "Settings");
                doc.AppendChild(root);

                if (mProperties != null)
                {
                    // Add all fields to be saved to the document
                    foreach (string name in mProperties.Keys)
                    {
                        if (!String.IsNullOrEmpty(name))
                        {
                            XmlNode node = doc.CreateElement(name);
                            // Each value is read back through Get, which goes to the same
                            // mProperties.
                            node.InnerText = Get(name);
                            root.AppendChild(node);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LocString msg = new LocString("Msg_EBuildFile", "Error building file [File]");
                msg.InsertParameter("File", path);
                CustomMessageBox.ShowMessageBox(msg.GetString() + "\n" + e.Message, new LocString("Msg_Title_Error", "Error").GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            try
            {
                // Write to the file
                doc.Save(path);
            }
            catch (Exception e)
            {
                LocString msg = new LocString("Msg_EWriteFile", "Error writing file [File]");
                msg.InsertParameter("File", path);
                CustomMessageBox.ShowMessageBox(msg.GetString() + "\n" + e.Message, new LocString("Msg_Title_Error", "Error").GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }

        /// <summary>
        /// Requests all subsequent property changes to be buffered until the transaction is either
        /// completed or discarded. In this mode the properties will not be synchronized with the
        /// settings file and the PropertyChanged event flags the current instance as dirty..
        /// </summary>
        public void StartTransaction()
        {
            // Transactions do not nest; a second start is ignored and keeps the snapshot from the
            // first one.
            if (mTransactionMode == TransactionMode.TransactionRunning)
            {
                return;
            }

            mTransactionMode = TransactionMode.TransactionRunning;

            if (mProperties == null)
            {
                mProperties = new Properties();
            }

            if (mPropertiesBackup != null)
            {
                mPropertiesBackup.Clear();
            }

            // The snapshot is taken as the transaction starts, and a rollback restores exactly
            // this state.
            mPropertiesBackup = new Properties(mProperties);
        }

        /// <summary>
        /// Rolls back the current transaction. AppSettings is reverted to its original state and
        /// all changes made since the last commit are lost.
        /// </summary>
        public void RollbackTransaction()
        {
            // A rollback with no transaction running does nothing, so changes already saved stay
            // saved.
            if (mTransactionMode == TransactionMode.TransactionCompleted)
            {
                return;
            }

            mTransactionMode = TransactionMode.TransactionCompleted;
            if (mPropertiesBackup == null)
            {
                mPropertiesBackup = new Properties();
            }

            if (mProperties == null)
            {
                mProperties = new Properties();
            }

            // When no snapshot exists, an empty backup is used, so the properties are overwritten
            // from an empty set.
            mProperties.OverwriteProps(mPropertiesBackup);
        }

        /// <summary>
        /// Completes the current transaction. All pending properties are synchronized with the
        /// settings file.
        /// </summary>
        public void CommitTransaction()
        {
            if (mTransactionMode == TransactionMode.TransactionCompleted)
            {
                return;
            }

            // Commit throws away the snapshot and writes the current properties to the file in one
            // save.
            mTransactionMode = TransactionMode.TransactionCompleted;
            if (mPropertiesBackup != null)
            {
                mPropertiesBackup.Clear();
            }

            Save();
        }
    }
}
