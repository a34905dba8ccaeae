using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using fensaNor.CommandLine;
using zalviNor.DataBinding;

namespace fensaNor.Communication
{
  /// <summary>
  /// Drives the licence centre through its command file: the request (input: tickets and command)
  /// is written to a file, "renveDor.exe -commandfile:FILE -hidden" runs it from the licence
  /// centre's folder and writes its result into the file's output: the dongles, their tickets
  /// (with update status and licences) and a message.
  /// </summary>
  public sealed class LicenseCenterCommands
  {
    private const string LicenseCenterExe = "renveDor.exe";

    private static LicenseCenterCommands mInstance;

    public static LicenseCenterCommands Instance
    {
      get
      {
        if (mInstance == null)
        {
          mInstance = new LicenseCenterCommands();
        }
        return mInstance;
      }
    }

    private LicenseCenterCommands()
    {
    }

    /// <summary>
    /// The result of the last command.
    /// </summary>
    public LicenseResultInfo ResultInfo { get; private set; }

    /// <summary>
    /// The licence centre's folder: the -LicenseCenterLocation: argument, else this program's own.
    /// </summary>
    public string LicenseCenterFolder
    {
      get
      {
        string location = CommandLineHandler.GetInstance().LicenseCenterLocation;
        return string.IsNullOrEmpty(location) ? Path.GetDirectoryName(typeof(LicenseCenterCommands).Assembly.Location) : location;
      }
    }

    public bool GetTicketIDs(out LicenseResultInfo resultInfo, out string errorMessage)
    {
      return Run("getticketids", null, out resultInfo, out errorMessage);
    }

    public bool ActivateTickets(List<TicketInfo> tickets, out LicenseResultInfo resultInfo, out string errorMessage)
    {
      return Run("activatetickets", tickets, out resultInfo, out errorMessage);
    }

    /// <summary>
    /// Updates the licences of the connected dongles.
    /// </summary>
    public bool UpdateTickets(List<TicketInfo> tickets, out LicenseResultInfo resultInfo, out string errorMessage)
    {
      return Run("updatedongle", tickets, out resultInfo, out errorMessage);
    }

    /// <summary>
    /// False, with the reason, when the licence centre cannot be started or writes no result.
    /// </summary>
    private bool Run(string command, List<TicketInfo> tickets, out LicenseResultInfo resultInfo, out string errorMessage)
    {
      string file = Path.Combine(Path.GetTempPath(), "fensaNor_" + Guid.NewGuid().ToString("N") + ".xml");
      try
      {
        WriteRequest(file, command, tickets);

        string arguments = "\"-commandfile:" + file + "\" -hidden";
        string overlay = CommandLineHandler.GetInstance().Overlay;
        if (!string.IsNullOrEmpty(overlay))
        {
          arguments += " -overlay:" + overlay;
        }

        int exitCode;
        using (Process process = Process.Start(new ProcessStartInfo(Path.Combine(LicenseCenterFolder, LicenseCenterExe), arguments) { UseShellExecute = false }))
        {
          process.WaitForExit();
          exitCode = process.ExitCode;
        }

        resultInfo = ReadResult(file);
        ResultInfo = resultInfo ?? new LicenseResultInfo { DongleInfos = new List<DongleInfo>() };
        if (resultInfo == null)
        {
          errorMessage = string.Format("The license center wrote no result (exit code {0}).", exitCode);
          return false;
        }
        errorMessage = resultInfo.Message;
        return true;
      }
      catch (Exception ex)
      {
        resultInfo = null;
        ResultInfo = new LicenseResultInfo { DongleInfos = new List<DongleInfo>() };
        errorMessage = ex.Message;
        return false;
      }
      finally
      {
        File.Delete(file);
      }
    }

    /// <summary>
    /// Writes the request: &lt;licensecenter&gt;&lt;input&gt;&lt;tickets&gt;&lt;ticket&gt;ID&lt;/ticket&gt;…&lt;/tickets&gt;&lt;command&gt;COMMAND&lt;/command&gt;&lt;/input&gt;&lt;/licensecenter&gt;.
    /// </summary>
    public static void WriteRequest(string file, string command, List<TicketInfo> tickets)
    {
      XmlDocument doc = new XmlDocument();
      XmlElement input = (XmlElement)doc.AppendChild(doc.CreateElement("licensecenter")).AppendChild(doc.CreateElement("input"));
      XmlElement ticketsNode = (XmlElement)input.AppendChild(doc.CreateElement("tickets"));
      foreach (TicketInfo ticket in tickets ?? new List<TicketInfo>())
      {
        if (!string.IsNullOrEmpty(ticket?.ID))
        {
          ticketsNode.AppendChild(doc.CreateElement("ticket")).InnerText = ticket.ID;
        }
      }
      input.AppendChild(doc.CreateElement("command")).InnerText = command;
      doc.Save(file);
    }

    /// <summary>
    /// Reads the output of the command file; null when there is none. A ticket carries the
    /// update status written for it (Error when none), and counts as activated when licences of
    /// it are on the dongle.
    /// </summary>
    public static LicenseResultInfo ReadResult(string file)
    {
      XmlDocument doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.Load(file);
      XmlNode output = doc.DocumentElement?.SelectSingleNode("output");
      if (output == null)
      {
        return null;
      }

      string message = output.SelectSingleNode("message")?.InnerText ?? string.Empty;
      var result = new LicenseResultInfo { Message = message, DongleInfos = new List<DongleInfo>() };
      foreach (XmlElement dongle in output.SelectNodes("dongles/dongle"))
      {
        var dongleInfo = new DongleInfo { Serial = dongle.GetAttribute("serial") };
        foreach (XmlElement ticket in dongle.SelectNodes("tickets/ticket"))
        {
          TicketInfo.eUpdateStatus updateStatus;
          if (!Enum.TryParse(ticket.GetAttribute("updateStatus"), out updateStatus))
          {
            updateStatus = TicketInfo.eUpdateStatus.Error;
          }

          ActivationResult activation = ActivationResult.CommunicationProblem;
          if (ticket.SelectSingleNode("license") != null)
          {
            activation = ActivationResult.Success;
          }
          else if (message.Contains("Registration data invalid"))
          {
            activation = ActivationResult.NoAccount;
          }

          dongleInfo.TicketInfos.Add(new TicketInfo { ID = ticket.GetAttribute("id"), UpdateStatus = updateStatus, ActivationResult = activation });
        }
        result.DongleInfos.Add(dongleInfo);
      }
      return result;
    }
  }
}
