/*
 * Holds one process-wide set of connection settings: the server base URL read from the program's
 * configuration, plus an optional proxy address and proxy credentials. Instance() creates the
 * single object lazily. That first call also installs the certificate policy for web requests. The
 * proxy properties start off and null, and they match the proxy arguments that RemoteCall.Execute
 * takes.
 */
using System.Net;

namespace Sylenix.Registration
  {
  public class Globals
    {
    private string baseUrl;

    private bool proxyUsed;
    private string proxyUrl;
    private string proxyUser;
    private string proxyPass;

    private static Globals mGlobals;

    private Globals()
      {
      InitGlobals();
      }

    private void InitGlobals()
      {
      // Every remote call appends its script path to this base, so it must end with a slash. The
      // program's appSettings name the server (RegistrationBaseURL); without one it is this machine.
      baseUrl = System.Configuration.ConfigurationManager.AppSettings["RegistrationBaseURL"] ?? "http://localhost/customreg/";

      proxyUsed = false;
      proxyUrl = null;
      proxyUser = null;
      proxyPass = null;
      // ServicePointManager.CertificatePolicy is static, so this policy applies to every HTTPS
      // request in the process, not only to registration calls.
      ServicePointManager.CertificatePolicy = new TrustAllCertificatePolicy();
      }

    /// <summary>
    /// Creates the instance on the first call and then returns that same object, so proxy values
    /// set through it last for the rest of the run.
    /// </summary>
    public static Globals Instance()
      {
      if (mGlobals == null)
        {
        mGlobals = new Globals();
        }

      return mGlobals;
      }

    public string BaseURL
      {
      get
        {
        return baseUrl;
        }
      }

    public bool ProxyUsed
      {
      get
        {
        return proxyUsed;
        }
      set
        {
        proxyUsed = value;
        }
      }

    public string ProxyURL
      {
      get
        {
        return proxyUrl;
        }
      set
        {
        proxyUrl = value;
        }
      }

    public string ProxyUser
      {
      get
        {
        return proxyUser;
        }
      set
        {
        proxyUser = value;
        }
      }

    public string ProxyPass
      {
      get
        {
        return proxyPass;
        }
      set
        {
        proxyPass = value;
        }
      }
    }
}
