/*
 * Registers or removes the running executable in the current user's Windows Run key so that it
 * starts at logon. The value name is built from the app name, the overlay and the AppId.
 * IsAutoStart only checks whether that value exists. SetAutoStart(true) writes a command line made
 * of the executable path plus the appid, optional overlay and autostart switches. Before doing so,
 * it asks whether to replace another value whose command contains the same executable file name.
 * AppId, executable name and overlay are read once when the type is initialized, and the value
 * name is cached after its first use.
 */
using System;
using System.IO;
using System.Linq;
using Sylenix.Utils;
using Microsoft.Win32;
using Registry = Microsoft.Win32.Registry;
using landaRex;

namespace valleDex
{
  public sealed class AutoStart
  {
    private const string RegistryPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";
    /// <summary>
    /// Lowercased, or null when the option was not given; both public methods throw when it is
    /// empty.
    /// </summary>
    private static readonly string AppId = App.Instance.CommandLineOptions.AppId?.ToLower();
    /// <summary>
    /// Lowercased file name of the running executable, used as a case-insensitive substring to spot
    /// Run entries that already launch this program.
    /// </summary>
    private static readonly string ExeFilename = Path.GetFileName(Environment.GetCommandLineArgs()[0])?.ToLower();
    private static readonly string Overlay = App.Instance.CommandLineOptions.Overlay?.ToLower();
    /// <summary>
    /// Cached value name, filled on the first GetSubKeyName call and reused for the life of the
    /// process.
    /// </summary>
    private static string mSubKeyName;

    public static bool IsAutoStart()
    {
      // Opened read-only; a missing Run key simply means autostart is off.
      RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath, false);
      if (key == null)
      {
        return false;
      }

      // GetSubKeyName throws when AppId is empty, so this check throws too in that case.
      return key.GetValue(GetSubKeyName()) != null;
    }

    public static void SetAutoStart(bool value)
    {
      if (string.IsNullOrEmpty(AppId))
      {
        throw new Exception("AppId must not be null");
      }

      if (string.IsNullOrEmpty(ExeFilename))
      {
        throw new Exception("ExeFilename must not be null");
      }

      // Opened writable because the method sets or deletes a value; the key is created when it
      // does not exist yet.
      RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath, true);
      if (key == null)
      {
        key = Registry.CurrentUser.CreateSubKey(RegistryPath);
        if (key == null)
        {
          return;
        }
      }

      string subKeyName = GetSubKeyName();
      if (value)
      {
        // Looks for any value whose string data contains the executable name; non-string values
        // are ignored.
        string alreadyAssignedKey = key.GetValueNames().FirstOrDefault(n =>
        {
          string val = key.GetValue(n) as string;
          if (val == null)
          {
            return false;
          }

          return (bool?)val.ToLower()?.Contains(ExeFilename) == true;
        });

        foreach (string valueName in key.GetValueNames())
        {
          string val = key.GetValue(valueName) as string;
          if (val != null && val.ToLower().Contains(ExeFilename))
          {
            alreadyAssignedKey = valueName;
            break;
          }
        }

        // A match under our own value name is not asked about, because SetValue below simply
        // replaces it.
        if (alreadyAssignedKey != null && alreadyAssignedKey != subKeyName)
        {
          LocString message = new LocString("ProductionCenter_Message_AutoStartExists", "Autostart overwrites existing \"[name]\" assignment.\n\nContinue?");
          message.InsertParameter("name", alreadyAssignedKey);
          // Anything but Yes leaves the registry unchanged.
          if (App.Instance.ShowMessageBox(message.GetString(), InfoBox.InformationBoxButtons.YesNo, InfoBox.InformationBoxIcon.Question) != InfoBox.InformationBoxResult.Yes)
          {
            return;
          }

          key.TryDeleteValue(alreadyAssignedKey);
        }

        // Example: AppId "abc" and overlay "blue" give the executable path, "-appid:abc",
        // "-overlay:blue" and "-autostart", which are then quoted and joined into one string.
        var list = new System.Collections.Generic.List<string>
        {
          // path without optional, variable arguments
          Environment.GetCommandLineArgs()[0],
          "-" + nameof(CommandLineOptions.AppId).ToLower() + ":" + AppId
        };

        if (!string.IsNullOrEmpty(Overlay))
        {
          list.Add("-" + nameof(CommandLineOptions.Overlay).ToLower() + ":" + Overlay);
        }

        list.Add("-" + nameof(CommandLineOptions.AutoStart).ToLower());

        // Escaping keeps paths with spaces together as one argument when Windows later runs this
        // command line.
        string commandLine = CommandLineUtil.EscapeArguments(list.ToArray());
        key.SetValue(subKeyName, commandLine);
      }
      else
      {
        key.TryDeleteValue(subKeyName);
      }
    }

    private static string GetSubKeyName()
    {
      if (string.IsNullOrEmpty(AppId))
      {
        throw new Exception("AppId must not be null");
      }

      if (mSubKeyName == null)
      {
        string overlay = null;
        if (!string.IsNullOrEmpty(Overlay))
        {
          overlay = Overlay + '_';
        }

        // Example: AppName "X", overlay "blue", AppId "abc" gives "X (blue_abc)"; without an
        // overlay it is "X (abc)".
        mSubKeyName = App.Instance.AppName + " (" + overlay + AppId + ")";
      }

      return mSubKeyName;
    }
  }
}
