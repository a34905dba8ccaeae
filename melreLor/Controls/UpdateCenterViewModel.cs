/*
 * Tracks the completion of three XML downloads and exposes only their conjunction,
 * IsXmlDownloadDone, which is true once all three flags are set.
 */
using zalviNor.DataBinding;

namespace melreLor.Controls
{
  public sealed class UpdateCenterViewModel : NotifyPropertyChangedBase
  {
    public bool IsXmlDownloadDone => mIsNewsXmlDownloadDone && mIsSelectComponentsXmlDownloadDone && mIsSoftwareUpdateXmlDownloadDone;

    /// <summary>
    /// The getter is private, so only the combined state is read; each flag's setter announces
    /// IsXmlDownloadDone, not its own name, and only when the flag actually changes.
    /// </summary>
    public bool IsNewsXmlDownloadDone
    {
      private get => mIsNewsXmlDownloadDone;
      set
      {
        if (mIsNewsXmlDownloadDone != value)
        {
          mIsNewsXmlDownloadDone = value;
          NotifyPropertyChanged(nameof(IsXmlDownloadDone));
        }
      }
    }

    public bool IsSelectComponentsXmlDownloadDone
    {
      private get => mIsSelectComponentsXmlDownloadDone;
      set
      {
        if (mIsSelectComponentsXmlDownloadDone != value)
        {
          mIsSelectComponentsXmlDownloadDone = value;
          NotifyPropertyChanged(nameof(IsXmlDownloadDone));
        }
      }
    }

    public bool IsSoftwareUpdateXmlDownloadDone
    {
      private get => mIsSoftwareUpdateXmlDownloadDone;
      set
      {
        if (mIsSoftwareUpdateXmlDownloadDone != value)
        {
          mIsSoftwareUpdateXmlDownloadDone = value;
          NotifyPropertyChanged(nameof(IsXmlDownloadDone));
        }
      }
    }

    private bool mIsNewsXmlDownloadDone;
    private bool mIsSelectComponentsXmlDownloadDone;
    private bool mIsSoftwareUpdateXmlDownloadDone;
  }
}
