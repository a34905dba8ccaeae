using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CodeMeterTools;
using LicenseGateway;
using Xunit;

// Mono's AppDomain.CreateDomain can fail when two test classes create domains at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The ticket-ID check of the add-ticket page: the search refuses an empty id before the licence
/// gateway is asked; a given id goes to the gateway, whose stand-in refuses it.
/// </summary>
public class AddTicketTests : IDisposable
{
    readonly LicenseGatewayStandIn mGateway;
    readonly AppDomain mDomain;
    readonly string mConfigFile = Path.GetTempFileName();

    public AddTicketTests()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        mGateway = new LicenseGatewayStandIn(port);
        File.WriteAllText(mConfigFile, "<configuration><appSettings><add key=\"ServerIP\" value=\"127.0.0.1:" + port + "\" /><add key=\"MaxWebReqRetries\" value=\"1\" /></appSettings></configuration>");
        mDomain = AppDomain.CreateDomain("gateway", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = mConfigFile });
    }

    public void Dispose()
    {
        AppDomain.Unload(mDomain);
        mGateway.Dispose();
        File.Delete(mConfigFile);
    }

    public class Search : MarshalByRefObject
    {
        public string[] Run(string ticketId)
        {
            CommonMessage message = CMTools_ExternAPI.SearchTicket(ticketId, out JsonGetTicketInformationResult ticket);
            return new[] { message.Code.ToString(), message.Text };
        }
    }

    [Fact]
    public void AnEmptyTicketIdIsRefusedBeforeTheGatewayIsAsked()
    {
        var search = (Search)mDomain.CreateInstanceAndUnwrap(typeof(Search).Assembly.FullName, typeof(Search).FullName);

        Assert.Equal(new[] { "1", "Ticket-ID is invalid" }, search.Run(string.Empty));
        Assert.Empty(mGateway.Requests);

        Assert.Equal("404", search.Run("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE")[0]);
        Assert.Single(mGateway.Requests);
    }
}
