/*
 * Tracks whether the news, component and software-update XML downloads are finished and shows them
 * to the view as one combined flag. Each of the three flags can be set from outside but read only
 * inside the class, and each change raises PropertyChanged only for IsXmlDownloadDone.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace melreLor.Controls
{
   public sealed class UpdateCenterViewModel : INotifyPropertyChanged
   {
      public event PropertyChangedEventHandler PropertyChanged;

      private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
      {
         bool propertyNameMissing = (string.IsNullOrEmpty(propertyName));

         if (propertyNameMissing)
         {
            return;
         }

         PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }

      #region IsXmlDownloadDone property

      public bool IsXmlDownloadDone
      {
         // True only when all three flags are set; with news and components done but software
         // updates pending it is still false.
         get => this.mIsNewsXmlDownloadDone && this.mIsSelectComponentsXmlDownloadDone && this.mIsSoftwareUpdateXmlDownloadDone;
      }

      private bool mIsNewsXmlDownloadDone;

      public bool IsNewsXmlDownloadDone
      {
         // The getter is private, so code outside reads the state only through IsXmlDownloadDone.
         private get => this.mIsNewsXmlDownloadDone;
         set
         {
            if (this.mIsNewsXmlDownloadDone != value)
            {
               this.mIsNewsXmlDownloadDone = value;
               // Raises the combined name, because the combined flag is the only value the view
               // can read.
               this.NotifyPropertyChanged(nameof(IsXmlDownloadDone));
            }
         }
      }

      private bool mIsSelectComponentsXmlDownloadDone;

      public bool IsSelectComponentsXmlDownloadDone
      {
         private get => this.mIsSelectComponentsXmlDownloadDone;
         set
         {
            if (this.mIsSelectComponentsXmlDownloadDone != value)
            {
               this.mIsSelectComponentsXmlDownloadDone = value;
               this.NotifyPropertyChanged(nameof(IsXmlDownloadDone));
            }
         }
      }

      private bool mIsSoftwareUpdateXmlDownloadDone;

      public bool IsSoftwareUpdateXmlDownloadDone
      {
         private get => this.mIsSoftwareUpdateXmlDownloadDone;
         set
         {
            if (this.mIsSoftwareUpdateXmlDownloadDone != value)
            {
               this.mIsSoftwareUpdateXmlDownloadDone = value;
               this.NotifyPropertyChanged(nameof(IsXmlDownloadDone));
            }
         }
      }

      #endregion
   }
}
