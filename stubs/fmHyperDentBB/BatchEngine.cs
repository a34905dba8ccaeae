// Stand-in for fmHyperDentBB.exe, the batch engine of the main program that the production
// center starts and drives over named pipes. The engine itself is another program and is not
// in the tree; this one serves the instance side of the calculation protocol (fmHyperDent.API):
// it answers on the pipe "hyperDENT<process id>_srv", sends its text messages to the pipes that
// asked for them (AddToBroadcast), opens the named project file, selects its models, reports the
// part messages the project holds, saves, and exits on close. Calculating is the milling kernel's
// work: it answers with the kernel's failure and its error text.
//
// A project file is a compound document; its stream "Project" holds the project as the main
// program saves it: <Project><Blank/><NestedPart><Value Name="Id" Text="guid"/><Part/>
//   <Message Severity="0|1|2">text</Message></NestedPart></Project>; each nested part is a model.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using fmHyperDent.API;
using OpenMcdf;
using Sylenix.Utils;
using zennoVik.PipeServer;

// The engine version that the production center compares with the version a batch names.
[assembly: AssemblyFileVersion("1.0.0.0")]

namespace fmHyperDentBB
{
    public sealed class BatchEngine
    {
        public const string KernelFailure = "The calculation failed: the milling kernel is not available.";

        private readonly string mInstanceId = Guid.NewGuid().ToString();
        private readonly PipeManager mPipe;
        private readonly List<string> mBroadcast = new List<string>();
        private readonly ManualResetEvent mClosed = new ManualResetEvent(false);
        private string mProjectPath;
        private XElement mProject;

        public static int Main(string[] args)
        {
            BatchEngine engine = new BatchEngine();
            engine.mClosed.WaitOne();
            // Gives the answer to "close" time to reach the caller.
            Thread.Sleep(500);
            engine.mPipe.Stop();
            return 0;
        }

        private BatchEngine()
        {
            mPipe = new PipeManager("hyperDENT" + Process.GetCurrentProcess().Id + "_srv");
            mPipe.HandleServerXMLRequest += HandleRequest;
            mPipe.Initialize();
        }

        private string HandleRequest(XmlNode request)
        {
            switch (request.Name.ToLowerInvariant())
            {
                case "addtobroadcast":
                    lock (mBroadcast)
                        mBroadcast.Add(request.InnerText);
                    return "<ok/>";
                case "getinstanceid":
                    return "<id>" + mInstanceId + "</id>";
                case "opencalculationproject":
                    return Result(Open(request["file"]?.InnerText), null);
                case "selectmodels":
                    return Result(SelectModels(), null);
                case "getpartmessages":
                    return PartMessages(request["part"]?.InnerText);
                case "calculate":
                    return Calculate();
                case "saveproject":
                    return Result(Save(), null);
                case "close":
                    mClosed.Set();
                    return Result(true, null);
                default:
                    return "<unknown/>";
            }
        }

        private bool Open(string path)
        {
            byte[] bytes = string.IsNullOrEmpty(path) ? null : CompoundDocUtils.ExtractStream(path, CompoundDocUtils.ProjectStream);
            if (bytes == null)
            {
                SendText("Cannot open project \"" + path + "\".", MsgSeverity.Error);
                return false;
            }
            try
            {
                mProject = XElement.Parse(Encoding.UTF8.GetString(bytes));
            }
            catch (Exception e)
            {
                SendText("Cannot read project \"" + path + "\": " + e.Message, MsgSeverity.Error);
                return false;
            }
            mProjectPath = path;
            SendText("Project \"" + Path.GetFileName(path) + "\" opened.", MsgSeverity.Info);
            return true;
        }

        private IEnumerable<XElement> Parts => mProject?.Elements("NestedPart") ?? Enumerable.Empty<XElement>();

        /// <summary>
        /// Selects every model of the project; fails without a project or without models.
        /// </summary>
        private bool SelectModels()
        {
            List<XElement> parts = Parts.ToList();
            parts.ForEach(p => p.SetAttributeValue("Selected", "1"));
            return parts.Count > 0;
        }

        private string PartMessages(string partId)
        {
            StringBuilder answer = new StringBuilder("<partmessages>");
            XElement part = Parts.FirstOrDefault(p => string.Equals((string)p.Elements("Value").FirstOrDefault(v => (string)v.Attribute("Name") == "Id")?.Attribute("Text"), partId, StringComparison.OrdinalIgnoreCase));
            if (part != null)
            {
                foreach (XElement message in part.Elements("Message"))
                {
                    MsgSeverity severity;
                    Enum.TryParse((string)message.Attribute("Severity"), true, out severity);
                    answer.Append(new TextMessage { Text = message.Value, Severity = severity }.ToMessageString());
                }
            }
            return answer.Append("</partmessages>").ToString();
        }

        private string Calculate()
        {
            if (!Parts.Any(p => (string)p.Attribute("Selected") == "1"))
                return Result(false, "No models selected.");
            SendText("Calculation started...", MsgSeverity.Info);
            SendText(KernelFailure, MsgSeverity.Error);
            return Result(false, KernelFailure);
        }

        private bool Save()
        {
            if (mProject == null)
                return false;
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(mProject.ToString());
                using (RootStorage root = RootStorage.Open(mProjectPath, FileMode.Open))
                using (CfbStream stream = root.OpenStream(CompoundDocUtils.ProjectStream))
                {
                    stream.SetLength(0);
                    stream.Write(bytes, 0, bytes.Length);
                }
                return true;
            }
            catch (Exception e)
            {
                SendText("Cannot save project: " + e.Message, MsgSeverity.Error);
                return false;
            }
        }

        private static string Result(bool success, string error)
        {
            XElement result = new XElement("result", new XElement("success", success ? "1" : "0"));
            if (error != null)
                result.Add(new XElement("error", error));
            return result.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Sends a user message to every pipe on the broadcast list; a pipe that does not answer
        /// is skipped.
        /// </summary>
        private void SendText(string text, MsgSeverity severity)
        {
            XmlElement message = (XmlElement)new TextMessage { Text = text, Severity = severity }.ToXML();
            message.SetAttribute("sender", mInstanceId);
            string[] pipes;
            lock (mBroadcast)
                pipes = mBroadcast.ToArray();
            foreach (string pipe in pipes)
            {
                try
                {
                    mPipe.SendMessage(pipe, message.OuterXml);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
