/*
 * Presents one software update as a checkable list entry and exposes its fields with fallbacks for
 * missing values. At construction, the update's conditions are checked through App.Instance, and a
 * failure either collapses the item or disables it with a tooltip. DetermineFileSize then queries
 * a remote or local size, and a size of -1 marks an error that switches the item off. The size,
 * the existing-download check and IsDownloading together drive the download icon and the
 * animation.
 */
using draviLio.Serialization;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using zalviNor.Commands;
using zalviNor.Utilities;
using Sylenix.Utils;

namespace melreLor.Controls
{
  [DebuggerDisplay("{" + nameof(Title) + "}")]
  public sealed class SoftwareUpdateListItem : System.ComponentModel.INotifyPropertyChanged
  {
    #region Private Variables

    private readonly SoftwareUpdate mSoftwareUpdate;
    private long mFileSize;
    private bool mIsChecked;
    private bool mIsDownloading;
    /// <summary>
    /// Starts enabled; it is cleared by failed conditions or by a file-size error.
    /// </summary>
    private bool mIsEnabled = true;
    /// <summary>
    /// The default Visibility value is Visible.
    /// </summary>
    private Visibility mVisibility;
    private bool mIsSelected;
    private LocString mToolTip;

    #endregion Private Variables

    #region Constructor

    public SoftwareUpdateListItem(SoftwareUpdate softwareUpdate)
    {
      mSoftwareUpdate = softwareUpdate;

      ToggleIsCheckedCommand = new RelayCommand(Execute_ToggleIsCheckedCommand);

      var app = App.Instance;

      // Without an application instance no conditions are checked, and the item stays visible and
      // enabled.
      if (app is null) return;

      if (!app.AreAllConditionsValid(softwareUpdate, out var message, out var isHidden))
      {
        // Hidden failures remove the item from layout; other failures keep it visible but
        // disabled, with the message as tooltip.
        if (isHidden)
        {
          Visibility = Visibility.Collapsed;
        }
        else
        {
          IsEnabled = false;
          ToolTip = message;
        }
      }
    }

    #endregion Constructor

    #region Commands

    public RelayCommand ToggleIsCheckedCommand { get; set; }

    private void Execute_ToggleIsCheckedCommand()
    {
      IsChecked = !IsChecked;
    }

    #endregion Commands

    #region Interface INotifyPropertyChanged

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
    {
      // Null or empty names are dropped, so this method never raises an all-properties refresh.
      if (string.IsNullOrEmpty(propertyName)) return;
      PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
    }

    #endregion Interface INotifyPropertyChanged

    public string AppId
    {
      get
      {
        if (!string.IsNullOrEmpty(mSoftwareUpdate?.AppId)) return mSoftwareUpdate.AppId;
        return string.Empty;
      }
    }

    public string Description
    {
      get
      {
        if (!string.IsNullOrEmpty(mSoftwareUpdate?.Description)) return mSoftwareUpdate.Description;
        return UndefinedString;
      }
    }

    /// <summary>
    /// Leaves -1 when the URL has no file name containing a dot or when the size query throws.
    /// Which size is read depends on HasToBeDownloaded, which reads the current FileSize, so after
    /// an earlier -1 the local size is queried instead of the remote one.
    /// </summary>
    public void DetermineFileSize()
    {
      var theFileSize = -1L;

      if (LocalFilename.Length > 0)
      {
        try
        {
          theFileSize = HasToBeDownloaded ? App.Instance.GetRemoteFileSize(Url) : App.Instance.GetLocalFileSize(LocalFilename);
        }
        catch { /* ignored */ }
      }
      
      FileSize = theFileSize;
    }

    /// <summary>
    /// -1 is the error marker: it unchecks, disables and deselects the item and re-announces the
    /// properties computed from the size. Moving from -1 to a valid size updates only the size
    /// texts and does not re-enable the item.
    /// </summary>
    public long FileSize
    {
      get => mFileSize;
      set
      {
        if (mFileSize != value)
        {
          mFileSize = value;

          if (mFileSize == -1)
          {
            IsChecked = false;
            IsEnabled = false;
            IsSelected = false;
            NotifyPropertyChanged(nameof(HasToBeDownloaded));
            NotifyPropertyChanged(nameof(VisibilityDownloadIcon));
            NotifyPropertyChanged(nameof(VisibilityDownloadAnimation));
          }
          NotifyPropertyChanged(nameof(FileSize));
          NotifyPropertyChanged(nameof(FileSizeString));
        }
      }
    }

    public string FileSizeString
    {
      get
      {
        // 0, the initial value, shows nothing; other sizes are formatted by the Windows shell
        // helper into a short unit string such as KB or MB, within a 20-character buffer.
        switch (mFileSize)
        {
          case -1:
            return MultiLanguageUtil.TranslateStringID("UpdateCenter_Label_Error", "(error)");
          case 0:
            return string.Empty;
          default:
          {
            var sb = new StringBuilder(20);
            StrFormatByteSize(mFileSize, sb, 20);
            return sb.ToString();
          }
        }
      }
    }

    /// <summary>
    /// True only when no downloaded copy exists and the size is not the error marker.
    /// </summary>
    public bool HasToBeDownloaded => !App.Instance.DownloadedFileExists(this) && mFileSize > -1;

    public bool IsChecked
    {
      get => mIsChecked;
      set
      {
        if (mIsChecked != value)
        {
          mIsChecked = value;
          NotifyPropertyChanged();
        }
      }
    }

    public bool IsDownloading
    {
      get => mIsDownloading;
      set
      {
        if (mIsDownloading != value)
        {
          mIsDownloading = value;
          NotifyPropertyChanged();
          NotifyPropertyChanged(nameof(VisibilityDownloadIcon));
          NotifyPropertyChanged(nameof(VisibilityDownloadAnimation));
        }
      }
    }

    public bool IsEnabled
    {
      get => mIsEnabled;
      set
      {
        if (mIsEnabled != value)
        {
          mIsEnabled = value;
          NotifyPropertyChanged();
        }
      }
    }

    public Visibility Visibility
    {
      get => mVisibility;
      set
      {
        if (mVisibility != value)
        {
          mVisibility = value;
          NotifyPropertyChanged();
        }
      }
    }

    public bool IsSelected
    {
      get => mIsSelected;
      set
      {
        if (mIsSelected != value)
        {
          mIsSelected = value;
          NotifyPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Taken from the URL's local path; a last segment without a dot, such as a folder name, gives
    /// an empty string, which DetermineFileSize treats as having no file.
    /// </summary>
    public string LocalFilename
    {
      get
      {
        if (Url == null) return string.Empty;
        var theFilename = System.IO.Path.GetFileName(Url.LocalPath);
        if (theFilename != null && theFilename.Contains(".")) return theFilename;
        return string.Empty;
      }
    }

    public string Overlay
    {
      get
      {
        if (!string.IsNullOrEmpty(mSoftwareUpdate?.Overlay)) return mSoftwareUpdate.Overlay;
        return string.Empty;
      }
    }

    public string Parameters
    {
      get
      {
        if (mSoftwareUpdate?.Parameters != null) return mSoftwareUpdate.Parameters;
        return string.Empty;
      }
    }

    /// <summary>
    /// The update's product class is itself used as the string ID to translate; without one the
    /// localized "Others" group is used.
    /// </summary>
    public string ProductClass
    {
      get
      {
        if (!string.IsNullOrEmpty(mSoftwareUpdate?.ProductClass))
          return MultiLanguageUtil.TranslateStringID(mSoftwareUpdate.ProductClass);

        // Default
        return MultiLanguageUtil.TranslateStringID("UpdateCenter_ProductClass_others", "Others");
      }
    }

    public string Title
    {
      get
      {
        if (!string.IsNullOrEmpty(mSoftwareUpdate?.Title)) return mSoftwareUpdate.Title;
        return UndefinedString;
      }
    }

    public LocString ToolTip
    {
      get => mToolTip;
      set
      {
        if (mToolTip != value)
        {
          mToolTip = value;
          NotifyPropertyChanged();
        }
      }
    }

    /// <summary>
    /// A null, relative or malformed URL string makes the Uri constructor throw, so this returns
    /// null instead; LocalFilename depends on that null.
    /// </summary>
    public Uri Url
    {
      get
      {
        try
        {
          return new Uri(mSoftwareUpdate?.Url);
        }
        catch
        {
          return null;
        }
      }
    }

    /// <summary>
    /// A missing or unparsable version becomes 0.0.
    /// </summary>
    public Version Version
    {
      get
      {
        Version version;
        return Version.TryParse(mSoftwareUpdate?.Version, out version) ? version : new Version();
      }
    }

    /// <summary>
    /// Hidden rather than Collapsed when no download is needed, so the icon keeps its layout space;
    /// while downloading it collapses and the animation takes its place.
    /// </summary>
    public Visibility VisibilityDownloadIcon
    {
      get
      {
        if (!HasToBeDownloaded) return Visibility.Hidden;
        return IsDownloading ? Visibility.Collapsed : Visibility.Visible;
      }
    }

    public Visibility VisibilityDownloadAnimation
    {
      get
      {
        if (!HasToBeDownloaded) return Visibility.Collapsed;
        return IsDownloading ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Placeholder for a missing description or title.
    /// </summary>
    private const string UndefinedString = "???";

    /// <summary>
    /// Shell function that writes a byte count into the supplied buffer as a size string.
    /// </summary>
    [DllImport("Shlwapi.dll", CharSet = CharSet.Auto)]
    public static extern int StrFormatByteSize(long fileSize, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer, int bufferSize);
  }
}
