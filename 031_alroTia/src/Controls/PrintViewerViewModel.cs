/*
 * Holds the print-preview state that PrintViewerControl mirrors: document, zoom percentage, auto
 * zoom, page layout, current page and page count, with each setter raising PropertyChanged by
 * name. The page count comes from the assigned PrintDocument's events: BeginPrint clears a
 * counter, each PrintPage adds one unless LockPageCounter is set, and EndPrint publishes the total
 * and returns to page 1. Pages are numbered from 1, and the navigation methods and enabled flags
 * derive from StartPage and PageCount.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Drawing.Printing;
using fmAppBase.Database;
using fmAppBase.TLSData.Enums;
using fmAppBase.TLSData.Reports;
using zalviNor.Utilities;

namespace alroTia.Controls
{
  public class PrintViewerViewModel : INotifyPropertyChanged
  {
    #region Construction and Destruction                          
    /// <summary>
    /// Default constructor
    /// </summary>
    public PrintViewerViewModel()
    {
    }

    public void OnLoaded()
    {
    }

    /// <summary>
    /// The assigned PrintDocument refers to this view model through its three handlers, so they are
    /// detached here.
    /// </summary>
    public void OnClosing()
    {
      if (this.mPrintDocument != null) 
      {
        this.mPrintDocument.BeginPrint -= this.OnBeginPrint;
        this.mPrintDocument.PrintPage -= this.OnPrintPage;
        this.mPrintDocument.EndPrint -= this.OnEndPrint;
      }
    }


    #endregion

    #region Print Doc
    private PrintDocument mPrintDocument = null;
    public PrintDocument PrintDocument
    {
      get => this.mPrintDocument;
      // Unhooks the old document before storing the new one, so counting events come only from the
      // current document; assigning null just detaches. The change is announced before hooking,
      // and the control hands the document to the preview on that notice.
      set
      {
        if (this.mPrintDocument != null)
        {
          this.mPrintDocument.BeginPrint -= this.OnBeginPrint;
          this.mPrintDocument.PrintPage -= this.OnPrintPage;
          this.mPrintDocument.EndPrint -= this.OnEndPrint;
        }

        this.mPrintDocument = value;
        this.NotifyPropertyChanged("PrintDocument");

        if (this.mPrintDocument != null) 
        {
          this.mPrintDocument.BeginPrint += this.OnBeginPrint;
          this.mPrintDocument.PrintPage += this.OnPrintPage;
          this.mPrintDocument.EndPrint += this.OnEndPrint;
        }

      }
    }
    #endregion
    
    #region Zoom
    private double mZoom = 100;
    public double Zoom 
    {
      get => this.mZoom;
      set
      {
        this.mZoom = value;
        this.NotifyPropertyChanged("Zoom");
        // ZoomText is derived from Zoom, so both names are raised.
        this.NotifyPropertyChanged("ZoomText");
      }
    }
    public string ZoomText
    {
      // Truncates the percentage: 87.6 shows as 87 followed by the translated percent sign.
      get => ((int)this.Zoom).ToString() + MultiLanguageUtil.TranslateStringID("Math_Percentage_Sign", "%");
    }

    private bool mAutoZoom = true;
    public bool AutoZoom 
    {
      get => this.mAutoZoom;
      set
      {
        this.mAutoZoom = value;
        this.NotifyPropertyChanged("AutoZoom");
      }
    }
    #endregion

    #region Page Navigation
    private decimal mStartPage = 1;
    /// <summary>
    /// One-based current page, held as a decimal; each change also raises the two enabled flags
    /// that depend on it.
    /// </summary>
    public decimal StartPage
    {
      get => this.mStartPage;
      set
      {
        this.mStartPage = value;
        this.NotifyPropertyChanged("StartPage");
        this.NotifyPropertyChanged("IsFirstPageEnabled");
        this.NotifyPropertyChanged("IsLastPageEnabled");
      }
    }

    private decimal mPageCount = 0;
    public decimal PageCount {
      get => this.mPageCount;
      set
      {
        this.mPageCount = value;
        this.NotifyPropertyChanged("PageCount");
        this.NotifyPropertyChanged("IsFirstPageEnabled");
        this.NotifyPropertyChanged("IsLastPageEnabled");
      }
    }

    /// <summary>
    /// With 5 pages on page 3: next gives 4, previous 2, last 5 and first 1. Next does nothing on
    /// page 5 and previous nothing on page 1, and all four do nothing while PageCount is 0.
    /// </summary>
    public void SelectFirstPage()
    {
      if (this.PageCount < 1)
        return;
      this.StartPage = 1;
    }

    public void SelectLastPage()
    {
      if (this.PageCount == 0)
        return;
      this.StartPage = this.PageCount;
    }

    public void SelectPreviousPage()
    {
      if (this.PageCount == 0)
        return;
      if (this.StartPage == 1)
        return;
      this.StartPage = this.StartPage - 1;
    }

    public void SelectNextPage()
    {
      if (this.PageCount == 0)
        return;
      if (this.StartPage == this.PageCount)
        return;
      this.StartPage = this.StartPage + 1;
    }

    /// <summary>
    /// False with no pages or when already on page 1, the cases where a backward move would do
    /// nothing.
    /// </summary>
    public bool IsFirstPageEnabled
    {
      get
      {
        if (this.PageCount == 0)
          return false;
        if (this.StartPage == 1)
          return false;
        return true;
      }
    }

    /// <summary>
    /// False with no pages or when already on the last page.
    /// </summary>
    public bool IsLastPageEnabled
    {
      get
      {
        if (this.PageCount == 0)
          return false;
        if (this.StartPage == this.PageCount)
          return false;
        return true;
      }
    }
    #endregion

    #region Page Counter
    /// <summary>
    /// While true, PrintPage events are not counted, so EndPrint publishes only the pages counted
    /// while it was false.
    /// </summary>
    private bool mLockPageCounter = false;
    public bool LockPageCounter
    {
      get => this.mLockPageCounter;
      set
      {
        this.mLockPageCounter = value;
        this.NotifyPropertyChanged("LockPageCounter");
      }
    }

    /// <summary>
    /// Running total for the print run in progress. It reaches PageCount only at EndPrint, so the
    /// page count does not change page by page.
    /// </summary>
    private int mNoOfPages = 0;


    private void OnBeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      this.mNoOfPages = 0;
    }

    private void OnPrintPage(object sender, PrintPageEventArgs e)
    {
      if (! this.LockPageCounter)
        this.mNoOfPages++;
    }

    private void OnEndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      // Example: five unlocked PrintPage events set PageCount to 5, then StartPage to 1; both
      // setters refresh the enabled flags.
      this.PageCount = this.mNoOfPages;
      this.StartPage = 1;
    }
    #endregion

    #region PageLayout
    /// <summary>
    /// Preview arrangements of one, two and four pages, which PrintViewerControl maps to preview
    /// columns and rows.
    /// </summary>
    public enum ePageLayout
    { 
      Single,
      Double,
      Multiple 
    }

    private ePageLayout mPageLayout = ePageLayout.Single;
    public ePageLayout PageLayout
    {
      get => this.mPageLayout;
      set
      {
        this.mPageLayout = value;
        this.NotifyPropertyChanged("PageLayout");
      }
    }
    #endregion

    #region NotifyPropertyChanged           
    public event PropertyChangedEventHandler PropertyChanged;

    public void NotifyPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion
  }

}
