using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;

namespace fmHyperDent.API {

	/// <summary>
	/// The connection the production center uses to drive a batch engine over its pipes.
	/// </summary>
	public partial class API {

		/// <summary>
		/// An end on the pipe of exactly this name (no process id appended).
		/// </summary>
		public API(String name) : this(name, false) {
		}

		/// <summary>
		/// Like ConnectTo(int), but returns null instead of throwing while the instance does not
		/// answer yet, so callers can retry. With addToBroadcast the instance is asked to send its
		/// text and progress messages to this end's pipe.
		/// </summary>
		public HyperDentInstance ConnectTo(int processId, bool addToBroadcast) {
			String pipeName = "hyperDENT" + processId.ToString() + "_srv";

			String instanceId = null;

			try {
				if (addToBroadcast) {
					mPipeManager.SendMessage(pipeName, "<AddToBroadcast>" + SecurityElement.Escape(mPipeManager.PipeName) + "</AddToBroadcast>");
				}

				XmlNode retNode = rvToXmlNode(mPipeManager.SendMessage(pipeName, "<getInstanceId/>"));
				if (retNode != null) {
					instanceId = retNode.InnerText;
				}
			} catch (Exception) {
				return null;
			}

			if (string.IsNullOrEmpty(instanceId)) { return null; }

			if (mInstanceMap == null) {
				mInstanceMap = new Dictionary<string, HyperDentInstance>();
			} else if (mInstanceMap.ContainsKey(instanceId)) {
				return mInstanceMap[instanceId];
			}

			HyperDentInstance newInst = new HyperDentInstance(instanceId, processId, pipeName, this);
			mInstanceMap.Add(instanceId, newInst);
			return newInst;
		}
	}

	/// <summary>
	/// The calculation requests. Each answer is &lt;result&gt; with &lt;success&gt;1|0&lt;/success&gt;
	/// and an &lt;error&gt; element per error text.
	/// </summary>
	public sealed partial class HyperDentInstance {

		public bool OpenCalculationProject(String path) {
			return SendAction("<opencalculationproject><file>" + SecurityElement.Escape(path) + "</file></opencalculationproject>", null);
		}

		public bool SelectModels() {
			return SendAction("<selectmodels/>", null);
		}

		/// <summary>
		/// Adds the messages the instance holds for the part; the answer is &lt;partmessages&gt;
		/// with one &lt;txtmsg&gt; (severity attribute) per message.
		/// </summary>
		public bool GetPartMessages(Guid partId, List<PartMessage> messages) {
			try {
				XmlNode retNode = API.rvToXmlNode(mApi.SendMessage(mPipeName, "<getpartmessages><part>" + partId.ToString() + "</part></getpartmessages>"));
				if (retNode == null || retNode.Name.ToLowerInvariant() != "partmessages") {
					return false;
				}

				foreach (XmlNode child in retNode.ChildNodes) {
					TextMessage msg = new TextMessage();
					if (msg.FromXML(child)) {
						messages.Add(new PartMessage(partId, msg.Severity, msg.Text));
					}
				}
				return true;
			} catch (Exception) {
			}
			return false;
		}

		/// <summary>
		/// Calculates the selected models; the error texts of a failed calculation are added to
		/// errorMessages when given.
		/// </summary>
		public bool Calculate(List<string> errorMessages) {
			return SendAction("<calculate/>", errorMessages);
		}

		bool SendAction(String message, List<string> errorMessages) {
			try {
				return IsSuccess(API.rvToXmlNode(mApi.SendMessage(mPipeName, message)), errorMessages);
			} catch (Exception) {
			}
			return false;
		}

		static bool IsSuccess(XmlNode retNode, List<string> errorMessages) {
			if (retNode == null) {
				return false;
			}

			if (errorMessages != null) {
				foreach (XmlNode error in retNode.SelectNodes("error")) {
					errorMessages.Add(error.InnerText);
				}
			}

			string success = retNode.SelectSingleNode("success")?.InnerText.ToLowerInvariant();
			return success == "1" || success == "true";
		}
	}
}
