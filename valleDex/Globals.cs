using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using Sylenix.AppBase;
using Sylenix.Dental;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Graphics;
using valleDex.AppLogic;
using landaRex;
using zalviNor;
using zalviNor.Converter;
using zalviNor.Utilities;
using InfoBox;

namespace valleDex
{
  /// <summary>
  /// Application-wide settings and paths for the garraren, reached through the base
  /// singleton.
  /// </summary>
  public sealed partial class Globals : alroTia.Globals
  {
    public static Globals Create()
    {
      return new Globals();
    }

    public static Globals GetInstance()
    {
      return zalviNor.Globals.GetInstance() as Globals;
    }

    private Globals()
    {
      try
      {
        // These static events now reference this instance, so its handlers answer for the whole
        // fmInterfaceBase layer.
        fmInterfaceBase.Globals.GetCommandContextEvent += OnGetCommandContextEvent;
        fmInterfaceBase.Globals.GetApplicationHWNDEvent += OnGetApplicationHWNDEvent;
        fmInterfaceBase.Globals.GetImageFolders += OnGetImageFolders;

        // The icon name is resolved through the overlay lookup in ImagesPath; any failure here is
        // caught and shown as an error box instead of stopping construction.
        System.Drawing.Icon icon = PathUtil.GetIcon(ImagesPath, fmInterfaceBase.Globals.GetOverlayIconName(ImagesPath, AppIconFilename));
        if (icon != null)
        {
          InformationBoxForm.DefaultIcon = icon;
        }
      }
      catch (Exception exception)
      {
        App.Instance.ShowMessageBox(fmInterfaceBase.Globals.GetOverlayIconName(ImagesPath, AppIconFilename) + " is not a valid icon.\n\n" + exception.Message, InformationBoxIcon.Error);
      }
    }

    private const string AppIconFilename = "ProductionCenter.ico";
    public const string FileSuffixDone = ".done";
    public const string FileSuffixDelete = ".delete";

    #region Producation Center specific Properties
    /// <summary>
    /// returns the filepath for the done/failed batches
    /// </summary>
    public string ActivityLogFilePath
    {
      get
      {
        // Reading ActivityLogPath creates the Activity Log folder if needed, so this path always
        // has an existing parent.
        return Path.Combine(ActivityLogPath, @"Batches.xml");
      }
    }

    /// <summary>
    /// returns the path for the activity-directory
    /// </summary>
    public string ActivityLogPath
    {
      get
      {
        // The folder is created on every read where it is missing, so callers can write into it
        // directly.
        string path = Path.Combine(AppSettings.ProductionCenterPath, "Activity Log");
        if (!Directory.Exists(path))
        {
          Directory.CreateDirectory(path);
        }

        return path;
      }
    }

    public override string Copyright
    {
      get
      {
        StringBuilder copyright = new StringBuilder();

        AppGlobals settings = Sylenix.AppBase.Application.Instance.AppSettings;
        if (settings != null)
        {
          // Predecessor and successor texts come from the settings object cast to Properties; they
          // are skipped when missing or empty.
          string predecessorValue = ((Sylenix.Dental.Properties)settings).GetValue("aboutTextPredecessor") as string;
          if (!string.IsNullOrEmpty(predecessorValue))
          {
            copyright.AppendLine(predecessorValue);
          }

          copyright.AppendLine(TranslatedAppName);
          copyright.Append(MultiLanguageUtil.TranslateStringID("Form_Dialog_About_Version", "Version"));
          copyright.Append(": ");
          copyright.Append(settings.AppVersion());
          copyright.AppendLine();
          copyright.AppendLine();
        }

        copyright.Append("Copyright ");
        copyright.Append("\u00a9");
        copyright.Append("2025 by SYLENIX! Technology GmbH");

        if (settings != null)
        {
          string successorValue = ((Sylenix.Dental.Properties)settings).GetValue("aboutTextSuccessor") as string;
          if (!string.IsNullOrEmpty(successorValue))
          {
            copyright.AppendLine();
            copyright.Append(successorValue);
          }
        }

        // Settings texts may hold the literal characters backslash-r-backslash-n or backslash-n;
        // the two-character form is replaced first, otherwise a stray "\r" would be left in front
        // of each new line.
        return copyright.ToString().Replace(@"\r\n", Environment.NewLine).Replace(@"\n", Environment.NewLine);
      }
    }

    public override ImageSource AppIcon
    {
      get
      {
        return ImageConverter.ConvertImage(AppIconFilename);
      }
    }

    public override List<string> ImagesPath
    {
      get
      {
        // Two relative image folders specific to this application are appended after the base
        // entries.
        List<string> path = base.ImagesPath;
        path.Add(@"..\..\config\Images\Base17");
        path.Add(@"..\..\config\Images\ProductionCenter");
        return path;
      }
    }

    /// <summary>
    /// returns the path for the thumbnails-directory
    /// </summary>
    public string ThumbnailsPath
    {
      get
      {
        string path = Path.Combine(AppSettings.ProductionCenterPath, "Thumbnails");
        if (!Directory.Exists(path))
        {
          Directory.CreateDirectory(path);
        }

        return path;
      }
    }
    #endregion

    public override string TranslatedAppName
    {
      get
      {
        return MultiLanguageUtil.TranslateStringID("ProductionCenter_ProductionCenter", "FM GarraRen");
      }
    }

    /// <summary>
    /// Example: propName "Color" with val "Red" gives "Color_Red_24"; a non-string or null val
    /// gives "Color_24"; an empty propName is handed to the base class.
    /// </summary>
    public override string GetPropertyValueImageFile(string propName, object val)
    {
      if (!string.IsNullOrEmpty(propName))
      {
        StringBuilder imageFile = new StringBuilder();
        imageFile.Append(propName);
        imageFile.Append("_");
        if (val != null && val is string)
        {
          imageFile.Append((string)val);
          imageFile.Append("_");
        }

        // Appends the digits "24" as text.
        imageFile.Append(24);

        return imageFile.ToString();
      }

      return base.GetPropertyValueImageFile(propName, val);
    }

    #region Private properties/methods

    /// <summary>
    /// Created lazily by GetCommandContext and then shared with every caller of the
    /// GetCommandContextEvent.
    /// </summary>
    private CommandContext mCommandContext;

    private CommandContext OnGetCommandContextEvent()
    {
      return GetCommandContext();
    }

    private System.Windows.Forms.IWin32Window OnGetApplicationHWNDEvent()
    {
      // Wraps the main WPF window so that WinForms APIs can use it as an owner window.
      return new Wpf32Window(GetMainAppWindow());
    }

    private List<string> OnGetImageFolders()
    {
      return ImagesPath;
    }

    public override CommandContext GetCommandContext()
    {
      if (mCommandContext == null)
      {
        mCommandContext = new CommandContext(null);
      }

      return mCommandContext;
    }

    public sealed class Wpf32Window : System.Windows.Forms.IWin32Window
    {
      public Wpf32Window(Window wpfWindow)
      {
        // The handle is captured once at construction; WindowInteropHelper gives IntPtr.Zero if
        // the window has no native handle yet.
        Handle = new WindowInteropHelper(wpfWindow).Handle;
      }

      public IntPtr Handle { get; private set; }
    }
    #endregion
  }
}
