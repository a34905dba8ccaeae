using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using fensaNor.Communication;
using Xunit;
using zalviNor.DataBinding;

/// <summary>
/// The command file the wizard hands the licence centre: the request it writes and the output
/// it reads back, in the shape the licence centre's command-line handler reads and writes.
/// </summary>
public class LicenseCenterCommandTests : IDisposable
{
    readonly string mFile = Path.GetTempFileName();

    public void Dispose()
    {
        File.Delete(mFile);
    }

    [Fact]
    public void TheRequestNamesTheCommandAndTheTicketsUnderInput()
    {
        LicenseCenterCommands.WriteRequest(mFile, "activatetickets", new List<TicketInfo> { new TicketInfo { ID = "AAAAA-BBBBB" }, new TicketInfo { ID = "" }, null });

        var doc = new XmlDocument();
        doc.Load(mFile);
        Assert.Equal("activatetickets", doc.SelectSingleNode("/*/input/command").InnerText);
        XmlNodeList tickets = doc.SelectNodes("/*/input/tickets/ticket");
        Assert.Equal(1, tickets.Count);
        Assert.Equal("AAAAA-BBBBB", tickets[0].InnerText);
        Assert.Null(doc.SelectSingleNode("/*/output"));
    }

    [Fact]
    public void TheOutputIsReadIntoDonglesTicketsAndResults()
    {
        File.WriteAllText(mFile,
            "<licensecenter><input><command>updatedongle</command></input><output><dongles>" +
            "<dongle serial=\"3-1234567\"><tickets>" +
            "<ticket id=\"AAAAA\" updateStatus=\"Updated\"><license ProductCode=\"20447237\" ProductName=\"Milling\" /></ticket>" +
            "<ticket id=\"BBBBB\" updateStatus=\"LicenseCenterAlreadyRunning\" />" +
            "<ticket id=\"CCCCC\" />" +
            "</tickets></dongle></dongles><message>Dongle 3-1234567 updated.</message></output></licensecenter>");

        LicenseResultInfo result = LicenseCenterCommands.ReadResult(mFile);

        Assert.Equal("Dongle 3-1234567 updated.", result.Message);
        DongleInfo dongle = Assert.Single(result.DongleInfos);
        Assert.Equal("3-1234567", dongle.Serial);
        Assert.Equal(new[] { "AAAAA", "BBBBB", "CCCCC" }, dongle.TicketInfos.ConvertAll(t => t.ID));
        Assert.Equal(new[] { TicketInfo.eUpdateStatus.Updated, TicketInfo.eUpdateStatus.LicenseCenterAlreadyRunning, TicketInfo.eUpdateStatus.Error },
            dongle.TicketInfos.ConvertAll(t => t.UpdateStatus).ToArray());
        // Licences of the ticket on the dongle mean it is active.
        Assert.Equal(ActivationResult.Success, dongle.TicketInfos[0].ActivationResult);
        Assert.Equal(ActivationResult.CommunicationProblem, dongle.TicketInfos[1].ActivationResult);
    }

    [Fact]
    public void WithoutRegistrationDataTheActivationAsksForAnAccount()
    {
        File.WriteAllText(mFile,
            "<licensecenter><output><dongles><dongle serial=\"3-1234567\"><tickets><ticket id=\"AAAAA\" /></tickets></dongle></dongles>" +
            "<message>Registration data invalid: 'Company' must be filled at least.</message></output></licensecenter>");

        Assert.Equal(ActivationResult.NoAccount, LicenseCenterCommands.ReadResult(mFile).DongleInfos[0].TicketInfos[0].ActivationResult);
    }

    [Fact]
    public void WithNoDongleTheLicenceCentreListsNone()
    {
        // getticketids without a dongle writes an empty list; the dongle step then asks for one.
        File.WriteAllText(mFile, "<licensecenter><input><command>getticketids</command></input><output><dongles /></output></licensecenter>");
        LicenseResultInfo result = LicenseCenterCommands.ReadResult(mFile);
        Assert.Empty(result.DongleInfos);

        // activatetickets and updatedongle leave the file without output when no dongle is found.
        File.WriteAllText(mFile, "<licensecenter><input><command>updatedongle</command></input></licensecenter>");
        Assert.Null(LicenseCenterCommands.ReadResult(mFile));
    }
}
