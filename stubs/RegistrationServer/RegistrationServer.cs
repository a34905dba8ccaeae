// Stand-in for the registration server that Sylenix.Registration posts to (appSettings
// RegistrationBaseURL + "http/<script>.php"). The real server keeps the customers' registrations
// of dongles and tickets (product ids); it cannot be had here. This small HTTP server on this
// machine keeps what it is sent in memory and answers in the XML the client parses
// (ERROR, ERRORTEXT, SUCCESS and the data elements). A request without its key parameter is
// refused with error 2; a plain GET of the base URL answers success (the server is reachable).
// Start it by hand with `mono bin/RegistrationServer.exe [port] [gateway]` (default port 47200,
// base URL http://127.0.0.1:47200/customreg/; gateway: the licence gateway's address that
// httpextractipaddress answers, default 127.0.0.1:47100); tests start it on a free port.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;

namespace RegistrationServer
{
    /// <summary>
    /// One customer registration: its fields as sent, whether it is verified, and the
    /// verification code the customer would get by e-mail.
    /// </summary>
    public sealed class Registration
    {
        public Dictionary<string, string> Fields { get; } = new Dictionary<string, string>();
        public bool Verified { get; set; }
        public string VerificationCode { get; set; }
        public DateTime Changed { get; set; }
    }

    public sealed class RegistrationServerStandIn : IDisposable
    {
        /// <summary>
        /// The fields of a registration in the order the client sends them.
        /// </summary>
        private static readonly string[] RegistrationFields =
        {
            "company", "salutation", "title", "firstname", "lastname", "position", "country", "provinz",
            "zipcode", "city", "address_1", "address_2", "address_3", "phone", "email", "news", "langid", "addinfo"
        };

        private readonly HttpListener mListener = new HttpListener();
        private readonly Random mRandom = new Random();
        private readonly object mLock = new object();

        /// <summary>Registrations by dongle serial.</summary>
        public Dictionary<string, Registration> DongleRegistrations { get; } = new Dictionary<string, Registration>();

        /// <summary>Registrations by ticket (product id).</summary>
        public Dictionary<string, Registration> ProductRegistrations { get; } = new Dictionary<string, Registration>();

        /// <summary>The dongle each ticket is bound to.</summary>
        public Dictionary<string, string> ProductDongles { get; } = new Dictionary<string, string>();

        /// <summary>The licence gateway's address that the server hands out: the gateway stand-in's default.</summary>
        public string IpAddress { get; set; } = "127.0.0.1:47100";

        /// <summary>Days until a customer is asked to register again.</summary>
        public int RegistrationInterval { get; set; } = 365;

        public int Port { get; }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port + "/customreg/"; }
        }

        public RegistrationServerStandIn(int port)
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

            string script = Path.GetFileNameWithoutExtension(context.Request.Url.AbsolutePath);
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.ASCII))
                body = reader.ReadToEnd();

            string answer = null;
            if (context.Request.HttpMethod == "POST")
            {
                lock (mLock)
                    answer = Answer(script, FirstValues(HttpUtility.ParseQueryString(body)));
            }
            else if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath == new Uri(BaseUrl).AbsolutePath)
                answer = Success(string.Empty);

            if (answer == null)
            {
                context.Response.StatusCode = context.Request.HttpMethod == "POST" ? 404 : 405;
                context.Response.Close();
                return;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// The XML answer of a script; null for a script the server does not have.
        /// </summary>
        public string Answer(string script, NameValueCollection values)
        {
            string pid = values["pid"];
            string dongle = values["donglenr"];
            Registration registration;

            switch (script)
            {
                case "httpregistrationforproductidavailable":
                    if (string.IsNullOrEmpty(pid))
                        return Refuse("pid");
                    registration = ProductRegistration(pid);
                    if (registration == null)
                        return Error(1, "No registration for this product id.");
                    return Success(registration.Verified ? "REGISTRATION VERIFIED" : "REGISTRATION AVAILABLE");

                case "httpreadregistrationforproductid":
                    if (string.IsNullOrEmpty(pid))
                        return Refuse("pid");
                    registration = ProductRegistration(pid);
                    if (registration == null)
                        return Error(1, "No registration for this product id.");
                    return Data(registration, pid, DongleOf(pid));

                case "httpenterregistrationforproductid":
                    if (string.IsNullOrEmpty(pid))
                        return Refuse("pid");
                    registration = NewRegistration(values);
                    if (!string.IsNullOrEmpty(values["nextreg"]))
                        registration.Fields["nextreg"] = values["nextreg"];
                    ProductRegistrations[pid] = registration;
                    return Success("REGISTRATION ENTERED");

                case "httpsetdongleinfoforproductid":
                    if (string.IsNullOrEmpty(pid))
                        return Refuse("pid");
                    if (string.IsNullOrEmpty(dongle))
                        return Refuse("donglenr");
                    ProductDongles[pid] = dongle;
                    // With setregdata the ticket takes the dongle's registration.
                    if (values["setregdata"] == "1" && DongleRegistrations.TryGetValue(dongle, out registration))
                        ProductRegistrations[pid] = registration;
                    return Success("DONGLE SET");

                case "httpremovedongleinfoforproductid":
                    if (string.IsNullOrEmpty(pid))
                        return Refuse("pid");
                    if (!ProductDongles.Remove(pid))
                        return Error(1, "The product id is bound to no dongle.");
                    return Success("DONGLE REMOVED");

                case "httpregistrationfordongleavailable":
                    if (string.IsNullOrEmpty(dongle))
                        return Refuse("donglenr");
                    if (!DongleRegistrations.TryGetValue(dongle, out registration))
                        return Error(1, "No registration for this dongle.");
                    return Success(registration.Verified ? "VERIFIED" : "NOT VERIFIED");

                case "httpreadregistrationfordongle":
                    if (string.IsNullOrEmpty(dongle))
                        return Refuse("donglenr");
                    if (!DongleRegistrations.TryGetValue(dongle, out registration))
                        return Error(1, "No registration for this dongle.");
                    return Data(registration, null, dongle);

                case "httpenterregistrationfordongle":
                    if (string.IsNullOrEmpty(dongle))
                        return Refuse("donglenr");
                    if (string.IsNullOrEmpty(values["company"]))
                        return Refuse("company");
                    if (!string.IsNullOrEmpty(values["langid"]) && CultureOfLanguage(values["langid"]) == null)
                        return Error(1, "Invalid langid.");
                    registration = NewRegistration(values);
                    registration.Verified = values["verified"] == "true";
                    if (!registration.Verified)
                        registration.VerificationCode = mRandom.Next(100000, 1000000).ToString(CultureInfo.InvariantCulture);
                    DongleRegistrations[dongle] = registration;
                    return Success("REGISTRATION ENTERED");

                case "httpenterverificationcodefordongle":
                    if (string.IsNullOrEmpty(dongle))
                        return Refuse("donglenr");
                    if (!DongleRegistrations.TryGetValue(dongle, out registration))
                        return Error(1, "No registration for this dongle.");
                    if (!registration.Verified && registration.VerificationCode != values["verifycode"])
                        return Error(1, "Wrong verification code.");
                    registration.Verified = true;
                    return Success("VERIFIED");

                case "httpextractipaddress":
                    return Success(IpAddress);

                default:
                    return null;
            }
        }

        /// <summary>
        /// The first value of each parameter: the client sends "langid" twice.
        /// </summary>
        private static NameValueCollection FirstValues(NameValueCollection values)
        {
            var first = new NameValueCollection();
            foreach (string name in values.AllKeys)
            {
                if (name != null)
                    first[name] = values.GetValues(name)[0];
            }
            return first;
        }

        /// <summary>
        /// A ticket's own registration, else the registration of the dongle it is bound to.
        /// </summary>
        private Registration ProductRegistration(string pid)
        {
            Registration registration;
            if (ProductRegistrations.TryGetValue(pid, out registration))
                return registration;
            string dongle = DongleOf(pid);
            return dongle != null && DongleRegistrations.TryGetValue(dongle, out registration) ? registration : null;
        }

        private string DongleOf(string pid)
        {
            string dongle;
            return ProductDongles.TryGetValue(pid, out dongle) ? dongle : null;
        }

        private Registration NewRegistration(NameValueCollection values)
        {
            var registration = new Registration { Changed = DateTime.UtcNow };
            foreach (string field in RegistrationFields)
                registration.Fields[field] = values[field] ?? string.Empty;
            return registration;
        }

        /// <summary>
        /// The english name of a language ("german"), or a culture name ("de").
        /// </summary>
        private static CultureInfo CultureOfLanguage(string langId)
        {
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                if (string.Equals(culture.EnglishName, langId, StringComparison.OrdinalIgnoreCase) || string.Equals(culture.Name, langId, StringComparison.OrdinalIgnoreCase))
                    return culture;
            }
            return null;
        }

        private string Data(Registration registration, string pid, string dongle)
        {
            string nextReg;
            if (!registration.Fields.TryGetValue("nextreg", out nextReg))
                nextReg = registration.Changed.AddDays(RegistrationInterval).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            var data = new Dictionary<string, string>
            {
                { "PRODUCTID", pid ?? string.Empty },
                { "DONGLEID", dongle ?? string.Empty },
                { "REGION", registration.Fields["provinz"] },
                { "STATUS", registration.Verified ? "Verified" : "VerificiationPending" },
                { "NEXTREG", nextReg },
                { "CHANGED", registration.Changed.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) }
            };
            foreach (KeyValuePair<string, string> field in registration.Fields)
            {
                if (field.Key != "provinz" && field.Key != "nextreg")
                    data[field.Key.ToUpperInvariant()] = field.Value;
            }
            return Write(0, string.Empty, "DATA", data);
        }

        private static string Success(string text)
        {
            return Write(0, string.Empty, text, null);
        }

        private static string Error(int code, string text)
        {
            return Write(code, text, null, null);
        }

        private static string Refuse(string parameter)
        {
            return Error(2, "Malformed request: parameter '" + parameter + "' is missing.");
        }

        private static string Write(int error, string errorText, string success, Dictionary<string, string> data)
        {
            var text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("RESULT");
                writer.WriteElementString("ERROR", error.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString("ERRORTEXT", errorText);
                if (success != null)
                    writer.WriteElementString("SUCCESS", success);
                if (data != null)
                {
                    foreach (KeyValuePair<string, string> item in data)
                        writer.WriteElementString(item.Key, item.Value ?? string.Empty);
                }
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        public void Dispose()
        {
            mListener.Close();
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 47200;
            using (var server = new RegistrationServerStandIn(port))
            {
                if (args.Length > 1)
                    server.IpAddress = args[1];
                Console.WriteLine("Registration server stand-in on {0}, handing out the licence gateway {1}", server.BaseUrl, server.IpAddress);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
