/*
 * Wraps one SoftwareUpdate record for display in an update list, turning missing or unparsable
 * values into fallbacks such as "???", empty strings, a null Url or version 0.0. Whether the
 * update is allowed is decided once in the constructor by asking the running App, which also
 * supplies file sizes and checks for downloaded files. The file size starts at 0 and is only
 * filled when DetermineFileSize is called; the value -1 marks a failed lookup. The check, enable
 * and selection flags and the download icon and animation visibilities all follow from FileSize,
 * HasToBeDownloaded and IsDownloading, and each change raises PropertyChanged for the bound view.
 */
using draviLio.Serialization;
using Sylenix.Utils;
using zalviNor.Commands;
using zalviNor.Utilities;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

namespace melreLor.Controls
{
   [DebuggerDisplay("{Title}")]
   public sealed class SoftwareUpdateListItem : INotifyPropertyChanged
   {
      #region Constant fields

      /// <summary>
      /// Returned by Description and Title when the update is null or the field is empty.
      /// </summary>
      private const string UndefinedString = "???";

      #endregion // Constant fields

      #region Private fields

      /// <summary>
      /// May be null: every getter reads it through ?. so a null update yields the fallback values
      /// instead of throwing.
      /// </summary>
      private readonly SoftwareUpdate mSoftwareUpdate;
      /// <summary>
      /// 0 until DetermineFileSize runs, so FileSizeString is empty at first; -1 means the size
      /// could not be found.
      /// </summary>
      private long mFileSize;
      private bool mIsChecked;
      private bool mIsDownloading; 
      /// <summary>
      /// Starts true; cleared by the constructor when conditions fail and by FileSize when it
      /// becomes -1.
      /// </summary>
      private bool mIsEnabled = true;
      private bool mIsSelected;
      private LocString mToolTip;

      #endregion // Private fields

      #region External function definitions

      /// <summary>
      /// Shlwapi function that writes a byte count as a short size string (bytes, KB, MB and so on)
      /// into buffer, limited to bufferSize characters.
      /// </summary>
      [DllImport("Shlwapi.dll", CharSet = CharSet.Auto)]
      public static extern int StrFormatByteSize(long fileSize
         , [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer, int bufferSize);

      #endregion // External function definitions

      #region Constructor

      public SoftwareUpdateListItem(SoftwareUpdate softwareUpdate)
      {
         mSoftwareUpdate = softwareUpdate;
         
         this.ToggleIsCheckedCommand = new RelayCommand(this.Execute_ToggleIsCheckedCommand);

         // Application.Current must be an App here; when a condition fails, the returned tooltip
         // explains why and the item stays disabled.
         if (!this.CurrentApplication.AreAllConditionsValid(softwareUpdate, out LocString toolTip))
         {
            this.IsEnabled = false;
            this.ToolTip = toolTip;
         }
      }

      #endregion // Constructor

      #region Properties

      /// <summary>
      /// The as-cast yields null when the current application is not an App.
      /// </summary>
      private App CurrentApplication => (System.Windows.Application.Current as App);

      #endregion

      #region Command: ToggleIsChecked

      /// <summary>
      /// Gets/sets a field value with the <see cref="RelayCommand"/> to toggle IsChecked.
      /// </summary>
      public RelayCommand ToggleIsCheckedCommand { get; set; }

      /// <summary>
      /// Method to invoke when the ToggleIsCheckedCommand command is executed.
      /// </summary>
      private void Execute_ToggleIsCheckedCommand()
      {
         // Goes through the setter so PropertyChanged is raised.
         this.IsChecked = !this.IsChecked;
      }

      #endregion // Command: ToggleIsChecked

      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// CallerMemberName fills in the calling property's name; a null or empty name raises
      /// nothing.
      /// </summary>
      public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
      {
         var propertyNameMissing = (string.IsNullOrEmpty(propertyName));

         if (propertyNameMissing)
         {
            return;
         }

         this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }

      /// <summary>
      /// Gets the ID of the software update.
      /// </summary>
      public string AppId
      {
         get
         {
            if (!string.IsNullOrEmpty(mSoftwareUpdate?.AppId))
            {
               return mSoftwareUpdate.AppId;
            }
            return string.Empty;
         }
      }

      /// <summary>
      /// Gets the description of the software update.
      /// </summary>
      public string Description
      {
         get
         {
            if (!string.IsNullOrEmpty(mSoftwareUpdate?.Description))
            {
               return mSoftwareUpdate.Description;
            }
            return UndefinedString;
         }
      }

      /// <summary>
      /// Determines the file size.
      /// </summary>
      public void DetermineFileSize()
      {
         // -1 stays when LocalFilename is empty (no URL, or no dot in the file name) or when the
         // size lookup throws.
         long fileSize = -1;
         if (this.LocalFilename.Length > 0)
         {
            try
            {
               // HasToBeDownloaded reads the previous mFileSize: after an earlier -1 it is false,
               // so the local file size is asked for instead of the remote one.
               fileSize = this.HasToBeDownloaded ? CurrentApplication.GetRemoteFileSize(this.Url) : CurrentApplication.GetLocalFileSize(this.LocalFilename);
            }
            // ReSharper disable once RedundantEmptyGeneralCatchClause
            catch { }
         }

         this.FileSize = fileSize;
      }

      /// <summary>
      /// Gets the file size in bytes.
      /// </summary>
      public long FileSize
      {
         get => this.mFileSize;

         set
         {
            if (mFileSize != value)
            {
               this.mFileSize = value;
               // A failed size disables the item and unchecks and deselects it; HasToBeDownloaded
               // becomes false, so the download properties are raised again.
               if (mFileSize == -1)
               {
                  this.IsChecked = false;
                  this.IsEnabled = false;
                  this.IsSelected = false;
                  this.NotifyPropertyChanged(nameof(HasToBeDownloaded));
                  this.NotifyPropertyChanged(nameof(VisibilityDownloadIcon));
                  this.NotifyPropertyChanged(nameof(VisibilityDownloadAnimation));
               }

               // CallerMemberName makes this raise "FileSize".
               this.NotifyPropertyChanged();
               this.NotifyPropertyChanged(nameof(this.FileSizeString));
            }
         }
      }

      public string FileSizeString
      {
         get
         {
            switch (mFileSize)
            {
               // The values 0 and -1 are handled before formatting, so only other sizes reach the
               // native call.
               case -1:
                  return MultiLanguageUtil.TranslateStringID("UpdateCenter_Label_Error", "(error)");
               case 0:
                  return string.Empty;
               default:
                  var formatString = new StringBuilder(20);
                  // Writes at most 20 characters, for example 1536 bytes becomes a size string in
                  // KB.
                  StrFormatByteSize(this.mFileSize, formatString, 20);

                  return formatString.ToString();
            }
         }
      }

      /// <summary>
      /// False when the file is already downloaded or when the size lookup failed.
      /// </summary>
      public bool HasToBeDownloaded => (!this.CurrentApplication.DownloadedFileExists(this)) && (mFileSize > -1);

      /// <summary>
      /// Gets/sets whether the Item is currently checked.
      /// </summary>
      public bool IsChecked
      {
         get => mIsChecked;
         set
         {
            if (mIsChecked != value)
            {
               mIsChecked = value;
               this.NotifyPropertyChanged(nameof(IsChecked));
            }
         }
      }

      /// <summary>
      /// Gets/sets whether this item is downloading.
      /// </summary>
      public bool IsDownloading
      {
         get => mIsDownloading;
         set
         {
            if (mIsDownloading != value)
            {
               mIsDownloading = value;
               this.NotifyPropertyChanged(nameof(IsDownloading));
               this.NotifyPropertyChanged(nameof(VisibilityDownloadIcon));
               this.NotifyPropertyChanged(nameof(VisibilityDownloadAnimation));
            }
         }
      }

      /// <summary>
      /// Gets/sets whether the Item is Enabled in List.
      /// </summary>
      public bool IsEnabled
      {
         get => mIsEnabled;
         set
         {
            if (mIsEnabled != value)
            {
               mIsEnabled = value;
               this.NotifyPropertyChanged(nameof(IsEnabled));
            }
         }
      }

      /// <summary>
      /// Gets/sets whether the item is currently selected in the list.
      /// </summary>
      public bool IsSelected
      {
         get => mIsSelected;
         set
         {
            if (mIsSelected != value)
            {
               mIsSelected = value;
               this.NotifyPropertyChanged(nameof(IsSelected));
            }
         }
      }

      /// <summary>
      /// Gets the file name of the update's URL,
      /// or an empty string if there is no URL or the file name has no extension.
      /// </summary>
      public string LocalFilename
      {
         get
         {
            if (this.Url == null)
            {
               return string.Empty;
            }

            // Takes the last path segment, so a path ending in /dir/setup.exe gives "setup.exe",
            // while one ending in /dir/ gives "", which has no dot and returns empty.
            string result = Path.GetFileName(this.Url.LocalPath);
            if (result != null && result.Contains("."))
            {
               return result;
            }
            return string.Empty;
         }
      }

      /// <summary>
      /// Gets the Overlay of the software update
      /// </summary>
      public string Overlay
      {
         get
         {
            if (!string.IsNullOrEmpty(this.mSoftwareUpdate?.Overlay))
            {
               return this.mSoftwareUpdate.Overlay;
            }
            return string.Empty;
         }
      }

      /// <summary>
      /// Gets the parameters.
      /// </summary>
      public string Parameters
      {
         get
         {
            if (mSoftwareUpdate?.Parameters != null)
            {
               return mSoftwareUpdate.Parameters;
            }
            return string.Empty;
         }
      }

      /// <summary>
      /// Gets the product class.
      /// </summary>
      public string ProductClass
      {
         get
         {
            if (!string.IsNullOrEmpty(mSoftwareUpdate?.ProductClass))
            {
               // The ProductClass value is used directly as the translation string ID.
               return MultiLanguageUtil.TranslateStringID(mSoftwareUpdate.ProductClass);
            }
            return MultiLanguageUtil.TranslateStringID("UpdateCenter_ProductClass_others", "Others");
         }
      }

      /// <summary>
      /// Gets the title of the software update.
      /// </summary>
      public string Title
      {
         get
         {
            if (!string.IsNullOrEmpty(mSoftwareUpdate?.Title))
            {
               return mSoftwareUpdate.Title;
            }
            return UndefinedString;
         }
      }

      /// <summary>
      /// Gets/sets toolTip for lbxComponents
      /// </summary>
      public LocString ToolTip
      {
         get => this.mToolTip;

         set
         {
            // Reference comparison, so assigning a new LocString with the same text still raises
            // the event.
            if (!object.ReferenceEquals(this.mToolTip, value))
            {
               this.mToolTip = value;
               this.NotifyPropertyChanged();
            }
         }
      }

      /// <summary>
      /// Gets the URL of the software update, or <c>null</c> if it is missing or invalid.
      /// </summary>
      public Uri Url
      {
         get
         {
            try
            {
               // A null, relative or malformed URL string makes the Uri constructor throw, which
               // becomes null.
               return new Uri(this.mSoftwareUpdate?.Url);
            }
            catch { return null; }
         }
      }

      /// <summary>
      /// Gets the version of the software updated.
      /// </summary>
      public Version Version
      {
         // An unparsable or null version string gives 0.0.
         get => Version.TryParse(mSoftwareUpdate?.Version, out Version version) ? version : new Version();
      }

      /// <summary>
      /// Visible when a download is pending and idle, Collapsed while it runs, Hidden (space kept
      /// in the layout) when nothing needs downloading.
      /// </summary>
      public Visibility VisibilityDownloadIcon
      {
         get
         {
            if (this.HasToBeDownloaded)
            {
               if (this.IsDownloading == false)
               {
                  return Visibility.Visible;
               }

               return Visibility.Collapsed;
            }
            return Visibility.Hidden;
         }
      }

      /// <summary>
      /// Shown only while a pending download is running.
      /// </summary>
      public Visibility VisibilityDownloadAnimation
      {
         get
         {
            if (this.HasToBeDownloaded)
            {
               return this.IsDownloading == false ? Visibility.Collapsed : Visibility.Visible;
            }
            return Visibility.Collapsed;
         }
      }
   }
}
