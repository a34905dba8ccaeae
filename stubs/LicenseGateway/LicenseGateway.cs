// Stand-in for the licence gateway that CodeMeterTools posts to (http://<appSettings ServerIP>/gateways/).
// The real gateway is a licensing server that cannot be had here. This small HTTP responder on
// this machine refuses every request with the gateway's error answer. Start it by hand with
// `mono bin/LicenseGateway.exe [port]` (default port 47100); tests start it on a free port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace LicenseGateway
{
    public sealed class LicenseGatewayStandIn : IDisposable
    {
        /// <summary>
        /// The gateway's return code for a server-side refusal.
        /// </summary>
        public const int ServerErrorCode = 403046401;

        private readonly HttpListener mListener = new HttpListener();
        private readonly List<string> mRequests = new List<string>();

        public int Port { get; }

        /// <summary>
        /// Paths of the requests received so far, e.g. "/gateways/getTicketInformationPIO.php".
        /// </summary>
        public string[] Requests
        {
            get { lock (mRequests) return mRequests.ToArray(); }
        }

        public LicenseGatewayStandIn(int port)
        {
            Port = port;
            mListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            mListener.Start();
            mListener.BeginGetContext(OnRequest, null);
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = mListener.EndGetContext(result);
                mListener.BeginGetContext(OnRequest, null);
            }
            catch (Exception)
            {
                return; // stopped
            }

            using (var reader = new StreamReader(context.Request.InputStream))
                reader.ReadToEnd();
            lock (mRequests)
                mRequests.Add(context.Request.Url.AbsolutePath);

            string function = Path.GetFileNameWithoutExtension(context.Request.Url.AbsolutePath);
            string answer = "{\"ReturnMessage\":{\"ReturnCode\":" + ServerErrorCode
                + ",\"ErrorText\":\"The licence server refuses this request.\",\"Function\":\"" + function + "\"}}";
            byte[] body = Encoding.UTF8.GetBytes(answer);
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            mListener.Close();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 47100;
            using (new LicenseGatewayStandIn(port))
            {
                Console.WriteLine("Licence gateway stand-in refusing every request on http://127.0.0.1:{0}/gateways/", port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
