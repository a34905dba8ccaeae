/*
 * Connects this process to running application processes over named pipes, in both directions. API
 * owns a PipeManager server and a map of HyperDentInstance objects keyed by instance id. It routes
 * each incoming XML request to the instance named in its "sender" attribute, or to its own
 * HandleServerXMLRequest event. While API.SendMessage is sending, a gate event is reset, so
 * incoming requests queue in a mutex-guarded list and are released front first once the send ends.
 * TextMessage, ProgressMessage and StatusMessage convert to and from small XML elements;
 * HyperDentInstance raises events for them and sends XML commands over its pipe, reading the reply
 * text.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using System.Security;
using System.Threading;

using zennoVik.PipeServer;

using Sylenix.Utils;

namespace fmHyperDent.API {
	/// <summary>
	/// The numeric value is what TextMessage writes into the "level" attribute.
	/// </summary>
	public enum MsgLevel {
		InstanceName = 0,
		UserMessage = 1,
		Error = 2
	};
	
	/// <summary>
	/// Aliases share numbers: Std, Info and Normal are all 0, and MsgError equals Error (2), so
	/// only 0, 1 and 2 appear on the wire.
	/// </summary>
	public enum MsgSeverity {
		Std = 0,
		Info = Std,
		Warning = 1,
		Error = 2,
		Normal = Std,
		MsgError = Error
	};

	/// <summary>
	/// Running and Done are aliases of Progressing (0) and DoneWithSuccess (2); Undefined is
	/// written as "-1" but never produced when parsing.
	/// </summary>
	public enum ProgressStatus {
		Progressing = 0,
		DoneWithError = 1,
		DoneWithSuccess = 2,
		Undefined = -1,
		Running = Progressing,
		Done = DoneWithSuccess
	};

	public partial class API {

		/// <summary>
		/// Base of the server pipe name built in the constructor.
		/// </summary>
		string mName;

		/// <summary>
		/// Guards mBufferedRequests; a Mutex is owned per thread, so every WaitOne here is paired
		/// with ReleaseMutex on the same thread.
		/// </summary>
		Mutex mBufferedRequestsMtx;
		/// <summary>
		/// Each entry pairs an unsignaled event, set when that request may proceed, with the
		/// request it belongs to; entries are released front first.
		/// </summary>
		List<KeyValuePair<ManualResetEvent, XmlNode>> mBufferedRequests;

		public delegate string HandleServerXMLRequestDelegate(XmlNode request);
		public event HandleServerXMLRequestDelegate HandleServerXMLRequest;

		PipeManager mPipeManager;
		PipeManager PipeManager {
			get { return mPipeManager; }
		}

		Dictionary<String, HyperDentInstance> mInstanceMap;

		/// <summary>
		/// Signaled while no outgoing send is running; SendMessage resets it so incoming requests
		/// queue instead of running during the send.
		/// </summary>
		ManualResetEvent mCanHandleRequests = new ManualResetEvent(true);

		/// <summary>
		/// Parses a reply string without resolving external resources and returns the first
		/// top-level node; any parse failure, including null input, yields null, which callers then
		/// hit when reading InnerText inside their own try blocks.
		/// </summary>
		internal static XmlNode rvToXmlNode(String str) {
			XmlNode retVal = null;
			try {
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(new StringReader(str));
				retVal = doc.FirstChild;
			} catch (Exception exc) {
				var msg = exc.Message;
			}
			return retVal;
		}

		/// <summary>
		/// Returns null when the request may run at once: the gate is open within 1 ms and nothing
		/// is queued, so queued requests keep priority over new ones. Otherwise it appends and
		/// returns a new unsignaled event for the caller to wait on.
		/// </summary>
		ManualResetEvent AddToRequests(XmlNode request) {
			
			mBufferedRequestsMtx.WaitOne();

			ManualResetEvent r = null; 

			try {
				
				// check if can handle this imediately (otherwise it slows things down if no requests are blocked)
				if (mCanHandleRequests.WaitOne(1)) {
					if (mBufferedRequests.Count == 0) {
						return null;
					}
				}

				r = new ManualResetEvent(false);
	
				mBufferedRequests.Add(new KeyValuePair<ManualResetEvent,XmlNode>(r, request));
			
			} finally {
				mBufferedRequestsMtx.ReleaseMutex();
			}
			
			return r;
		}

		/// <summary>
		/// Drains the queue front first, releasing the mutex before each Set so the woken request
		/// and new arrivals are not blocked on the list; the lock is reacquired before the next
		/// Count check and released once by the finally.
		/// </summary>
		void HandleWaitingRequests() {
		
			try {
			
				mBufferedRequestsMtx.WaitOne();
				
				while (mBufferedRequests.Count > 0) {
					
					ManualResetEvent r = mBufferedRequests[0].Key;
					mBufferedRequests.RemoveAt(0);

					mBufferedRequestsMtx.ReleaseMutex();
					
					r.Set();

					mBufferedRequestsMtx.WaitOne();
					
				}
			
			} finally {
				mBufferedRequestsMtx.ReleaseMutex();
			}
			
		}
		
		/// <summary>
		/// Blocks until released by HandleWaitingRequests if it had to queue, then dispatches. The
		/// "sender" attribute name is matched case-insensitively; an absent or unknown id falls
		/// through to the API-level event, which needs a subscriber or the invocation throws
		/// NullReferenceException.
		/// </summary>
		string PipeManager_HandleServerXMLRequest(XmlNode request) {
			
			// if we are requested to wait first...
			ManualResetEvent r = AddToRequests(request);

			if (r != null) {
				r.WaitOne();
			}

			// determine the sender:
			HyperDentInstance sen = null;
			foreach (XmlAttribute a in request.Attributes) {
				if (a.Name.ToLowerInvariant() == "sender") {
					sen = instanceFromId(a.Value);
					break;
				}
			}

			if (sen != null) {
				// dispatch to corresponding instance
				return sen.HandleServerXMLRequest(request);
			}

			// unknown sender - maybe global
			return HandleServerXMLRequest(request);

		}
		
		/// <summary>
		/// With multiProcess the pipe name gets the process id and "_srv" appended, e.g. name "x"
		/// in process 4321 gives "x4321_srv", the same pattern ConnectTo uses to reach peers.
		/// </summary>
		public API(String name, bool multiProcess) {
			
			mName = name;
			
			if (multiProcess) {
				int procNo = Process.GetCurrentProcess().Id;
				String idStr = procNo.ToString();
				mPipeManager = new PipeManager(mName + idStr + "_srv");
			} else {
				mPipeManager = new PipeManager(mName);
			}

			// The list and mutex exist before the handler is attached, since queued handling uses
			// both.
			mBufferedRequests = new List<KeyValuePair<ManualResetEvent, XmlNode>>(); mBufferedRequestsMtx = new Mutex();

			mPipeManager.Initialize();
			mPipeManager.HandleServerXMLRequest += new PipeManager.HandleServerXMLRequestDelegate(PipeManager_HandleServerXMLRequest);
		
		}

		/// <summary>
		/// Stops the pipe server and forgets all instances; instance objects still held by callers
		/// keep their own API reference.
		/// </summary>
		public void Release() {
			
			if (mPipeManager != null) {
				mPipeManager.Stop();
			}

			if (mInstanceMap != null) {
				mInstanceMap.Clear();
			}

		}

		/// <summary>
		/// Null ids, a map not yet created and unknown ids all give null.
		/// </summary>
		HyperDentInstance instanceFromId(String instanceId) {
			if (instanceId == null) {
				return null;
			}

			if (mInstanceMap != null) {
				if (mInstanceMap.ContainsKey(instanceId)) {
					return mInstanceMap[instanceId];
				}
			}
			return null;
		}

		public HyperDentInstance Create(string installFolder) {
			return null;
		}

		/// <summary>
		/// The gate is closed before sending, and the finally reopens it and drains queued requests
		/// even when the send throws.
		/// </summary>
		internal string SendMessage(String pipeName, String message) {
			// block other messages
			mCanHandleRequests.Reset();

			try {

				return PipeManager.SendMessage(pipeName, message);

			} finally {
				
				// allow other messages
				mCanHandleRequests.Set();
				HandleWaitingRequests();

			}
		}

		/// <summary>
		/// Registers a placeholder instance without a process, so requests carrying this id as
		/// sender reach it; a duplicate id returns the existing object instead of adding a second
		/// one.
		/// </summary>
		public HyperDentInstance PrepareInstance(String instanceId) {
			// this is a special way to create an instance
			// hyperDENT will deal with this instance when created

			if (mInstanceMap == null) {
				mInstanceMap = new Dictionary<string, HyperDentInstance>();
			} else {

				if (mInstanceMap.ContainsKey(instanceId) == true) {
					return mInstanceMap[instanceId];
				}

			}

			HyperDentInstance newInst = new HyperDentInstance(instanceId, this);
			mInstanceMap.Add(instanceId, newInst);
			return newInst;

		}

		/// <summary>
		/// Pipe name is "hyperDENT" plus the id plus "_srv", e.g. 4321 gives "hyperDENT4321_srv".
		/// These sends go straight to PipeManager, so the request gate stays open; send failures
		/// are rethrown to the caller.
		/// </summary>
		public HyperDentInstance ConnectTo(int ProcessId) {
			String pipeName = "hyperDENT" + ProcessId.ToString() + "_srv";

			String instanceId = null;

			try {

				// work around for NamedPipes bug: seems to connect to the server after successful send...
				mPipeManager.SendMessage(pipeName, "<AddToBroadcast>hdMonitor</AddToBroadcast>");

				XmlNode retNode = rvToXmlNode(mPipeManager.SendMessage(pipeName, "<getInstanceId/>"));
				if (retNode != null) {
					instanceId = retNode.InnerText;
				}

			} catch (Exception exc) {
				var msg = exc.Message; 
				throw;
			}

			// No parsable reply means no instance is registered.
			if (instanceId == null) { return null; }

			if (mInstanceMap == null) {
				mInstanceMap = new Dictionary<string, HyperDentInstance>();
			} else {

				// An already known id returns the existing object unchanged, keeping its earlier
				// process id and pipe.
				if (mInstanceMap.ContainsKey(instanceId) == true) {
					return mInstanceMap[instanceId];
				}

			}

			HyperDentInstance newInst = new HyperDentInstance(instanceId, ProcessId, pipeName, this);
			mInstanceMap.Add(instanceId, newInst);
			return newInst;

		}

	}
	
	public class TextMessage {
		String mText = "";
		MsgLevel mLevel = MsgLevel.UserMessage;
		MsgSeverity mSeverity;
		bool mOverwriteLast;

		public String Text {
			get { return mText; } set { mText = value; }
		}

		public MsgLevel Level {
			get { return mLevel; } set { mLevel = value; }
		}
		public MsgSeverity Severity {
			get { return mSeverity; } set { mSeverity = value; }
		}

		public bool OverwriteLast {
			get { return mOverwriteLast; } set { mOverwriteLast = value; }
		}

		public String ToMessageString() {
			return this.ToXML().OuterXml;
		}

		/// <summary>
		/// Builds a detached element, e.g. Warning, UserMessage, overwrite on and text "Hi" gives
		/// &lt;txtmsg level="1" severity="1" overwrite="1"&gt;Hi&lt;/txtmsg&gt;; any failure
		/// returns null.
		/// </summary>
		public XmlNode ToXML() {
			XmlElement node = null;

			try {
				XmlDocument doc = new XmlDocument();
				node = doc.CreateNode(XmlNodeType.Element, "txtmsg", "") as XmlElement;
				node.SetAttribute("level", ((int)Level).ToString());
				node.SetAttribute("severity", ((int)Severity).ToString());
				node.SetAttribute("overwrite", (OverwriteLast ? "1": "0"));
				node.InnerText = Text;

			} catch (Exception exc) {
				var msg = exc.Message; 
				return null;
			}

			return node;
		}

		/// <summary>
		/// Returns false only when the element name is not txtmsg (any case); unknown attributes
		/// are ignored and unparsable numbers leave the current values.
		/// </summary>
		public bool FromXML(XmlNode node) {

			if (node.Name.ToLowerInvariant() != "txtmsg") {
				return false;
			}

			foreach (XmlAttribute a in node.Attributes) {
				String name = a.Name.ToLowerInvariant();
				if (name == "level") {
					int i = 0;
					// Only 1 maps to UserMessage; every other number, including 2, becomes
					// InstanceName.
					if (Int32.TryParse(a.Value, out i) == true) { Level = i == 1 ? MsgLevel.UserMessage : MsgLevel.InstanceName;
					}
				} else if (name == "severity") {
					int i = 0;
					// 2 gives Error, 1 Warning, any other number Std.
					if (Int32.TryParse(a.Value, out i) == true) { Severity = i == 2 ? MsgSeverity.Error : (i == 1 ? MsgSeverity.Warning: MsgSeverity.Std);
					}
				} else if (name == "overwrite") {
					string val = a.Value.ToLowerInvariant();
					// Any case of "true" or "1" turns it on; any other value turns it off.
					if (val == "1" || val == "true") {
						OverwriteLast = true;
					} else {
						OverwriteLast = false;
					}
				}
			}

			Text = node.InnerText;

			return true;

		}

	}

	public class ProgressMessage {
		double mMaxValue;
		public double MaxValue {
			get { return mMaxValue; }
			set { mMaxValue = value; }
		}

		double mProgressValue;
		public double ProgressValue {
			get { return mProgressValue; }
			set { mProgressValue = value; }
		}

		ProgressStatus mStatus;
		public ProgressStatus Status {
			get { return mStatus; }
			set { mStatus = value; }
		}

		public XmlNode ToXML() {

			XmlElement node = null;

			try {
				XmlDocument doc = new XmlDocument();
				node = doc.CreateNode(XmlNodeType.Element, "progressmsg", "") as XmlElement;
				// Invariant culture keeps the decimal point as "." regardless of the machine's
				// locale, matching FromXML.
				node.SetAttribute("max", mMaxValue.ToString(CultureInfo.InvariantCulture));
				node.SetAttribute("prg", mProgressValue.ToString(CultureInfo.InvariantCulture));
				node.SetAttribute("stat", ((int)Status).ToString());

			} catch (Exception exc) {
				var msg = exc.Message; 
				return null;
			}

			return node;

		}

		/// <summary>
		/// Unlike "stat", the numeric attributes use Double.Parse, so malformed "max" or "prg" text
		/// throws to the caller.
		/// </summary>
		public bool FromXML(XmlNode node) {

			if (node.Name.ToLowerInvariant() != "progressmsg") {
				return false;
			}

			foreach (XmlAttribute a in node.Attributes) {
				String name = a.Name.ToLowerInvariant();
				if (name == "max") {
					mMaxValue = Double.Parse(a.Value, CultureInfo.InvariantCulture);
				} else if (name == "prg") {
					mProgressValue = Double.Parse(a.Value, CultureInfo.InvariantCulture);
				} else if (name == "stat") {
					int i = 0;
					// 2 gives DoneWithSuccess, 1 DoneWithError, anything else (including -1)
					// Progressing.
					if (Int32.TryParse(a.Value, out i) == true) { Status = i == 2 ? ProgressStatus.DoneWithSuccess : (i == 1 ? ProgressStatus.DoneWithError : ProgressStatus.Progressing);
					}
				}
			}

			return true;
		}
	}

	public class StatusMessage {
		String mMessage = "";
		public String Message {
			get { return mMessage; }
			set { mMessage = value; }
		}

		List<KeyValuePair<string, string>> mMessageParams;
		/// <summary>
		/// Created on first read, so readers never see null even after the setter assigned null.
		/// </summary>
		public List<KeyValuePair<string, string>> MessageParams {
			get {
				if (mMessageParams == null) {
					mMessageParams = new List<KeyValuePair<string, string>>();
				}
				return mMessageParams;
			}
			set { mMessageParams = value; }
		}

		internal StatusMessage() { }

		public void AddParam(String key, String value) {
			MessageParams.Add(new KeyValuePair<string, string>(key, value));
		}

		public StatusMessage(String message) {
			Message = message;
		}

		/// <summary>
		/// Produces &lt;statusmsg
		/// type="..."&gt;&lt;params&gt;&lt;param&gt;&lt;key&gt;k&lt;/key&gt;&lt;val&gt;v&lt;/val&gt;&lt;/param&gt;&lt;/params&gt;&lt;/statusmsg&gt;;
		/// the params element is always written, even with no parameters, and InnerText assignment
		/// escapes the text.
		/// </summary>
		public XmlNode ToXML() {

			XmlElement node = null;

			try {
				XmlDocument doc = new XmlDocument();
				node = doc.CreateNode(XmlNodeType.Element, "statusmsg", "") as XmlElement;
				node.SetAttribute("type", Message);

				XmlNode paramsNode = node.AppendChild(doc.CreateNode(XmlNodeType.Element, "params", ""));

				foreach (KeyValuePair<string, string> kvp in MessageParams) {
					XmlNode paramNode = paramsNode.AppendChild(doc.CreateNode(XmlNodeType.Element, "param", ""));
					XmlNode keyNode = paramNode.AppendChild(doc.CreateNode(XmlNodeType.Element, "key", ""));
					keyNode.InnerText = kvp.Key;
					XmlNode valNode = paramNode.AppendChild(doc.CreateNode(XmlNodeType.Element, "val", ""));
					valNode.InnerText = kvp.Value;
				}


			} catch (Exception exc) {
				var msg = exc.Message; 
				return null;
			}

			return node;

		}

		/// <summary>
		/// Parsed parameters are appended to any already present rather than replacing them; a
		/// param lacking key or val is skipped, and a repeated key or val inside one param keeps
		/// the last.
		/// </summary>
		public bool FromXML(XmlNode node) {

			if (node.Name.ToLowerInvariant() != "statusmsg") {
				return false;
			}

			foreach (XmlAttribute attr in node.Attributes) {
				if (attr.Name.ToLowerInvariant() == "type") {
					Message = attr.Value;
				}
			}

			for (XmlNode child = node.FirstChild; child != null; child = child.NextSibling) {

				if (child.Name.ToLowerInvariant() == "params") {

					XmlNode paramNode = child.FirstChild;
					while (paramNode != null) {
						if (paramNode.Name.ToLowerInvariant() == "param") {

							string key = null, val = null;

							for (XmlNode itemNode = paramNode.FirstChild; itemNode != null; itemNode = itemNode.NextSibling) {

								if (itemNode.Name.ToLowerInvariant() == "key") {
									key = itemNode.InnerText;
								} else if(itemNode.Name.ToLowerInvariant() == "val") {
									val = itemNode.InnerText;
								}

							}

							if ((key != null) && (val != null)) {
								MessageParams.Add(new KeyValuePair<string, string>(key, val));
							}
						}

						paramNode = paramNode.NextSibling;
					}

					// Only the first params child is read.
					break;
				}

			}

			return true;

		}

	}

	public sealed partial class HyperDentInstance {

		/// <summary>
		/// Guards clearing mPipeName and mApi; each wait is bounded to one second.
		/// </summary>
		Mutex mtx;

		public delegate void HandleTextMessageRequestDelegate(TextMessage msg);
		public event HandleTextMessageRequestDelegate HandleTextMessageRequest;

		public delegate void HandleProgressMessageRequestDelegate(ProgressMessage msg);
		public event HandleProgressMessageRequestDelegate HandleProgressMessageRequest;

		public delegate void HandleStatusMessageRequestDelegate(StatusMessage msg);
		public event HandleStatusMessageRequestDelegate HandleStatusMessageRequest;

		int mProcessId = -1;

		String mPipeName;

		String mInstanceId;

		API mApi;

		/// <summary>
		/// Set and cleared by lockinstance and unlockinstance requests; while set, IsSystemLocked
		/// answers true without asking the peer.
		/// </summary>
		bool mLocked;

		internal HyperDentInstance(String instanceId, int processId, String pipeName, API api) {
			mtx = new Mutex(true);
		
			mPipeName = pipeName;
			mInstanceId = instanceId;
			mProcessId = processId;
			mApi = api;

			mtx.ReleaseMutex();
		}

		/// <summary>
		/// Placeholder pipe name and process id -1 stay until ConnectTo replaces them.
		/// </summary>
		internal HyperDentInstance(String instanceId, API api) {
			// hyperDENT will deal with this instance when created
			mtx = new Mutex(true);

			mPipeName = "##blocked##";
			mInstanceId = instanceId;
			mProcessId = -1;
			mApi = api;

			mtx.ReleaseMutex();
		}

		/// <summary>
		/// Names match case-insensitively; recognised requests answer "1" and others "0". The
		/// connectto body must be an integer process id or int.Parse throws back to the pipe
		/// handler.
		/// </summary>
		internal String HandleServerXMLRequest(XmlNode request) {

			String name = request.Name;
			String retStr = "1";

			if (name.ToLowerInvariant() == "txtmsg") {
				HandleServerTextMessageRequest(request);
			} else if (name.ToLowerInvariant() == "progressmsg") {
				HandleServerProgressMessageRequest(request);
			} else if (name.ToLowerInvariant() == "statusmsg") {
				HandleServerStatusMessageRequest(request);
			} else {

				if (request.Name.ToLowerInvariant() == "connectto") {
					ConnectTo(int.Parse(request.InnerText));
					return "1";
				} else if (request.Name.ToLowerInvariant() == "lockinstance") {
					mLocked = true;
					return "1";
				} else if (request.Name.ToLowerInvariant() == "unlockinstance") {
					mLocked = false;
					return "1";
				} else {
					retStr = "0";
				}

			}

			return retStr;
		}

		/// <summary>
		/// Without a subscriber the request is not parsed at all; the FromXML result is not checked
		/// since the name already matched.
		/// </summary>
		internal void HandleServerTextMessageRequest(XmlNode request) {
			if (HandleTextMessageRequest == null) {
				return;
			}
			
			TextMessage msg = new TextMessage();
			msg.FromXML(request);
			HandleTextMessageRequest(msg);
		}

		internal void HandleServerProgressMessageRequest(XmlNode request) {
			if (HandleProgressMessageRequest == null) {
				return;
			}
			
			ProgressMessage msg = new ProgressMessage();
			msg.FromXML(request);
			HandleProgressMessageRequest(msg);
		}

		internal void HandleServerStatusMessageRequest(XmlNode request) {
			if (HandleStatusMessageRequest == null) {
				return;
			}
			
			StatusMessage msg = new StatusMessage();
			msg.FromXML(request);
			HandleStatusMessageRequest(msg);

			// Runs only when a status handler is subscribed, after it returns; clearing the pipe
			// name makes IsConnected report false.
			if (msg.Message == "goodbye") {
				mtx.WaitOne(1000);
				mPipeName = null;
				mApi = null;
				mtx.ReleaseMutex();
			}
		}

		~HyperDentInstance() {
		}
		
		/// <summary>
		/// Uses API.SendMessage, so incoming requests queue during both sends; the instance id is
		/// escaped for XML. Process id and pipe are stored only after both sends succeed, otherwise
		/// the exception is rethrown and the old values stay.
		/// </summary>
		public void ConnectTo(int ProcessId) {

			String pipeName = "hyperDENT" + ProcessId.ToString() + "_srv";

			try {

				// work around for NamedPipes bug: seems to connect to the server after successful send...
				mApi.SendMessage(pipeName, "<AddToBroadcast>hdMonitor</AddToBroadcast>");

				mApi.SendMessage(pipeName, "<setInstanceId>" + SecurityElement.Escape(mInstanceId) + "</setInstanceId>");

			} catch (Exception exc) {
				var msg = exc.Message; 
				throw;
			}

			mProcessId = ProcessId;
			mPipeName = pipeName;

		}

		/// <summary>
		/// A missing process makes Process.GetProcessById throw ArgumentException, so the catch is
		/// where a vanished peer gets its pipe name cleared and logged. A prepared instance with id
		/// -1 also lands there and loses its placeholder.
		/// </summary>
		public bool IsConnected {
			get {
				if (mPipeName == null) { return false; }

				try {
					if (Process.GetProcessById(mProcessId) == null) {
						mtx.WaitOne(1000);
						mPipeName = null;
						mtx.ReleaseMutex();
						return false;
					} else {
						return true;
					}
				}  catch (Exception exc) {
					mtx.WaitOne(1000);
					mPipeName = null;
					mtx.ReleaseMutex();
				
					new Logger(GetType(), "IsConnected").Log_Info(exc.Message, null);
				}

				return false;
			}
		}

		/// <summary>
		/// The peer's reply counts as locked when its text is "true" or "1" in any case; a null
		/// reply or any failure gives false.
		/// </summary>
		public bool IsSystemLocked {
			get {
				try {

					if (mLocked == true) { return true; }

					XmlNode retNode = API.rvToXmlNode(mApi.SendMessage(mPipeName, "<issystemlocked/>"));
					return (retNode.InnerText.ToLowerInvariant() == "true" 
				     		|| retNode.InnerText.ToLowerInvariant() == "1") ? true : false;
				} catch (Exception exc) {
					var msg = exc.Message; 
				}
				return false;
			}
		}

		public bool ShowWindow {
			get {
				try {
					XmlNode retNode = API.rvToXmlNode(mApi.SendMessage(mPipeName, "<getshowwindow/>"));
					return (retNode.InnerText.ToLowerInvariant() == "true" 
				     		|| retNode.InnerText.ToLowerInvariant() == "1") ? true : false;
				} catch (Exception exc) {
					var msg = exc.Message; 
				}
				return false;
			}
			set {
				try {
					
					// The reply to the setter is parsed but ignored, and failures are swallowed.
					String xtraParam = value ? "true" : "false";

					API.rvToXmlNode(mApi.SendMessage(mPipeName, "<showwindow>" + xtraParam + "</showwindow>"));
				} catch (Exception exc) {
					var msg = exc.Message; 
				}
			}
		}

		public bool CanShowWindow {
			get {
				try {
					XmlNode retNode = API.rvToXmlNode(mApi.SendMessage(mPipeName, "<canshowwindow/>"));
					return (retNode.InnerText.ToLowerInvariant() == "true" 
				     		|| retNode.InnerText.ToLowerInvariant() == "1") ? true : false;
				} catch (Exception exc) {
					var msg = exc.Message; 
				}
				return false;
			}
		}

		/// <summary>
		/// The parsed reply goes to IsSuccess with a null second argument; any exception gives
		/// false.
		/// </summary>
		public bool SaveProject() {
			try {
				return IsSuccess(API.rvToXmlNode(mApi.SendMessage(mPipeName, "<saveproject/>")), null);
			} catch (Exception exc) {
				var msg = exc.Message; 
			}
			return false;
		}

		/// <summary>
		/// The path is XML-escaped; reply and failures are ignored.
		/// </summary>
		public void SaveProjectCopy(String path) {
			try {
				API.rvToXmlNode(mApi.SendMessage(mPipeName, "<saveprojectcopy><file>" + SecurityElement.Escape(path) + "</file></saveprojectcopy>"));
			} catch (Exception exc) {
				var msg = exc.Message; 
			}
		}




		public bool CloseInstance() {
			try {
				return IsSuccess(API.rvToXmlNode(mApi.SendMessage(mPipeName, "<close/>")), null);
			} catch (Exception exc) {
				var msg = exc.Message; 
			}
			return false;
		}

		public void SetSetting(String key, String value) {
			try {
				// Both key and value are XML-escaped; reply and failures are ignored.
				API.rvToXmlNode(mApi.SendMessage(mPipeName, "<setsetting><name>" + SecurityElement.Escape(key) + "</name><value>" + SecurityElement.Escape(value) + "</value></setsetting>"));
			} catch (Exception exc) {
				var msg = exc.Message; 
			}

		}

		/// <summary>
		/// On any failure the exception message is returned in place of the name.
		/// </summary>
		public String AppName {
			get {
				try {
					XmlNode retNode = API.rvToXmlNode(mApi.SendMessage(mPipeName, "<getappname/>"));
					return retNode.InnerText;
				} catch (Exception exc) {
					return exc.Message;
				}
			}
		}

		/// <summary>
		/// On any failure the exception message is returned in place of the version.
		/// </summary>
		public String AppVersion {
			get {
				try {
					XmlNode retNode = API.rvToXmlNode(mApi.SendMessage(mPipeName, "<getappversion/>"));
					return retNode.InnerText;
				} catch (Exception exc) {
					return exc.Message;
				}
			}
		}


	}


}
