using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using landaRex;
using Sylenix.Registration;

namespace renveDor.DataHandling
{
    /// <summary>
    /// The order process of the licence page: config\orderconfig.xml
    /// (&lt;orderconfig showorderprocess="true" url="..."/&gt;) says whether tickets can be ordered
    /// and where the order page is. Without the file there is no order process.
    /// </summary>
    public sealed class OrderConfig
    {
        private static OrderConfig mInstance;

        public bool ShowOrderProcess { get; private set; }

        public string OrderUrl { get; private set; }

        private OrderConfig()
        {
        }

        /// <summary>
        /// Null when the configuration file is missing or unreadable.
        /// </summary>
        public static OrderConfig GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = Read(Path.Combine(Assembly.GetExecutingAssembly().Location, "..\\..\\config\\orderconfig.xml"));
            }
            return mInstance;
        }

        public static OrderConfig Read(string path)
        {
            if (!File.Exists(path))
                return null;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(path);
            }
            catch (XmlException)
            {
                return null;
            }

            XmlNode root = doc.DocumentElement;
            XMLUtil.GetAttribute(root, "showorderprocess", out string show);
            XMLUtil.GetAttribute(root, "url", out string url);
            bool showOrderProcess;
            return new OrderConfig { ShowOrderProcess = bool.TryParse(show, out showOrderProcess) && showOrderProcess, OrderUrl = url };
        }

        /// <summary>
        /// Opens the order page with the dongle, the tickets and the customer's company and e-mail.
        /// </summary>
        public void CallOrderProcess(string dongle, List<string> ticketIDs, CRMData customer)
        {
            if (string.IsNullOrEmpty(OrderUrl))
                return;

            Process.Start(BuildOrderUrl(dongle, ticketIDs, customer));
        }

        public string BuildOrderUrl(string dongle, List<string> ticketIDs, CRMData customer)
        {
            return OrderUrl + (OrderUrl.Contains("?") ? "&" : "?")
                + "dongle=" + Uri.EscapeDataString(dongle ?? string.Empty)
                + "&tickets=" + Uri.EscapeDataString(string.Join(";", ticketIDs ?? new List<string>()))
                + "&company=" + Uri.EscapeDataString(customer?.Company ?? string.Empty)
                + "&email=" + Uri.EscapeDataString(customer?.Email ?? string.Empty);
        }
    }
}
