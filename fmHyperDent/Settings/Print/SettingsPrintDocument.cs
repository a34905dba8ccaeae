using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;


using landaRex;
using fmCalculationInfo;
using fmInterfaceBase.Xml;
using fmGraphics;
using fmInterfaceBase.AppLogic;
using static landaRex.fmPrintUtil;
using Sylenix.Dental;


// ****************************************************************************
//
//  SettingsPrintDocument : System.Drawing.Printing.PrintDocument
//
// ----------------------------------------------------------------------------
//  Description		:	Document providing all required information to let the 
//                      SettingsPrintDialog Class printing a page
//
// ----------------------------------------------------------------------------


namespace fmHyperDent.Settings.Print
{
	/// <summary>
	/// <para>The SettingsPrintDocument class is used by the SettingsPrintDialog class to provide all information to let the printer print a page.</para>
	/// </summary>
	public sealed class SettingsPrintDocument : PrintDocument
	{		
		/// <summary>
		/// <para>Default Constructor for the SettingsPrintDocument class.</para>
		/// </summary>	
		public SettingsPrintDocument(
			GraphicalGroups groups,
			string title)
		{	
			mTitle = title;
			mGraphicalGroups = groups;
			mInitiatePrint = true;

			using (RichTextBox mTabHelper = new RichTextBox())
			{
	
				float lsize = mTabHelper.Font.Size;
				// The setting is stored as a boxed double, so it must be unboxed as a double
				// before it is narrowed to float. If the setting is missing, the RichTextBox
				// default font size is kept.
				if (((Sylenix.Dental.Properties)AppGlobals.Instance()).GetValue("printDefaultFontSize") != null)
					lsize = (float)(double)((Sylenix.Dental.Properties)AppGlobals.Instance()).GetValue("printDefaultFontSize");
				
				mFontDocText = ObjectCache.GetFont(mTabHelper.Font.FontFamily, lsize, mTabHelper.Font.Style);
				mFontImText = ObjectCache.GetFont(mFontDocText.FontFamily, 14, FontStyle.Bold);
			}
		}

		/// <summary>
		/// Scale each non text group to fit <paramref name="maxWidth"/>/<paramref name="maxHeight"/>.
		/// </summary>
		/// <param name="fontHeight">fontheight to calculate height of groups</param>
		/// <param name="maxWidth">max width of bounds</param>
		/// <param name="maxHeight">max height of bounds</param>
		private void ScaleAllDrawings(float fontHeight, float maxWidth, float maxHeight)
		{
			for (int i = 0; i < this.mGraphicalGroups.Count; i++)
			{
				// The exact type check means only plain Drawing groups are scaled here, not types
				// derived from it.
				if (mGraphicalGroups[i].GetType() == typeof(Drawing)
					&& mGraphicalGroups.GetGroupHeight(i, fontHeight) > maxHeight)
				{
					(mGraphicalGroups[i] as Drawing).ScaleToFit(maxWidth, maxHeight, true, true);
				}
			}
		}

		/// <summary>
		/// Override OnPrintPage method
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);

			Rectangle marginBounds;
			float[]	  tabs;

			if (mInitiatePrint)
			{
				mInitiatePrint = false;
				//store
				GraphicalGroups lgroups = new GraphicalGroups(this.mGraphicalGroups);
				// This trial pass counts the pages by running OnPrintPage to the end, which
				// removes every group. The copy taken above is put back afterwards so the real
				// print starts with the full set. mInitiatePrint is cleared first, so the nested
				// OnPrintPage calls do not start another trial pass.
				CalculatePrintPreview(e);
				//restore
				this.mGraphicalGroups = lgroups;
			}

			tabs = new float[mTabs.Length];

			// check for drawing, because it cannot fit so will draw in mm
			if (mGraphicalGroups.ContainsDrawing())
			{
				e.Graphics.PageUnit = GraphicsUnit.Millimeter;
				// MarginBounds is given in hundredths of an inch, and one hundredth of an inch is
				// 0.254 mm. For example, a width of 650 becomes 165.1, which rounds to 165 mm.
				// This must match the Millimeter PageUnit set just above.
				marginBounds = new Rectangle((int)Math.Round(e.MarginBounds.X * 0.254f),
											 (int)Math.Round(e.MarginBounds.Y * 0.254f),
											 (int)Math.Round(e.MarginBounds.Width * 0.254f),
											 (int)Math.Round(e.MarginBounds.Height * 0.254f));
				// The tab stops are in the same hundredths of an inch, so they get the same
				// conversion, for example 300 becomes 76.2 mm.
				for (int i = 0; i < mTabs.Length; i++) tabs[i] = mTabs[i] * 0.254f;
			}
			else
			{
				marginBounds = new Rectangle(e.MarginBounds.X,
											 e.MarginBounds.Y,
											 e.MarginBounds.Width,
											 e.MarginBounds.Height);
				for (int i = 0; i < mTabs.Length; i++) tabs[i] = mTabs[i];
			}


			// Manual printing...only needed for scaling
			float verticalPos	= marginBounds.Top;
			float fontHeightDoc = mFontDocText.GetHeight(e.Graphics);

			// choose max page height
			// use only on first page OR for all pages, first group must be drawing and ...
			if (mCurrentPageNr == 1 && mUseDrawingMaxSize && mGraphicalGroups.ContainsDrawing())
				ScaleAllDrawings(fontHeightDoc, marginBounds.Width, marginBounds.Height * 0.3f);

			using (SolidBrush brush = new SolidBrush(System.Drawing.Color.Black))
			{
				// draw header
				DrawHeader(e, brush, marginBounds, ref verticalPos);

				// check graphicalgroups for EMPTY groups...remove
				if (mGraphicalGroups.Count > 0 && mGraphicalGroups.IsGroupEmpty(0))
					mGraphicalGroups.RemoveAt(0);

				// The loop below always draws group 0 and then removes it once it is empty, so the
				// first group is always the next thing to print.
				if (mGraphicalGroups.Count > 0)
				{
					// start drawing again
					bool lrad = false;
					
					// if drawing is too big for a page
					// assume when SetupPage is false then batch printing of drawings is required
					if (mGraphicalGroups.GetGroupHeight(0, fontHeightDoc) > marginBounds.Bottom - verticalPos)
					{
						// Text groups can be split across pages, but drawings cannot, so the two
						// are handled differently.
						if (mGraphicalGroups[0] is TextLineGroup)	// if in the middle of text then TryBreakAll (tagvisible error!)
						{
							// A text group taller than the space left still enters the loop, so it
							// starts on this page and continues on the next one.
							lrad = true;
						}
						else if (!mUseDrawingMaxSize
							&& this.mGraphicalGroups[0] is Drawing)	// scale when you setupthe groups
						{
							// A drawing that is too tall for a whole page is shrunk to the margin
							// height minus six lines. This leaves room for the header, which takes
							// three lines, and the spacing around it.
							if (mGraphicalGroups.GetGroupHeight(0, fontHeightDoc) > marginBounds.Height - 6 * fontHeightDoc)
							{
								(mGraphicalGroups[0] as Drawing).ScaleToFit(marginBounds.Width,
									                  marginBounds.Height - 6 * fontHeightDoc, true, true);
							}
						}
					}

					// Print each line of the file.
					while (mGraphicalGroups.Count > 0
						&& verticalPos < marginBounds.Bottom
						&& ((mGraphicalGroups.GetGroupHeight(0, fontHeightDoc)
								< marginBounds.Bottom - verticalPos | lrad)) )
					{
						float positionBeforeDraw = verticalPos;
						verticalPos = mGraphicalGroups.DrawGroup(0, true, e.Graphics, mFontDocText, brush, marginBounds, tabs, verticalPos);
						// If DrawGroup did not move the position, the group cannot be drawn in the
						// space left. Stopping here sends the group to the next page instead of
						// looping forever on this one.
						if (positionBeforeDraw == verticalPos)
						{
							break;
						}
						// removing the group when it is empty
						if (mGraphicalGroups.IsGroupEmpty(0))
						{
							mGraphicalGroups.RemoveAt(0);

							// add space between group...if needed
							if (mGraphicalGroups.Count > 0
								&& !mGraphicalGroups.IsGroupEmpty(0)
								&& verticalPos < marginBounds.Bottom)
							{
								// Adds one blank line between two groups, but only when another
								// non-empty group follows and the page is not yet full.
								verticalPos = verticalPos + fontHeightDoc;
							}
						}
						
					}
				}				
			}

			// print next page if needed
			if (mGraphicalGroups.Count > 0)
			{
				// Groups still remain, so the framework will call OnPrintPage again for the next
				// page.
				e.HasMorePages = true;
				mCurrentPageNr++;
			}
			else // end print
			{
				EndPrintPage(e);
			}
		}

		/// <summary>
		/// End Drawing, reset some variables we need internally. This is since we
		/// use the same instance for different printings, and should act the same. 
		/// </summary>
		private void EndPrintPage(PrintPageEventArgs e)
		{
			e.HasMorePages	= false;
			// The total comes from the last page number reached, so it is correct only after the
			// trial pass. During the trial pass the header shows the old total, which is 0 on the
			// first print. Resetting the current page to 1 lets the real pass, and later prints
			// with this instance, number pages from 1 again.
			mTotalPageNr	= mCurrentPageNr;
			mCurrentPageNr	= 1;
		}

		/// <summary>
		/// Calculate total pages
		/// </summary>
		/// <param name="e"></param>
		private void CalculatePrintPreview(PrintPageEventArgs e)
		{
			// bail out early
			if (e == null)
				return;

			try
			{
				// This is not a real paint, this is to hit the pagecalculation!
				// create the needed parameters
				using (Bitmap defaultBitmapContext = new Bitmap(1, 1, e.Graphics))
				{
					// The 1x1 bitmap takes its resolution from the printer Graphics, so text and
					// group heights are measured as they will be on paper, but nothing reaches the
					// printer.
					using (Graphics gfx = Graphics.FromImage(defaultBitmapContext))
					{
						// build a printeventargs to round it all off
						var peargs = new PrintPageEventArgs(gfx, e.MarginBounds,
							 e.PageBounds, e.PageSettings);

						// loop until we have all pages
						do
						{
							// paint the page
							OnPrintPage(peargs);

							// check both!
							if (peargs.Cancel)
								break;
						}
						while (peargs.HasMorePages);
					}
				}
			}
			finally
			{
			}
		}

		/// <summary>
		/// Prints a header on all pages, gets called by OnPrintPage
		/// </summary>
		private void DrawHeader(System.Drawing.Printing.PrintPageEventArgs e, SolidBrush brush, 
								Rectangle marginBounds, ref float verticalPos)
		{
			float fontHeidoc	= mFontDocText.GetHeight(e.Graphics);

			// left side is Title + time
			string infoString = this.mTitle + " (" + DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString() + ")";
			e.Graphics.DrawString(infoString, mFontDocText, brush, marginBounds.Left, verticalPos, new StringFormat());

			// right side page + X/Y	
			StringFormat FarStringFormat = new StringFormat(StringFormat.GenericTypographic);
			// With Far alignment, the x position given is the right margin, so the page counter
			// ends flush at the right edge.
			FarStringFormat.Alignment = StringAlignment.Far;
			e.Graphics.DrawString(fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Form_Dialog_Print_Page", "Page") + " " + 
				mCurrentPageNr.ToString() + "/" + mTotalPageNr.ToString(), mFontDocText, brush, 
				marginBounds.Right, verticalPos, FarStringFormat);


			// The header uses three line heights: the title line, then the underline, then one
			// blank line before the content.
			verticalPos += fontHeidoc;
			PrintUtil.DrawTextUnderLine(e.Graphics, mFontDocText, marginBounds, verticalPos, true);
			verticalPos += fontHeidoc * 2;
		}
		
		#region Dispose Dispose
		/// <summary>
		/// Destructor, test if we already have been disposed.
		/// </summary>
		~SettingsPrintDocument()
		{
			// We got here without being disposed.
			Dispose(false);
		}

		/// <summary>
		/// release all unmanaged resources
		/// </summary>
		public new void Dispose()
		{
			Dispose(true);

			// Now ensure that our destructor will not run, since it is no longer needed.
			GC.SuppressFinalize(this);
		}


		/// <summary>
		/// Dispose
		/// this method is called when an explicit release is called
		/// that is when the object is not gargabe collected by GC but
		/// has been instructed to release resources 
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Only destruct once.
			if (this.mHasBeenDisposed) return;
			// No managed fields are released here. The fonts come from ObjectCache, so they are
			// not disposed by this class.
			if (disposing)
			{
			}

			// Disallow reentrance.
			this.mHasBeenDisposed = true;
			// The flag set above makes sure the base class is disposed only once, even if both
			// Dispose and the finalizer run.
			base.Dispose(disposing);
		}
		#endregion

		#region Private Members
		/// <summary>
		/// The tab as a string
		/// </summary>
		public static string mTabSpace = "\t";

		/// <summary>
		/// The title of the page
		/// </summary>
		private string mTitle = "";

		/// <summary>
		/// The font to be used for normal text
		/// </summary>
		private Font mFontDocText = null;

		/// <summary>
		/// The font to be used in case of a Image/File attachment (used for the file icon)
		/// </summary>
		private Font mFontImText = null;
		
		/// <summary>
		/// The groups to be printed on each page
		/// </summary>
		private GraphicalGroups mGraphicalGroups = new GraphicalGroups();

		/// <summary>
		/// The tabs used in the groups to be printed (fixed length tabs)
		/// </summary>
		private float[] mTabs = new float[4]{10,20,300,200};

		/// <summary>
		/// Whether to use the full height of the page when printing files 
		///   (only the first page is set to the full height.
		/// All pages are the same is used
		/// </summary>
		private bool mUseDrawingMaxSize = true;

		/// <summary>
		/// The current number of pages printed
		/// </summary>
		private int mCurrentPageNr = 1;

		/// <summary>
		/// The total amount of pages to be printed
		/// </summary>
		private int mTotalPageNr = 0;

		/// <summary>
		/// Whether we are just starting a print.
		/// </summary>
		private bool mInitiatePrint = true;

		/// <summary>
		/// Whether we have been disposed.
		/// </summary>
		private bool mHasBeenDisposed = false;
		#endregion
	}
}
