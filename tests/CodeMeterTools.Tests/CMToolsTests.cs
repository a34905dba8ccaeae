/*
 * DongleTests call CMTools_ExternAPI directly, and the expected texts show that no container is
 * found. GatewayTests start a local HTTP gateway on a free loopback port. They run CMTools inside
 * a separate AppDomain whose configuration file sets ServerIP to that port, so the server URL
 * built from the setting and the request path sent can both be checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CodeMeterTools;
using LicenseGateway;
using Xunit;

public class DongleTests
{
    [Fact]
    public void ReadingLicenceInfosReportsTheApiError()
    {
        // The plain overloads report success with no list; the reporting ones hand on the API's error.
        Assert.Equal(0, CMTools_ExternAPI.ReadLicenseInfosFromDongle("3-1234567", Globals.FM_FirmCode, out List<UserLicenseInformation> plain).Code);
        // The overload without the reporting flag gives code 0 and a null list even though no
        // container exists.
        Assert.Null(plain);

        CommonMessage message = CMTools_ExternAPI.ReadLicenseInfosFromDongle("3-1234567", Globals.FM_FirmCode, out List<UserLicenseInformation> licenses, true);
        Assert.NotEqual(0, message.Code);
        Assert.Equal("No CmContainer found.", message.Text);
        Assert.Null(licenses);

        // This overload looks for a network server at the given address, and only the message text
        // is checked.
        message = CMTools_ExternAPI.ReadLicenseInfosFromDongle("3-1234567", Globals.FM_FirmCode, true, "127.0.0.1", out licenses, true);
        Assert.Equal("No CodeMeter network server found.", message.Text);

        // A serial without the BoxMask-SerialNumber form fails before the API is asked.
        message = CMTools_ExternAPI.ReadLicenseInfosFromDongle("1234567", Globals.FM_FirmCode, out licenses, true);
        // Code 1 comes from the local serial check, which is why it differs from the nonzero API
        // code above.
        Assert.Equal(1, message.Code);
        Assert.StartsWith("Failed to read license infos from dongle", message.Text);
    }

    [Fact]
    public void FeatureMapBit31MarksAMainProduct()
    {
        // 0x80000005 sets bits 31, 2 and 0. Bit 1 is clear, and an index of -1 reports false.
        var info = new UserLicenseInformation { FeatureMap = 0x80000005 };
        Assert.True(info.FeatureMap_IsBitSet(31));
        Assert.True(info.FeatureMap_IsBitSet(2));
        Assert.False(info.FeatureMap_IsBitSet(1));
        Assert.False(info.FeatureMap_IsBitSet(-1));
    }
}

public class GatewayTests : IDisposable
{
    readonly LicenseGatewayStandIn mGateway;
    readonly AppDomain mDomain;
    readonly string mConfigFile = Path.GetTempFileName();

    public GatewayTests()
    {
        // The stand-in runs on a free loopback port; the code runs in a domain whose ServerIP
        // setting names it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        mGateway = new LicenseGatewayStandIn(port);

        File.WriteAllText(mConfigFile, "<configuration><appSettings><add key=\"ServerIP\" value=\"127.0.0.1:" + port + "\" /></appSettings></configuration>");
        // The new domain's ConfigurationFile is the file just written, so code run in that domain
        // reads this ServerIP.
        mDomain = AppDomain.CreateDomain("gateway", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = mConfigFile });
    }

    public void Dispose()
    {
        // The domain that uses the gateway and the config file is unloaded first, then the gateway
        // is disposed, then the file is deleted.
        AppDomain.Unload(mDomain);
        mGateway.Dispose();
        File.Delete(mConfigFile);
    }

    /// <summary>
    /// Deriving from MarshalByRefObject makes calls through the unwrapped proxy run inside mDomain,
    /// and only strings come back across the boundary.
    /// </summary>
    public class Client : MarshalByRefObject
    {
        public string UrlServer => CMTools.UrlServer;

        /// <summary>Code and type of the message, and whether a ticket came back.</summary>
        public string[] SearchTicket(string ticketId)
        {
            CommonMessage message = CMTools_ExternAPI.SearchTicket(ticketId, out JsonGetTicketInformationResult ticket);
            return new[] { message.Code.ToString(), message.Type, (ticket != null).ToString() };
        }
    }

    [Fact]
    public void TicketSearchIsRefusedByTheGateway()
    {
        var client = (Client)mDomain.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName);
        Assert.Equal("http://127.0.0.1:" + mGateway.Port + "/gateways/", client.UrlServer);

        // The gateway's refusal arrives as code 404 of type ServerError with no ticket. Requests
        // shows that exactly one request went to the ticket path.
        Assert.Equal(new[] { "404", "ServerError", "False" }, client.SearchTicket("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE"));
        Assert.Equal(new[] { "/gateways/getTicketInformationPIO.php" }, mGateway.Requests);
    }
}
