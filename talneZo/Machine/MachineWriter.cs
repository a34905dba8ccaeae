/*
 * Writes a snapshot of a virtual machine API to an XML file, holding the API version and, for each
 * machine, its identity, its state and status as both integer and text, the file being processed,
 * its times and each tool's stock number, replace time and work time. SetDirectory fixes a
 * time-stamped folder suffix shared by every later WriteAPI call, so the snapshots of one run land
 * in one folder per interface. WriteAPI builds the document, creates the folders and saves under a
 * file name stamped with the current time. Any failure is shown in an error box instead of being
 * thrown.
 */
using System;
using System.Xml;
using System.IO;

using landaRex;
using Sylenix.Dental;

namespace talneZo.Machine
{
    #region MachineWriter
    public class MachineWriter
    {
        /// <summary>
        /// TimeSpan-Textformat
        /// </summary>
        public const string TimeSpanFormat = "hh\\:mm\\:ss\\:fff";
        /// <summary>
        /// Folder suffix set by SetDirectory; while it is empty, WriteAPI's folder is simply path +
        /// "_" + InterfaceName.
        /// </summary>
        private static string mDirName = string.Empty;


        public static void SetDirectory()
        {
            mDirName = string.Format("\\machInfo_{0}", DateTime.Now.ToString("HH:mm:ss:fff")
                .Replace(":", "."));
        }


        /// <summary>
        /// Speichert den aktuellen Zustand aller Maschinen im Path-Ordner ab
        /// </summary>
        public static void WriteAPI(VirtualAPI api, string path)
        {
            try
            {
                // A null API writes nothing and creates no folder.
                if (api == null)
                    return;

                XmlDocument doc = new XmlDocument();
                //XML Dokumentheader
                XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                doc.AppendChild(dec);

                //VirtualAPI Tag Part
                XmlNode apiNode = doc.CreateElement("VirtualAPI");
                XmlAttribute attribute = doc.CreateAttribute("APIVersion");
                attribute.Value = api.APIVersion;
                apiNode.Attributes.Append(attribute);
                doc.AppendChild(apiNode);


                //Machine Items
                XmlNode Machines = doc.CreateElement("Machines");
                // Machines and their tools are written in collection order; a machine with no
                // tools still gets an empty Tools element.
                foreach (Machine machine in api.MachineCollection)
                {
                    XmlNode machineNode = doc.CreateElement("Machine");
                    attribute = doc.CreateAttribute("Name");
                    attribute.Value = machine.Name;
                    machineNode.Attributes.Append(attribute);

                    attribute = doc.CreateAttribute("Serial");
                    attribute.Value = machine.Serial;
                    machineNode.Attributes.Append(attribute);

                    attribute = doc.CreateAttribute("Firmware");
                    attribute.Value = machine.Firmware;
                    machineNode.Attributes.Append(attribute);

                    attribute = doc.CreateAttribute("State");
                    // State and Status are written as integer values, with readable text in
                    // StateText and StatusText.
                    attribute.Value = ((int)machine.State).ToString();
                    machineNode.Attributes.Append(attribute);

                    attribute = doc.CreateAttribute("Status");
                    attribute.Value = ((int)machine.Status).ToString();
                    machineNode.Attributes.Append(attribute);

                    attribute = doc.CreateAttribute("StateText");
                    attribute.Value = machine.StateStr;
                    machineNode.Attributes.Append(attribute);

                    attribute = doc.CreateAttribute("StatusText");
                    attribute.Value = machine.StatusStr;
                    machineNode.Attributes.Append(attribute);

                    attribute = doc.CreateAttribute("CurrentFileProcessed");
                    attribute.Value = machine.CurrentFileProcessed;
                    machineNode.Attributes.Append(attribute);

                    attribute = doc.CreateAttribute("TimePassed");
                    // Times use hh:mm:ss:fff, so 1 min 2.5 s gives 00:01:02:500.
                    attribute.Value = machine.TimePassed.ToString(TimeSpanFormat);
                    machineNode.Attributes.Append(attribute);

                    attribute = doc.CreateAttribute("TimeRemain");
                    attribute.Value = machine.TimeRemain.ToString(TimeSpanFormat);
                    machineNode.Attributes.Append(attribute);


                    //Tools
                    XmlNode Tools = doc.CreateElement("Tools");
                    foreach (Tool tool in machine.ToolCollection)
                    {
                        XmlNode toolNode = doc.CreateElement("Tool");

                        attribute = doc.CreateAttribute("Name");
                        attribute.Value = tool.Name;
                        toolNode.Attributes.Append(attribute);

                        attribute = doc.CreateAttribute("StockNumber");
                        attribute.Value = tool.StockNumber.ToString();
                        toolNode.Attributes.Append(attribute);

                        attribute = doc.CreateAttribute("ReplaceTime");
                        attribute.Value = tool.ReplaceTime.ToString();
                        toolNode.Attributes.Append(attribute);

                        attribute = doc.CreateAttribute("WorkTime");
                        attribute.Value = tool.WorkTime.ToString();
                        toolNode.Attributes.Append(attribute);

                        Tools.AppendChild(toolNode);
                    }
                    machineNode.AppendChild(Tools);

                    Machines.AppendChild(machineNode);
                }
                apiNode.AppendChild(Machines);


                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path = path + mDirName + "_" + api.InterfaceName;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // Each save takes its file name from the current time with colons replaced, so
                // repeated calls add new files unless two fall in the same millisecond.
                string filepath = Path.Combine(path, string.Format("machInfo_{0}.xml",
                    DateTime.Now.ToString("HH:mm:ss:fff").Replace(":", ".")));

                doc.Save(filepath);
            }
            catch (Exception ex)
            {
                // Errors are shown with the exception message and are not passed on to the caller.
                InfoBox.InformationBox.Show(ex.Message, "Error", InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
            }
        }
    }
    #endregion MachineWriter
}
