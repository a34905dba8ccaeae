using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using zalviNor.Utilities;

namespace alroTia.Controls
{
	public partial class PrintViewerControl : UserControl
	{
		public PrintViewerControl()
		{
			InitializeComponent();
			DataContext = new PrintViewerViewModel();
			ViewModel.PropertyChanged += OnPropertyChanged;

			var printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
			printPreview.Child = printPreviewControl;

			// These calls push the initial view-model values (auto zoom, page 1, Single layout),
			// because PropertyChanged only reports later changes. They must follow the Child
			// assignment, since every setter goes through PrintPreviewControl.
			SetZoom();
			SetPageLayout();
			SetStartPage();
		}

		/// <summary>
		/// Gibt das Datenmodell dieses Controls zurück.
		/// </summary>
		public PrintViewerViewModel ViewModel
		{
			get
			{
				return (DataContext as PrintViewerViewModel);
			}
		}

		/// <summary>
		/// Gibt das Control zur Vorschaudarstellung zurück.
		/// </summary>
		public System.Windows.Forms.PrintPreviewControl PrintPreviewControl
		{
			get
			{
				var windowsFormHost = printPreview;

				// This returns null while the host has no PrintPreviewControl child. All setters
				// here dereference it directly.
				return ((windowsFormHost != null) ? (windowsFormHost.Child as System.Windows.Forms.PrintPreviewControl) : null);
			}
		}

		/// <summary>
		/// Wird aufgerufen, wenn sich eine Eigenschaft des Datenmodells geändert hat.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "PrintDocument":
					{
						PrintPreviewControl.Document = ViewModel.PrintDocument;
						break;
					}
				case "Zoom":
				case "AutoZoom":
					{
						SetZoom();
						break;
					}
				case "PageLayout":
					{
						SetPageLayout();
						break;
					}
				case "StartPage":
					{
						SetStartPage();
						break;
					}
				case "PageCount":
					{
						SetPageCount();
						break;
					}
			}
		}

		/// <summary>
		/// Ermittelt den Zoomfaktor für den PrintPreview.
		/// </summary>
		private void SetZoom()
		{
			PrintPreviewControl.AutoZoom = ViewModel.AutoZoom;

			if (!ViewModel.AutoZoom)
			{
				// Zoom is held in percent and the preview expects a factor, so 150 becomes 1.5. It
				// is applied only when AutoZoom is off; otherwise the preview sizes pages itself.
				PrintPreviewControl.Zoom = (ViewModel.Zoom / 100);
			}
		}

		/// <summary>
		/// Setzt die Seitenvorschau.
		/// </summary>
		private void SetPageLayout()
		{
			try
			{
				// This flag is raised while the view-model layout is pushed into the mode bar.
				// OnPageLayoutChanged then ignores the change that setting ActiveModeKey reports.
				// The finally block clears it even if a setter throws.
				mIsPageLayoutPropertyTransferred = true;

				switch (ViewModel.PageLayout)
				{
					case PrintViewerViewModel.ePageLayout.Single:
						{
							partsViewMode.ActiveModeKey = "single";
							PrintPreviewControl.Columns = 1;
							PrintPreviewControl.Rows = 1;
							break;
						}
					case PrintViewerViewModel.ePageLayout.Double:
						{
							partsViewMode.ActiveModeKey = "double";
							PrintPreviewControl.Columns = 2;
							PrintPreviewControl.Rows = 1;
							break;
						}
					case PrintViewerViewModel.ePageLayout.Multiple:
						{
							partsViewMode.ActiveModeKey = "multiple";
							PrintPreviewControl.Columns = 2;
							PrintPreviewControl.Rows = 2;
							break;
						}
				}
			}
			finally
			{
				mIsPageLayoutPropertyTransferred = false;
			}
		}

		/// <summary>
		/// Wird aufgerufen, wenn sich die Seitenvorschau geändert hat.
		/// </summary>
		/// <param name="modeKey"></param>
		private void OnPageLayoutChanged(string modeKey)
		{
			// Changes caused by SetPageLayout are ignored, so the layout is not written back into
			// the view model it came from.
			if (mIsPageLayoutPropertyTransferred)
			{
				return;
			}

			switch (modeKey)
			{
				case "single":
					{
						ViewModel.PageLayout = PrintViewerViewModel.ePageLayout.Single;
						break;
					}
				case "double":
					{
						ViewModel.PageLayout = PrintViewerViewModel.ePageLayout.Double;
						break;
					}
				case "multiple":
					{
						ViewModel.PageLayout = PrintViewerViewModel.ePageLayout.Multiple;
						break;
					}
			}
		}

		/// <summary>
		/// Setzt die aktuelle Seite im PrintPreview.
		/// </summary>
		private void SetStartPage()
		{
			// The view model counts pages from 1, but PrintPreviewControl.StartPage counts from 0.
			// So StartPage 3 shows the page at index 2.
			PrintPreviewControl.StartPage = (int)(ViewModel.StartPage - 1);
		}

		/// <summary>
		/// Setzt die Anzahl der Seiten.
		/// </summary>
		private void SetPageCount()
		{
			// Only the upper bound follows the page count; the minimum is left to the up-down.
			pageStartUpDown.Maximum = ViewModel.PageCount;
		}

		/// <summary>
		/// Selektiert die erste Seite.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFirstPageClick(object sender, RoutedEventArgs e)
		{
			ViewModel.SelectFirstPage();
		}

		/// <summary>
		/// Selektiert die vorhergehende Seite.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnPrevPageClick(object sender, RoutedEventArgs e)
		{
			ViewModel.SelectPreviousPage();
		}

		/// <summary>
		/// Selektiert die folgende Seite.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnNextPageClick(object sender, RoutedEventArgs e)
		{
			ViewModel.SelectNextPage();
		}

		/// <summary>
		/// Selektiert die letzte Seite.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnLastPageClick(object sender, RoutedEventArgs e)
		{
			ViewModel.SelectLastPage();
		}

		private bool mIsPageLayoutPropertyTransferred;
	}

	public class PrintViewerViewModel : INotifyPropertyChanged
	{
		public enum ePageLayout
		{
			Single,
			Double,
			Multiple
		}

		public PrintViewerViewModel()
		{
		}

		/// <summary>
		/// Wird aufgerufen, wenn das Control geladen wurde.
		/// </summary>
		public void OnLoaded()
		{
		}

		/// <summary>
		/// Wird aufgerufen, bevor das Control zerstört wird.
		/// </summary>
		public void OnClosing()
		{
			// Only the event handlers are detached; the document reference is kept.
			if (mPrintDocument != null)
			{
				mPrintDocument.BeginPrint -= OnBeginPrint;
				mPrintDocument.PrintPage -= OnPrintPage;
				mPrintDocument.EndPrint -= OnEndPrint;
			}
		}

		/// <summary>
		/// Gibt das Dokument zurück, das gedruckt werden soll.
		/// </summary>
		public PrintDocument PrintDocument
		{
			get
			{
				return (mPrintDocument);
			}
			set
			{
				// The old document's handlers are removed first so its print events no longer
				// change this model.
				if (mPrintDocument != null)
				{
					mPrintDocument.BeginPrint -= OnBeginPrint;
					mPrintDocument.PrintPage -= OnPrintPage;
					mPrintDocument.EndPrint -= OnEndPrint;
				}

				mPrintDocument = value;
				NotifyPropertyChanged("PrintDocument");

				if (mPrintDocument != null)
				{
					mPrintDocument.BeginPrint += OnBeginPrint;
					mPrintDocument.PrintPage += OnPrintPage;
					mPrintDocument.EndPrint += OnEndPrint;
				}
			}
		}

		/// <summary>
		/// Gibt den Zoomfaktor zurück.
		/// </summary>
		public double Zoom
		{
			get
			{
				return (mZoom);
			}
			set
			{
				mZoom = value;
				NotifyPropertyChanged("Zoom");
				// ZoomText is derived from Zoom, so it is announced with it.
				NotifyPropertyChanged("ZoomText");
			}
		}

		/// <summary>
		/// Gibt den Zoomfaktor als Zeichenkette zurück.
		/// </summary>
		public string ZoomText
		{
			get
			{
				// The zoom is cut to whole percent with a translated sign, e.g. 150.7 gives
				// "150%".
				return ((int)Zoom).ToString() + MultiLanguageUtil.TranslateStringID("Math_Percentage_Sign", "%");
			}
		}

		/// <summary>
		/// Gibt an, ob der Wert im XmlPrintDocument oder der Wert aus Zoom verwendet werden soll.
		/// </summary>
		public bool AutoZoom
		{
			get
			{
				return (mAutoZoom);
			}
			set
			{
				mAutoZoom = value;
				NotifyPropertyChanged("AutoZoom");
			}
		}

		/// <summary>
		/// Gibt die Startseite zurück.
		/// </summary>
		public decimal StartPage
		{
			get
			{
				return (mStartPage);
			}
			set
			{
				mStartPage = value;
				NotifyPropertyChanged("StartPage");
				// Both enable flags depend on StartPage and PageCount, so both setters announce
				// them.
				NotifyPropertyChanged("IsFirstPageEnabled");
				NotifyPropertyChanged("IsLastPageEnabled");
			}
		}

		/// <summary>
		/// Gibt die Seitenanzahl zurück.
		/// </summary>
		public decimal PageCount
		{
			get
			{
				return (mPageCount);
			}
			set
			{
				mPageCount = value;
				NotifyPropertyChanged("PageCount");
				NotifyPropertyChanged("IsFirstPageEnabled");
				NotifyPropertyChanged("IsLastPageEnabled");
			}
		}

		public void SelectFirstPage()
		{
			// With no pages, every navigation method does nothing, matching the disabled buttons.
			if (PageCount < 1)
			{
				return;
			}

			StartPage = 1;
		}

		public void SelectLastPage()
		{
			if (PageCount == 0)
			{
				return;
			}

			StartPage = PageCount;
		}

		public void SelectPreviousPage()
		{
			if (PageCount == 0)
			{
				return;
			}
			if (StartPage == 1)
			{
				return;
			}

			StartPage--;
		}

		public void SelectNextPage()
		{
			if (PageCount == 0)
			{
				return;
			}
			if (StartPage == PageCount)
			{
				return;
			}

			StartPage++;
		}

		/// <summary>
		/// Gibt an, ob das Auswahl der ersten Seite freigegeben ist.
		/// </summary>
		public bool IsFirstPageEnabled
		{
			get
			{
				// The first-page and previous-page buttons both bind to this flag.
				if (PageCount == 0)
				{
					return (false);
				}
				if (StartPage == 1)
				{
					return (false);
				}

				return (true);
			}
		}

		/// <summary>
		/// Gibt an, ob das Auswahl der letzten Seite freigegeben ist.
		/// </summary>
		public bool IsLastPageEnabled
		{
			get
			{
				if (PageCount == 0)
				{
					return (false);
				}
				if (StartPage == PageCount)
				{
					return (false);
				}

				return (true);
			}
		}

		/// <summary>
		/// Gibt an, ob der Seitenzähler gesperrt ist.
		/// </summary>
		public bool LockPageCounter
		{
			get
			{
				return (mLockPageCounter);
			}
			set
			{
				mLockPageCounter = value;
				NotifyPropertyChanged("LockPageCounter");
			}
		}

		/// <summary>
		/// Wird aufgerufen, bevor die Vorschau erstellt wird.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnBeginPrint(object sender, PrintEventArgs e)
		{
			// Pages are counted during preview generation. BeginPrint resets the count, each
			// PrintPage adds one unless LockPageCounter is set, and EndPrint publishes the total.
			mNoOfPages = 0;
		}

		/// <summary>
		/// Wird aufgerufen, während für jede Seite die Vorschau erstellt wird.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			if (!LockPageCounter)
            {
				mNoOfPages++;
			}
		}

		/// <summary>
		/// Wird aufgerufen, nachdem die Vorschau erstellt wurde.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnEndPrint(object sender, PrintEventArgs e)
		{
			// PageCount is set before StartPage, so the enable notifications raised by the
			// StartPage setter already see the new count.
			PageCount = mNoOfPages;
			StartPage = 1;
		}

		/// <summary>
		/// Gibt das Seitenlayout zurück.
		/// </summary>
		public ePageLayout PageLayout
		{
			get
			{
				return (mPageLayout);
			}
			set
			{
				mPageLayout = value;
				NotifyPropertyChanged("PageLayout");
			}
		}

		/// <summary>
		/// Informiert über die Änderung eines Datenmodells.
		/// </summary>
		/// <param name="propertyName"></param>
		public void NotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private double mZoom = 100;
		/// <summary>
		/// The defaults are 100 percent with auto zoom on and a 1-based start page.
		/// </summary>
		private bool mAutoZoom = true;
		private PrintDocument mPrintDocument;
		private decimal mStartPage = 1;
		private decimal mPageCount;
		private bool mLockPageCounter;
		private int mNoOfPages;
		private ePageLayout mPageLayout;
	}
}
