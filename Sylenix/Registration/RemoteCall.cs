/*
 * Wraps one form POST to a server-side script, together with the XML reply it returns. A static
 * factory picks the script path and the ordered parameter names. The caller fills in values by
 * index with SetValue, then Execute posts them to the base URL plus the script path, optionally
 * through a proxy, and keeps the parsed reply. The getters read ERROR, ERRORTEXT, SUCCESS or any
 * XPath from that reply, and return null before Execute or when the node is missing. For the
 * export script, Execute also downloads the CSV file the server produced.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Web;
using System.Xml;

namespace Sylenix.Registration
  {
  internal class RemoteCall
    {
    private string function;
    /// <summary>
    /// Names and values are parallel arrays: values[i] belongs to parameter[i], and both have the
    /// same length from construction on.
    /// </summary>
    private string[] parameter;
    private string[] values;
    private XmlDocument document;

    public RemoteCall(string function, string[] parameter)
      {
      this.function = function;
      this.parameter = parameter;
      // Each value starts as null. A value never set is sent empty, as in "pid=", because
      // HttpUtility.UrlEncode returns null for null and appending null adds nothing.
      this.values = new string[parameter.Length];
      }

    public string GetFunction()
      {
      return this.function;
      }

    public string[] GetParams()
      {
      return this.parameter;
      }

    /// <summary>
    /// i is the position of the name in the factory's list, for example 1 for "nextreg" in
    /// SetNextRegistrationDateForProductId. An index outside that list throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void SetValue(int i, string value)
      {
      this.values[i] = value;
      }

    public string GetValue(int i)
      {
      return this.values[i];
      }

    public void Execute(string baseUrl, bool proxyUsed, string proxyUrl, string proxyUser, string proxyPass)
      {
      string data;
      HttpWebRequest request;
      Stream requestStream;
      Stream responseStream;
      int i;
      byte[] buffer;
      XmlDocument doc;

      // Builds the body as name=value pairs joined by '&'. For names {"pid","nextreg"} and values
      // {"42","a b"} it gives "pid=42&nextreg=a+b", because HttpUtility.UrlEncode writes a space
      // as '+'. With no parameters the body stays empty.
      data = "";
      if (parameter.Length > 0)
        {
        for (i = 0; i < parameter.Length; i++)
          {
          data += HttpUtility.UrlEncode(parameter[i]);
          data += "=";
          data += HttpUtility.UrlEncode(values[i]);
          if(i < parameter.Length - 1)
            {
            data += "&";
            }
          }
        }
      // The encoded body holds only ASCII, so ASCII encoding loses nothing. Its byte count is the
      // ContentLength the request must announce.
      buffer = System.Text.Encoding.ASCII.GetBytes(data);

      request = (HttpWebRequest) WebRequest.Create(baseUrl + this.function);
      request.Method = "POST";
      request.ContentType = "application/x-www-form-urlencoded";
      request.ContentLength = buffer.Length;

      // The proxy is used only when it is switched on and has an address. Credentials are attached
      // only when a user name is given, and the password is passed as it is, even if it is null.
      if (proxyUsed && proxyUrl != null)
        {
        WebProxy webProxy = new WebProxy();
        webProxy.Address = new Uri(proxyUrl);
        if (proxyUser != null)
          {
          webProxy.Credentials = new NetworkCredential(proxyUser, proxyPass);
          }
        request.Proxy = webProxy;
        }
    
      // The body must be written and its stream closed before GetResponse, which sends the request
      // and waits for the reply.
      requestStream = request.GetRequestStream();
      requestStream.Write(buffer, 0, buffer.Length);
      requestStream.Close();

      // GetResponse throws a WebException on HTTP error statuses and connection failures, and this
      // method does not catch it.
      responseStream = (request.GetResponse() as HttpWebResponse).GetResponseStream();
      doc = new XmlDocument();
      // The document is stored before it is loaded. If the reply is not well-formed XML, Load
      // throws, and the getters then see an empty document and return null for every node.
      this.document = doc;
      // Closing the answer frees its connection for the next call.
      try
        {
        doc.Load(responseStream);
        }
      finally
        {
        responseStream.Close();
        }

      // Only the export script has a second step: the CSV it produced is fetched from the server
      // and saved to the path held in values[1].
      if (this.function == "http/httpexportregistrationdata.php")
        {
        RegistrationDownloadToPath(baseUrl, proxyUsed, proxyUrl, proxyUser, proxyPass, this);
        }
      }

    public XmlDocument GetDocument()
      {
      return this.document;
      }

    /// <summary>
    /// Returns the text of the first ERROR element anywhere in the reply, because the XPath starts
    /// with //.
    /// </summary>
    public string GetError()
      {
      if (document == null)
        {
        return null;
        }
      else
        {
        XmlNode node = document.SelectSingleNode("//ERROR");
        return (node == null) ? null : node.InnerText;
        }
      }

    /// <summary>
    /// Turns the ERROR text into an integer. It falls back to 1 when there is no reply, no ERROR
    /// element, an empty one, or text that is not a whole number. For example,
    /// &lt;ERROR&gt;0&lt;/ERROR&gt; gives 0 and &lt;ERROR&gt;x&lt;/ERROR&gt; gives 1.
    /// </summary>
    public int GetErrorInt()
      {
      string str;
      int i;

      str = GetError();
      if (!String.IsNullOrEmpty(str) && int.TryParse(str, out i))
        {
        return i;
        }
      else
        {
        return 1;
        }
      }

    public string GetErrorText()
      {
      if (document == null)
        {
        return null;
        }
      else
        {
        XmlNode node = document.SelectSingleNode("//ERRORTEXT");
        return (node == null) ? null : node.InnerText;
        }
      }

    public string GetSuccess()
      {
      if (document == null)
        {
        return null;
        }
      else
        {
        XmlNode node = document.SelectSingleNode("//SUCCESS");
        return (node == null) ? null : node.InnerText;
        }
      }

    public string GetData(string path)
      {
      if (document == null)
        {
        return null;
        }
      else
        {
        XmlNode node = document.SelectSingleNode(path);
        // The text is HTML-decoded twice so that doubly escaped entities come out as plain
        // characters. For example, "&amp;amp;" becomes "&amp;" and then "&".
        return (node == null) ? null : HttpUtility.HtmlDecode(HttpUtility.HtmlDecode(node.InnerText));
        }
      }

    /// <summary>
    /// Works like GetData but keeps child markup. InnerXml is used whenever it has content, so
    /// &lt;A&gt;&lt;B&gt;1&lt;/B&gt;&lt;/A&gt; queried at A yields "&lt;B&gt;1&lt;/B&gt;".
    /// InnerText is used only when InnerXml is empty. The result is HTML-decoded twice in the same
    /// way.
    /// </summary>
    public string GetXMLData(string path)
      {
      if (document == null)
        {
        return null;
        }
      else
        {
        XmlNode node = document.SelectSingleNode(path);
        if (node != null)
          {
          String s = String.IsNullOrEmpty(node.InnerXml) ? node.InnerText : node.InnerXml;
          return HttpUtility.HtmlDecode(HttpUtility.HtmlDecode(s));
          }
        else
          {
          return null;
          }
        }
      }

    /// <summary>
    /// Each factory returns a call bound to one server script, with its parameter names in a fixed
    /// order. That order gives the index to pass to SetValue.
    /// </summary>
    public static RemoteCall RegistrationForProductIdAvailable()
      {
      string[] parameter = { "pid" };
      return new RemoteCall("http/httpregistrationforproductidavailable.php", parameter);
      }

    public static RemoteCall ReadRegistrationForProductId()
      {
      string[] parameter = { "pid" };
      return new RemoteCall("http/httpreadregistrationforproductid.php", parameter);
      }

    public static RemoteCall EnterRegistrationForProductId()
      {
      string[] parameter = { "pid",
                             "company",
                             "salutation",
                             "title",
                             "firstname",
                             "lastname",
                             "position",
                             "country",
                             "provinz",
                             "zipcode",
                             "city",
                             "address_1",
                             "address_2",
                             "address_3",
                             "phone",
                             "email",
                             "news",
                             "nextreg",
                             "langid",
                             "addinfo"
                             };
    
      return new RemoteCall("http/httpenterregistrationforproductid.php", parameter);
      }

    public static RemoteCall SetDongleInfoForProductId()
      {
      string[] parameter = { "pid",
                             "donglenr",
                             "setregdata"
                             };
      return new RemoteCall("http/httpsetdongleinfoforproductid.php", parameter);
      }

    public static RemoteCall SetNextRegistrationDateForProductId()
      {
      string[] parameter = { "pid",
                             "nextreg"
                             };
      return new RemoteCall("http/httpsetnextregistrationdateforproductid.php", parameter);
      }

    public static RemoteCall RemoveProductId()
      {
      string[] parameter = { "pid" };
      return new RemoteCall("http/httpremoveproductid.php", parameter);
      }

    public static RemoteCall RegistrationForDongleAvailable()
      {
      string[] parameter = { "donglenr",
                             "excludepid"
                             };
      return new RemoteCall("http/httpregistrationfordongleavailable.php", parameter);
      }

    public static RemoteCall ReadRegistrationForDongle()
      {
      string[] parameter = { "donglenr",
                             "excludepid"
                             };
      return new RemoteCall("http/httpreadregistrationfordongle.php", parameter);
      }

    public static RemoteCall EnterRegistrationForDongle()
      {
      string[] parameter = { "donglenr",
                             "verified",
                             "langid",
                             "company",
                             "salutation",
                             "title",
                             "firstname",
                             "lastname",
                             "position",
                             "country",
                             "provinz",
                             "zipcode",
                             "city",
                             "address_1",
                             "address_2",
                             "address_3",
                             "phone",
                             "email",
                             "news",
                             "langid",
                             "addinfo"
                             };
      return new RemoteCall("http/httpenterregistrationfordongle.php", parameter);
      }

    public static RemoteCall EnterVerificationCodeForDongle()
      {
      string[] parameter = { "donglenr",
                             "verifycode"
                             };
      return new RemoteCall("http/httpenterverificationcodefordongle.php", parameter);
      }

    public static RemoteCall SetNextRegistrationDateForDongle()
      {
      string[] parameter = { "donglenr",
                              "nextreg"
                             };
      return new RemoteCall("http/httpsetnextregistrationdatefordongle.php", parameter);
      }

    public static RemoteCall RemoveDongleInfoForProductId()
      {
      string[] parameter = { "pid" };
      return new RemoteCall("http/httpremovedongleinfoforproductid.php", parameter);
      }

    /// <summary>
    /// values[0] is the CSV file name looked up under csvoutput/ on the server, and values[1] is
    /// the local path that Execute saves it to.
    /// </summary>
    public static RemoteCall ExportRegistrationData()
      {
      string[] parameter = { "csvfilename",
                             "csvfilepath"
                             };
      return new RemoteCall("http/httpexportregistrationdata.php", parameter);
      }

    /// <summary>
    /// Downloads baseUrl + "csvoutput/" + values[0] into temp.csv in the current directory, then
    /// renames it to the same file name in that directory. If a file with that name already exists,
    /// File.Move throws an IOException, which is shown in a message box and leaves temp.csv in
    /// place. Network errors arrive as WebException and are not caught here.
    /// </summary>
    public static void RegistrationDownload(String baseUrl, bool proxyUsed, string proxyUrl, string proxyUser, string proxyPass, RemoteCall rc)
      {
      String dir;
      HttpWebRequest request;
      FileStream  fileStream;
      Stream stream;
      WebProxy webProxy;
      String filename;

      filename = rc.values[0];
      request = (HttpWebRequest) WebRequest.Create(baseUrl + "csvoutput/" + filename);

      if (proxyUsed && proxyUrl != null)
        {
        webProxy = new WebProxy();
        webProxy.Address = new Uri(proxyUrl);
        if (proxyUser != null)
          {
          webProxy.Credentials = new NetworkCredential(proxyUser, proxyPass);
          }
        request.Proxy = webProxy;
        }

      try
        {
        dir = Directory.GetCurrentDirectory();
        
        // Create truncates a temp.csv left from an earlier download, so the file holds only the
        // new content.
        fileStream = File.Open(dir + "\\temp.csv", FileMode.Create);
        stream = (request.GetResponse() as HttpWebResponse).GetResponseStream();
        stream.CopyTo(fileStream);
        fileStream.Close();
        stream.Close();
      
        File.Move(dir + "\\temp.csv", dir + "\\" + filename);
        }
      catch (IOException e)
        {
        System.Windows.Forms.MessageBox.Show(e.Message, "User registration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

      }


    /// <summary>
    /// Does the same download as RegistrationDownload, but the file ends up at the full path in
    /// values[1]. Any old temp.csv and any file already at the target are deleted first, because
    /// File.Move will not overwrite a file.
    /// </summary>
    public static void RegistrationDownloadToPath(String baseUrl, bool proxyUsed, string proxyUrl, string proxyUser, string proxyPass, RemoteCall rc)
      {
      String dir;
      HttpWebRequest request;
      FileStream fileStream;
      Stream stream;
      WebProxy webProxy;
      String filename;
      String path;

      filename = rc.values[0];
      path = rc.values[1];
      request = (HttpWebRequest)WebRequest.Create(baseUrl + "csvoutput/" + filename);

      if (proxyUsed && proxyUrl != null)
        {
        webProxy = new WebProxy();
        webProxy.Address = new Uri(proxyUrl);
        if (proxyUser != null)
          {
          webProxy.Credentials = new NetworkCredential(proxyUser, proxyPass);
          }
        request.Proxy = webProxy;
        }

      try
        {
        dir = Directory.GetCurrentDirectory();
        if(File.Exists(dir + "\\temp.csv"))
          {
          File.Delete(dir + "\\temp.csv");
          }
        if(File.Exists(path))
          {
          File.Delete(path);
          }

        // OpenOrCreate starts from an empty file only because temp.csv was just deleted. Without
        // that delete, a shorter download would leave old bytes at the end of the file.
        fileStream = File.Open(dir + "\\temp.csv", FileMode.OpenOrCreate);
        stream = (request.GetResponse() as HttpWebResponse).GetResponseStream();
        stream.CopyTo(fileStream);
        fileStream.Close();
        stream.Close();

        File.Move(dir + "\\temp.csv", path);
        }
      catch (IOException e)
        {
        System.Windows.Forms.MessageBox.Show(e.Message, "User registration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
      }

    /// <summary>
    /// A call with no parameters posts an empty body with a ContentLength of 0.
    /// </summary>
    public static RemoteCall TruncateRegistration()
      {    
      string[] parameter = { };
      return new RemoteCall("http/httptruncateregistration.php", parameter);
      }

    public static RemoteCall SetRegistrationInterval()
      {         
      string[] parameter = {   "reginterval" };
	  return new RemoteCall("http/httpsetregistrationinterval.php", parameter);
      }

    public static RemoteCall ReadRegistrationInterval()
      {
      string[] parameter = { };
      return new RemoteCall("http/httpextractregistrationinterval.php", parameter);
      }

    public static RemoteCall SetIpAddress()
      {         
      string[] parameter = {   "ipaddress" };
	  return new RemoteCall("http/httpsetipaddress.php", parameter);
      }

    public static RemoteCall ReadIpAddress()
      {         
      string[] parameter = { };
	  return new RemoteCall("http/httpextractipaddress.php", parameter);
      }
   }    
}
