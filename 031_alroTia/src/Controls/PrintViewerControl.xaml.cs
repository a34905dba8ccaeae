/*
 * Hosts a Windows Forms PrintPreviewControl inside this WPF control and keeps it in step with a
 * PrintViewerViewModel created as the DataContext. Each change the view model reports by name is
 * mapped onto the preview: document, zoom, layout, start page, and the page count as the up-down's
 * maximum. Layout also flows the other way, from the view-mode selector into the view model, with
 * a flag stopping the echo. Navigation buttons only call the view model, and the resulting
 * StartPage change returns through the same handler.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using landaRex;
using fmAppBase.Database;
using fmAppBase.TLSData.Enums;
using fmAppBase.TLSData.Reports;
using zalviNor.Custom.Pricing;
using zalviNor.Utilities;

namespace alroTia.Controls
{
  /// <summary>
  /// Interaction logic for PrintViewerControl.xaml
  /// </summary>

  public partial class PrintViewerControl : System.Windows.Controls.UserControl
  {
    #region Construction and Destruction
    /// <summary>
    /// The Set calls need both the view model and the hosted preview, so they run last and push the
    /// view model's defaults (auto zoom, single layout, page 1) into the new preview.
    /// </summary>
    public PrintViewerControl()
    {
      this.InitializeComponent();
      this.DataContext = new PrintViewerViewModel();
      this.ViewModel.PropertyChanged += OnPropertyChanged;

      // Setup the printpreview control
      PrintPreviewControl previewControl = new PrintPreviewControl();
      this.printPreview.Child = previewControl;

      this.SetZoom();
      this.SetPageLayout();
      this.SetStartPage();
    }

    #endregion

    #region Properties
    /// <summary>
    /// Null when DataContext is empty or holds another type.
    /// </summary>
    public PrintViewerViewModel ViewModel
    {
      get
      {
        if (this.DataContext == null)
          return null;
        return this.DataContext as PrintViewerViewModel;
      }
    }

    public PrintPreviewControl PrintPreviewControl
    {
      get
      {
        if (this.printPreview.Child == null)
          return null;
        return this.printPreview.Child as PrintPreviewControl;
      }
    }

    #endregion
    
    #region Event Handlers
    /// <summary>
    /// Dispatches on the property name string; names not listed, such as ZoomText or the enabled
    /// flags, are ignored here.
    /// </summary>
    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "PrintDocument")
      {
        this.PrintPreviewControl.Document = this.ViewModel.PrintDocument;
      }
      else if ((e.PropertyName == "Zoom") || (e.PropertyName == "AutoZoom"))
      {
        this.SetZoom();
      }
      else if (e.PropertyName == "PageLayout")
      {
        this.SetPageLayout();
      }
      else if (e.PropertyName == "StartPage")
      {
        this.SetStartPage();
      }
      else if (e.PropertyName == "PageCount")
      {
        this.SetPageCount();
      }
    }

    /// <summary>
    /// Zoom is held as a percentage, while the preview takes a factor: 150 becomes 1.5. The
    /// explicit factor is applied only when auto zoom is off.
    /// </summary>
    private void SetZoom()
    {
      this.PrintPreviewControl.AutoZoom = this.ViewModel.AutoZoom;
      if (!this.ViewModel.AutoZoom)
      {
        this.PrintPreviewControl.Zoom = this.ViewModel.Zoom / 100.0;
      }
    }

    /// <summary>
    /// True while SetPageLayout writes to partsViewMode, so the mode-change callback does not write
    /// PageLayout back and re-enter this method.
    /// </summary>
    private bool mIsPageLayoutPropertyTransferred = false;
    private void SetPageLayout()
    {
      try
      {
        this.mIsPageLayoutPropertyTransferred = true;

        // Single shows one page, Double two side by side, and Multiple a 2 by 2 grid of four. The
        // finally clears the flag even if a setter throws.
        switch (this.ViewModel.PageLayout)
        {
          default:
            break;
          case PrintViewerViewModel.ePageLayout.Single:
            {
              this.partsViewMode.ActiveModeKey = "single";
              this.PrintPreviewControl.Columns = 1;
              this.PrintPreviewControl.Rows = 1;
            }
            break;
          case PrintViewerViewModel.ePageLayout.Double:
            {
              this.partsViewMode.ActiveModeKey = "double";
              this.PrintPreviewControl.Columns = 2;
              this.PrintPreviewControl.Rows = 1;
            }
            break;
          case PrintViewerViewModel.ePageLayout.Multiple:
            {
              this.partsViewMode.ActiveModeKey = "multiple";
              this.PrintPreviewControl.Columns = 2;
              this.PrintPreviewControl.Rows = 2;
            }
            break;
        }
      }
      finally
      {
        this.mIsPageLayoutPropertyTransferred = false;
      }
    }

    /// <summary>
    /// Maps the selector's mode key to the enum, and unknown keys change nothing. Setting
    /// PageLayout raises PropertyChanged, which calls SetPageLayout to resize the preview grid.
    /// </summary>
    private void OnPageLayoutChanged(string modeKey)
    {
      if (this.mIsPageLayoutPropertyTransferred)
        return;

      if (modeKey == "single")
        this.ViewModel.PageLayout = PrintViewerViewModel.ePageLayout.Single;
      else if (modeKey == "double")
        this.ViewModel.PageLayout = PrintViewerViewModel.ePageLayout.Double;
      else if (modeKey == "multiple")
        this.ViewModel.PageLayout = PrintViewerViewModel.ePageLayout.Multiple;
    }

    private void SetStartPage()
    {
      // We count from one, the .NET.control counts from 0
      this.PrintPreviewControl.StartPage = (int)(this.ViewModel.StartPage - 1);
    }

    private void SetPageCount()
    {
      // We count from one, the .NET.control counts from 0
      this.pageStartUpDown.Maximum = this.ViewModel.PageCount;
    }

    /// <summary>
    /// Each button delegates to the view model, which ignores it when no pages are counted or the
    /// page is already at that end.
    /// </summary>
    private void OnFirstPageClick(object sender, RoutedEventArgs e)
    {
      this.ViewModel.SelectFirstPage();
    }

    private void OnPrevPageClick(object sender, RoutedEventArgs e)
    {
      this.ViewModel.SelectPreviousPage();
    }

    private void OnNextPageClick(object sender, RoutedEventArgs e)
    {
      this.ViewModel.SelectNextPage();
    }

    private void OnLastPageClick(object sender, RoutedEventArgs e)
    {
      this.ViewModel.SelectLastPage();
    }


    #endregion




	}
}
