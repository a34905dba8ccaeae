using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using RegistrationServer;
using Sylenix.Registration;
using Xunit;

/// <summary>
/// The licence centre's registration client (Sylenix.Registration, as renveDor calls it) against
/// the registration server's stand-in, in a domain whose RegistrationBaseURL names it.
/// </summary>
public class RegistrationTests : IDisposable
{
    readonly RegistrationServerStandIn mServer;
    readonly AppDomain mDomain;
    readonly string mConfigFile = Path.GetTempFileName();
    readonly Client mClient;

    public RegistrationTests()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        mServer = new RegistrationServerStandIn(port);

        // The file must exist before the domain is created, because the domain reads its settings
        // from it.
        File.WriteAllText(mConfigFile, "<configuration><appSettings><add key=\"RegistrationBaseURL\" value=\"" + mServer.BaseUrl + "\" /></appSettings></configuration>");
        mDomain = AppDomain.CreateDomain("registration", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = mConfigFile });
        // Calls on this proxy run inside the registration domain.
        mClient = (Client)mDomain.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName);
    }

    public void Dispose()
    {
        AppDomain.Unload(mDomain);
        mServer.Dispose();
        File.Delete(mConfigFile);
    }

    public class Client : MarshalByRefObject
    {
        public string[] EnterForDongle(string dongle, string company, string langId, bool verified)
        {
            // The contact data is fixed; only the company varies between tests.
            var data = new CRMData { Company = company, FirstName = "Ada", LastName = "Lovelace", Email = "ada@example.org", Country = "GB", Newsletter = true };
            int code = RegAPICall.EnterRegistrationForDongle(dongle, data, langId, verified, out string error);
            return new[] { code.ToString(), error };
        }

        public string[] AvailableForDongle(string dongle)
        {
            bool verified = false;
            string error = null;
            // The verified flag and the error text come back through the ref parameters.
            int code = RegAPICall.RegistrationForDongleAvailable(dongle, string.Empty, ref verified, ref error);
            return new[] { code.ToString(), verified.ToString(), error };
        }

        public string[] ReadForDongle(string dongle)
        {
            CRMData data = null;
            string error = null;
            int code = RegAPICall.ReadRegistrationForDongle(dongle, string.Empty, ref data, ref error);
            // The order of fields matches the array asserted in the verification test.
            return new[] { code.ToString(), data.Company, data.Status, data.Email, data.Newsletter.ToString(), data.LangId, data.DongleID };
        }

        public int Verify(string dongle, string code)
        {
            return RegAPICall.EnterVerificationCodeForDongle(dongle, code, out string error);
        }

        public string[] BindTicketAndAsk(string ticket, string dongle)
        {
            string error = null;
            bool available = false;
            // The ticket's availability is asked before and after it is bound to the dongle;
            // reading by ticket then returns the dongle's registration.
            int before = RegAPICall.RegistrationForProductIdAvailable(ticket, ref available, ref error);
            int bind = RegAPICall.SetDongleInfoForProductId(ticket, dongle, true, ref error);
            int after = RegAPICall.RegistrationForProductIdAvailable(ticket, ref available, ref error);
            CRMData data = null;
            int read = RegAPICall.ReadRegistrationForProductId(ticket, ref data, ref error);
            return new[] { before.ToString(), bind.ToString(), after.ToString(), available.ToString(), read.ToString(), data.Company, data.DongleID };
        }

        public string[] ReadIpAddress()
        {
            int code = RegAPICall.ReadIpAddress(out string ipAddress, out string error);
            return new[] { code.ToString(), ipAddress };
        }
    }

    [Fact]
    public void AnUnverifiedRegistrationIsKeptAndVerifiedWithItsCode()
    {
        // Code 1: the dongle has no registration yet.
        Assert.Equal("1", mClient.AvailableForDongle("3-1234567")[0]);

        Assert.Equal("0", mClient.EnterForDongle("3-1234567", "Dental Lab & Co", "german", false)[0]);
        // Entered unverified, the registration exists (code 0) but is not verified.
        Assert.Equal(new[] { "0", "False", "" }, mClient.AvailableForDongle("3-1234567"));
        Assert.Equal(new[] { "0", "Dental Lab & Co", "VerificiationPending", "ada@example.org", "True", "german", "3-1234567" }, mClient.ReadForDongle("3-1234567"));

        // A wrong code gives 1; the code stored by the server gives 0 and marks the registration
        // verified.
        Assert.Equal(1, mClient.Verify("3-1234567", "000000"));
        Assert.Equal(0, mClient.Verify("3-1234567", mServer.DongleRegistrations["3-1234567"].VerificationCode));
        Assert.Equal("True", mClient.AvailableForDongle("3-1234567")[1]);
    }

    [Fact]
    public void ATicketBoundToARegisteredDongleSharesItsRegistration()
    {
        mClient.EnterForDongle("3-7654321", "Smile Lab", "english", true);

        // Before binding the ticket is unknown (1); after binding it is available, and its
        // registration is the dongle's company and ID.
        Assert.Equal(new[] { "1", "0", "0", "True", "0", "Smile Lab", "3-7654321" }, mClient.BindTicketAndAsk("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE", "3-7654321"));
        // The server records which dongle the ticket is bound to.
        Assert.Equal("3-7654321", mServer.ProductDongles["AAAAA-BBBBB-CCCCC-DDDDD-EEEEE"]);
    }

    [Fact]
    public void TheLicenceCentreReadsTheGatewayAddressTheServerHandsOut()
    {
        // Started without a gateway address the server names the gateway stand-in on this machine.
        Assert.Equal(new[] { "0", "127.0.0.1:47100" }, mClient.ReadIpAddress());
    }

    [Fact]
    public void MalformedRequestsAndUnknownLanguagesAreRefused()
    {
        // Without a company the server refuses the registration; the client hands on its code.
        string[] refused = mClient.EnterForDongle("3-1234567", "", "english", true);
        // Code 2 is the server's refusal, and its error text names the missing field.
        Assert.Equal("2", refused[0]);
        Assert.Contains("company", refused[1]);
        Assert.Empty(mServer.DongleRegistrations);

        // An unknown language is refused once, and the client enters the registration in English.
        Assert.Equal("0", mClient.EnterForDongle("3-1234567", "Smile Lab", "klingon", true)[0]);
        Assert.Equal("english", mServer.DongleRegistrations["3-1234567"].Fields["langid"]);
    }
}
