using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Xml;

namespace zennoVik.PipeServer {
	/// <summary>
	/// One end of the XML message exchange between processes over named pipes: a server on the
	/// pipe of its own name that answers every request through HandleServerXMLRequest, and
	/// SendMessage, which sends a request to another end's pipe and returns its answer. A message
	/// is one length-prefixed UTF-8 string each way; every request has a connection of its own.
	/// </summary>
	public sealed class PipeManager {
		public delegate string HandleServerXMLRequestDelegate(XmlNode request);
		public event HandleServerXMLRequestDelegate HandleServerXMLRequest;

		/// <summary>
		/// How long SendMessage waits for the other end's pipe, in milliseconds.
		/// </summary>
		private const int ConnectTimeout = 5000;

		private readonly string mPipeName;
		private Thread mListener;
		private volatile bool mStopped;

		public PipeManager(string pipeName) {
			mPipeName = pipeName;
		}

		public string PipeName => mPipeName;

		/// <summary>
		/// Starts the server thread on the pipe.
		/// </summary>
		public void Initialize() {
			if (mListener != null)
				return;
			mStopped = false;
			mListener = new Thread(Listen) { IsBackground = true, Name = "PipeManager " + mPipeName };
			mListener.Start();
		}

		/// <summary>
		/// Ends the server: the listening thread is woken by a last connection and leaves.
		/// </summary>
		public void Stop() {
			if (mListener == null)
				return;
			mStopped = true;
			try {
				using (NamedPipeClientStream wake = new NamedPipeClientStream(".", mPipeName, PipeDirection.InOut))
					wake.Connect(500);
			}
			catch (Exception) {
			}
			mListener.Join(2000);
			mListener = null;
		}

		/// <summary>
		/// Sends the message to the pipe of that name and returns the answer.
		/// </summary>
		public string SendMessage(string pipeName, string message) {
			using (NamedPipeClientStream client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut)) {
				client.Connect(ConnectTimeout);
				BinaryWriter writer = new BinaryWriter(client);
				writer.Write(message ?? string.Empty);
				writer.Flush();
				return new BinaryReader(client).ReadString();
			}
		}

		private void Listen() {
			NamedPipeServerStream server = NewServer();
			while (!mStopped) {
				try {
					server.WaitForConnection();
				}
				catch (Exception) {
					server.Dispose();
					server = NewServer();
					continue;
				}
				if (mStopped) {
					break;
				}
				// The next instance is open before this one is answered and closed, so the pipe
				// never has no instance: closing the last one would drop the connections that
				// are waiting to be accepted.
				NamedPipeServerStream next = NewServer();
				// A handler may itself send messages, so each connection is answered on a thread
				// of its own and the next connection is accepted at once.
				ThreadPool.QueueUserWorkItem(state => Answer((NamedPipeServerStream)state), server);
				server = next;
			}
			server.Dispose();
		}

		private NamedPipeServerStream NewServer() {
			return new NamedPipeServerStream(mPipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
		}

		private void Answer(NamedPipeServerStream server) {
			using (server) {
				try {
					string request = new BinaryReader(server).ReadString();
					string answer = string.Empty;
					HandleServerXMLRequestDelegate handler = HandleServerXMLRequest;
					if (handler != null) {
						XmlDocument doc = new XmlDocument { XmlResolver = null };
						doc.LoadXml(request);
						answer = handler(doc.DocumentElement) ?? string.Empty;
					}
					BinaryWriter writer = new BinaryWriter(server);
					writer.Write(answer);
					writer.Flush();
				}
				catch (Exception) {
					// A broken connection or request ends only this exchange; the sender gets no
					// answer and its read fails.
				}
			}
		}
	}
}
