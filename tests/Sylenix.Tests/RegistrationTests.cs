/*
 * The test serves a known CSV from a local HTTP listener and leaves a longer temp.csv in a fresh
 * working directory. It calls RemoteCall's download through reflection, then checks the requested
 * path and that registrations.csv equals the served text exactly.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Sylenix.Registration;
using Xunit;

namespace Sylenix.Tests
{
	public class RegistrationTests
	{
		/// <summary>
		/// The exported CSV is downloaded through temp.csv; a longer temp.csv left from an earlier
		/// download leaves nothing of its own in the new file.
		/// </summary>
		[Fact]
		public void ADownloadedCsvHoldsOnlyTheServedTextOverALongerLeftoverTempFile()
		{
			const string served = "name;mail\r\nDr. A;a@example.com\r\n";
			// Port 0 lets the system choose a free port; the probe stops so HttpListener can bind
			// it.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string baseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(baseUrl);
			listener.Start();
			string path = null;
			// Answers exactly one request, recording its path.
			Task server = Task.Run(() =>
			{
				HttpListenerContext context = listener.GetContext();
				path = context.Request.Url.AbsolutePath;
				byte[] body = Encoding.UTF8.GetBytes(served);
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			});

			string old = Directory.GetCurrentDirectory();
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "reg-" + Guid.NewGuid().ToString("N"))).FullName;
			// Longer than the served text, so any leftover tail would show in the result.
			File.WriteAllText(Path.Combine(dir, "temp.csv"), "an older export that is longer than the new one\r\n" + served);
			Type remoteCall = typeof(RegAPICall).Assembly.GetType("Sylenix.Registration.RemoteCall");
			object rc = remoteCall.GetMethod("ExportRegistrationData").Invoke(null, null);
			// Value 0 gives the output name, which the request path and the file read below both
			// use.
			remoteCall.GetMethod("SetValue").Invoke(rc, new object[] { 0, "registrations.csv" });
			try
			{
				// The download writes relative to the working directory, which finally restores.
				Directory.SetCurrentDirectory(dir);
				remoteCall.GetMethod("RegistrationDownload").Invoke(null, new object[] { baseUrl, false, null, null, null, rc });
			}
			finally
			{
				Directory.SetCurrentDirectory(old);
				listener.Close();
			}
			// Ensures the server has finished and path is set before asserting.
			server.Wait();
			string text = File.ReadAllText(Path.Combine(dir, "registrations.csv"));
			Directory.Delete(dir, true);
			Assert.Equal("/csvoutput/registrations.csv", path);
			Assert.Equal(served, text);
		}
	}
}
