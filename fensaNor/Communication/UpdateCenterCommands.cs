using System;
using System.Diagnostics;
using System.IO;
using fensaNor.CommandLine;
using Sylenix.Utils;

namespace fensaNor.Communication
{
  /// <summary>
  /// Drives the update centre: "melreLor.exe -AppId:… -Page:Components -UiMode:Sparse" from the
  /// update centre's folder installs the components, and its exit code is the outcome. Default
  /// settings are written the way the program's own settings are (Sylenix application settings).
  /// </summary>
  public sealed class UpdateCenterCommands
  {
    private const string UpdateCenterExe = "melreLor.exe";

    private static UpdateCenterCommands mInstance;

    private Process mProcess;

    public delegate void UpdateCenterWindowShownHandler(bool shown);

    /// <summary>
    /// True when the update centre's window comes up, false when it is gone.
    /// </summary>
    public event UpdateCenterWindowShownHandler UpdateCenterWindowShown;

    public static UpdateCenterCommands Instance
    {
      get
      {
        if (mInstance == null)
        {
          mInstance = new UpdateCenterCommands();
        }
        return mInstance;
      }
    }

    private UpdateCenterCommands()
    {
    }

    public ComponentInstallation ResultInfo { get; private set; }

    /// <summary>
    /// The update centre's folder: the -UpdateCenterLocation: argument, else this program's own.
    /// </summary>
    public string UpdateCenterFolder
    {
      get
      {
        string location = CommandLineHandler.GetInstance().UpdateCenterLocation;
        return string.IsNullOrEmpty(location) ? Path.GetDirectoryName(typeof(UpdateCenterCommands).Assembly.Location) : location;
      }
    }

    /// <summary>
    /// Writes the program's settings file (ApplicationData\SYLENIX\AppId\[overlay_]settings.xml)
    /// with the defaults of the settings definitions, keeping values already set.
    /// </summary>
    public bool WriteDefaultSettings(out string result)
    {
      result = string.Empty;
      try
      {
        CommandLineHandler commandLine = CommandLineHandler.GetInstance();
        var application = new Sylenix.AppBase.Application(commandLine.AppId);
        application.InitOverlay(commandLine.Overlay);
        application.InitClassModel();
        application.LoadAppSettings();
        application.SaveAppSettings();
        return true;
      }
      catch (Exception ex)
      {
        result = ex.Message;
        return false;
      }
    }

    /// <summary>
    /// Runs the update centre until it ends; progress is reported as it starts and ends.
    /// </summary>
    public bool UpdateComponents(out ComponentInstallation resultInfo, Action<ComponentInstallation> reportProgress, out string warningMessage)
    {
      CommandLineHandler commandLine = CommandLineHandler.GetInstance();
      resultInfo = ResultInfo = new ComponentInstallation { Status = InstallationStatus.Installing };
      warningMessage = string.Empty;
      reportProgress?.Invoke(resultInfo);

      string arguments = "-AppId:" + commandLine.AppId + " -Page:Components -UiMode:Sparse";
      if (!string.IsNullOrEmpty(commandLine.Overlay))
        arguments += " -Overlay:" + commandLine.Overlay;
      if (!string.IsNullOrEmpty(commandLine.InstallLocation))
        arguments += " \"-InstallLocation:" + commandLine.InstallLocation + "\"";
      if (!string.IsNullOrEmpty(commandLine.RegPath))
        arguments += " \"-RegPath:" + commandLine.RegPath + "\"";
      if (!string.IsNullOrEmpty(commandLine.Version))
        arguments += " -Version:" + commandLine.Version;
      if (!string.IsNullOrEmpty(commandLine.Language))
        arguments += " -s:language:" + commandLine.Language;

      int exitCode;
      try
      {
        using (mProcess = Process.Start(new ProcessStartInfo(Path.Combine(UpdateCenterFolder, UpdateCenterExe), arguments) { UseShellExecute = false }))
        {
          UpdateCenterWindowShown?.Invoke(true);
          mProcess.WaitForExit();
          exitCode = mProcess.ExitCode;
        }
      }
      catch (Exception ex)
      {
        resultInfo.Status = InstallationStatus.InstallationFailure;
        warningMessage = ex.Message;
        return false;
      }
      finally
      {
        mProcess = null;
        UpdateCenterWindowShown?.Invoke(false);
      }

      if (exitCode == ExitCode.EXC_OK())
        resultInfo.Status = InstallationStatus.Success;
      else if (exitCode == ExitCode.EXC_INSTRUN())
        resultInfo.Status = InstallationStatus.UpdateCenterAlreadyRunning;
      else
      {
        resultInfo.Status = InstallationStatus.InstallationFailure;
        warningMessage = string.Format("The update center ended with exit code {0}.", exitCode);
      }
      resultInfo.ProgressPercentage = 100;
      reportProgress?.Invoke(resultInfo);
      return true;
    }

    /// <summary>
    /// Brings a running update centre to the front when the wizard's window is activated.
    /// </summary>
    public void OnMainWindowActivated()
    {
      Process process = mProcess;
      if (process != null && !process.HasExited)
      {
        App.SwitchToThisWindow(process.MainWindowHandle, true);
      }
    }
  }
}
