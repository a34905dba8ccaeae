/*
 * Tests the web service client against a local HttpListener that records each request and answers
 * with a status and body set by the test. The client is created in a separate AppDomain whose
 * configuration file points both base URLs at the listener. A MarshalByRefObject proxy passes
 * results, or exception texts, back across the domain boundary as strings. The test reads the
 * fields written by the listener callback after the proxied call returns. Dispose unloads the
 * domain, closes the listener and deletes the configuration file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using fmWebServiceClient;
using fmWebServiceClient.Auth;
using fmWebServiceClient.DealerTickets;
using Xunit;

public class WebServiceClientTests : IDisposable
{
    const string Ticket = "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE";

    readonly HttpListener mListener = new HttpListener();
    readonly AppDomain mDomain;
    readonly string mConfigFile = Path.GetTempFileName();
    readonly Client mClient;

    // What the responder received last, and what it answers next.
    string mMethod, mUrl, mContentType, mAuthorization, mBody;
    int mStatus = 200;
    string mReply = "{}";

    public WebServiceClientTests()
    {
        // Binding to port 0 lets the system choose a free port. The probe is stopped again so the
        // listener can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        mListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        mListener.Start();
        // One BeginGetContext serves one request; OnRequest arms the next.
        mListener.BeginGetContext(OnRequest, null);

        // The client runs in a domain whose settings name the responder as both base URLs.
        string baseUrl = "http://127.0.0.1:" + port + "/";
        File.WriteAllText(mConfigFile, "<configuration><appSettings><add key=\"ActivityBaseUrl\" value=\"" + baseUrl + "activity/\" />"
                                       + "<add key=\"ApiBaseUrl\" value=\"" + baseUrl + "api/\" /></appSettings></configuration>");
        // The client reads its base URLs from the configuration file of its domain, so a new
        // domain gets the temporary file. The same base directory lets it load the test's
        // assemblies.
        mDomain = AppDomain.CreateDomain("webservice", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = mConfigFile });
        // This returns a proxy, so the client's calls run in the other domain.
        mClient = (Client)mDomain.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName);
    }

    void OnRequest(IAsyncResult result)
    {
        HttpListenerContext context;
        try
        {
            // EndGetContext throws once Dispose has closed the listener, and the catch ends the
            // callback chain there.
            context = mListener.EndGetContext(result);
            mListener.BeginGetContext(OnRequest, null);
        }
        catch (Exception)
        {
            return;
        }
        // These fields are set before the response is closed, so they hold this request's values
        // when the client's call returns.
        mMethod = context.Request.HttpMethod;
        mUrl = context.Request.Url.PathAndQuery;
        mContentType = context.Request.ContentType;
        mAuthorization = context.Request.Headers["Authorization"];
        using (var reader = new StreamReader(context.Request.InputStream))
            mBody = reader.ReadToEnd();
        // Reply and status are read when a request arrives, so each test sets them before calling
        // the client.
        byte[] body = Encoding.UTF8.GetBytes(mReply);
        context.Response.StatusCode = mStatus;
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }

    public void Dispose()
    {
        AppDomain.Unload(mDomain);
        mListener.Close();
        File.Delete(mConfigFile);
    }

    /// <summary>Calls the client in its domain and hands back plain text: a result, or the exception's type and text.</summary>
    public class Client : MarshalByRefObject
    {
        static string Run(Func<string> call)
        {
            try
            {
                return call();
            }
            catch (EmptyResponseStringException e)
            {
                // For this exception the detailed text is returned; the 404 test expects it to
                // carry the HTTP status and the server's response.
                return e.GetType().Name + ": " + e.DetailedErrorText?.GetString();
            }
            catch (Exception e)
            {
                return e.GetType().Name + ": " + e.Message;
            }
        }

        public string DealerByTicket(string ticketId)
        {
            return Run(() =>
            {
                GetDealerByTicketResponse dealer = new GetDealerByTicket().SendRequest(ticketId);
                // Null-conditional access turns missing nested objects into empty fields of the
                // joined string.
                return string.Join("|", dealer.Id, dealer.Name, dealer.Logo?.Url, dealer.Configuration?.Permissions?.StrictModeConfiguration,
                                   dealer.SupportContact?.Email, dealer.SalesContact?.Permissions?.ShowInfoToOutOfMaintenanceUsers);
            });
        }

        public string Login(string identifier, string password)
        {
            return Run(() => new Login().SendRequest(new LoginRequest { Identifier = identifier, Password = password }).Jwt);
        }
    }

    [Fact]
    public void DealerByTicketIsFetchedAndItsJsonReplyRead()
    {
        mReply = "{\"id\":7,\"dealerId\":\"D7\",\"name\":\"Dental Depot\",\"logo\":{\"url\":\"http://logo\"},"
               + "\"configuration\":{\"permissions\":{\"strictModeConfiguration\":true},\"configurationType\":\"strict\"},"
               + "\"supportContact\":{\"email\":\"support@depot\"},\"salesContact\":{\"permissions\":{\"showInfoToOutOfMaintenanceUsers\":false}}}";

        // The ticket is passed with spaces around it; the request URL shows it trimmed.
        Assert.Equal("7|Dental Depot|http://logo|True|support@depot|False", mClient.DealerByTicket(" " + Ticket + " "));
        Assert.Equal("GET", mMethod);
        Assert.Equal("/activity/v2/dealer-by-ticket?ticketId=" + Ticket, mUrl);
        Assert.Equal("application/json", mContentType);
        // This call sends no Authorization header.
        Assert.Null(mAuthorization);
    }

    [Fact]
    public void LoginPostsTrimmedJsonAndReadsAnXmlReply()
    {
        mReply = "<LoginResponse><Jwt>token-1</Jwt></LoginResponse>";

        // The identifier is trimmed in the posted JSON, and an XML reply is read as well.
        Assert.Equal("token-1", mClient.Login(" user ", "secret"));
        Assert.Equal("POST", mMethod);
        Assert.Equal("/api/auth/local", mUrl);
        Assert.Equal("{\"identifier\":\"user\",\"password\":\"secret\"}", mBody);
    }

    [Fact]
    public void BadRequestsAndRepliesRaiseTheirErrors()
    {
        // A malformed ticket id is refused before anything is sent.
        Assert.StartsWith("InvalidRequestValueException: Field ticketId must contain a ticket id.", mClient.DealerByTicket("aaaaa-bbbbb"));
        // Each test has its own instance, so null here means no request reached the listener.
        Assert.Null(mMethod);

        mStatus = 404;
        mReply = "no such ticket";
        // A non-success status becomes an EmptyResponseStringException whose detailed text holds
        // the status and the reply body.
        Assert.Equal("EmptyResponseStringException: HTTP error: 404 (NotFound)\n\nServer response:\nno such ticket", mClient.DealerByTicket(Ticket));

        mStatus = 200;
        mReply = "neither json nor xml";
        Assert.StartsWith("DeserializationErrorException: error deserializing \"neither json nor xml\"", mClient.DealerByTicket(Ticket));
    }
}
