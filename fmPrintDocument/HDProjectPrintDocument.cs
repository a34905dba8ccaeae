/*
 * Builds and paginates a printed report of a milling calculation. Update stores the calculation,
 * the print settings and the per-blank images. It then fills the part selection lists, decides
 * whether one shared tool path row applies, and rebuilds the queue of printables (text blocks, QR
 * codes, blank images) in CreateContent. OnPrintPage draws a header and takes printables from Data
 * one after another until one does not fit, and then asks for another page. At the start of a job
 * it first runs the whole page loop on a scratch 1x1 bitmap graphics. Update must run before
 * printing, because OnPrintPage reads Data and CalcInstance.
 */
using Sylenix.Utils;
using fmCalculationInfo;
using landaRex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace fmPrintDocument
{
    /// <summary>
    /// Print document whose content lives in the printable queue held by Data; this class fills
    /// that queue and walks through it page by page.
    /// </summary>
    public class HDProjectPrintDocument : PrintDocument
    {
        #region Definitions

        public enum ViewDirection
        {
            CurrentView,
            TopView,
            BottomView,
            LeftView,
            RightView,
            FrontView,
            BackView,
            FrontRightView,
            FrontLeftView,
            BackRightView,
            BackLeftView,
        }

        /// <summary>
        /// Raised with true just before the scratch layout pass and with false after it, the second
        /// call coming from a finally block so it also happens when the pass throws.
        /// </summary>
        public delegate void CalculatePrintPreviewHandler(bool calcPreview);

        #endregion

        #region Properties
        
        /// <summary>
        /// Set by HandleCalculationRelatedInfos; when true, the project block prints one tool path
        /// file row and every part block leaves out its own tool-paths-exist row.
        /// </summary>
        protected bool UseToolPathIdenticalRow;
        /// <summary>
        /// Makes Dispose(bool) a no-op after its first run.
        /// </summary>
        private bool mHasBeenDisposed;

        /// <summary>
        /// The calculation being printed; when it is null, CreateContent leaves the printable queue
        /// empty and SelectParts adds nothing.
        /// </summary>
        protected CalculationInstance CalcInstance { get; private set; }

        protected DentalPrintDataParams DataParams { get; private set; }

        protected DentalPrintData Data { get; private set; }

        /// <summary>
        /// Owned by this document: Update disposes the images of the previous dictionary when a new
        /// one is passed in. Looked up by fixture slot index or by enumeration position, depending
        /// on Data.UseFixtureSlotPosition.
        /// </summary>
        protected Dictionary<uint, Image> BlankImages { get; private set; }

        public DentalPrintData.PrintPartMode PartMode
        {
            // Falls back to Project when no Data is set, and the setter does nothing in that case,
            // so the mode cannot be stored before Update has supplied Data.
            get { return Data == null ? DentalPrintData.PrintPartMode.Project : Data.PartMode; }
            set {  if ( Data != null ) Data.PartMode = value; }
        }

        /// <summary>
        /// Holds the NC output name of the first part checked by HandleCalculationRelatedInfos; it
        /// is printed only while UseToolPathIdenticalRow is true.
        /// </summary>
        protected string ToolPathIdentical = string.Empty;

        #endregion

        #region Public Member Functions

        public HDProjectPrintDocument()
        {

        }
        
        /// <summary>
        /// Order matters: the three fields must be set first, because SelectParts and the Create
        /// methods read them. Data.Update runs before SelectParts, and CreateContent runs last
        /// because it reads the selection lists and the identical tool path flag built earlier.
        /// </summary>
        public void Update(
            CalculationInstance calcInstance,
            DentalPrintData data,
            DentalPrintDataParams dataParams,
            List<PartCalcInfo> parts,
            Dictionary<uint, Image> blankImages
            )
        {
            CalcInstance = calcInstance;
            Data = data;
            DataParams = dataParams;

            // remove old images
            if ( BlankImages != null )
            {
                // Non-null images of the old dictionary are disposed before it is replaced, so the
                // caller must not keep drawing with images it handed over earlier.
                foreach ( Image img in BlankImages.Values )
                    if ( null != img )
                        img.Dispose();
            }
            BlankImages = blankImages;

            if ( null != Data )
                Data.Update( dataParams );

            SelectParts( parts );

            // An empty or null parts list means the whole calculation. For example, parts with a
            // Count of 0 makes the identical tool path check use calcInstance.Parts, or null when
            // there is no calculation.
            List<PartCalcInfo> partsToPrint = ( ( null == parts || 0 >= parts.Count ) ? calcInstance?.Parts : parts );
            HandleCalculationRelatedInfos( partsToPrint );

            // Clears and rebuilds the printable queue from the state set above.
            CreateContent();
        }

        public event CalculatePrintPreviewHandler CalculatePrintPreviewEvent;

        /// <summary>
        /// Called by the print system once per page. It is also called repeatedly by
        /// CalculatePrintPreview with a scratch graphics, so it has to give the same layout on both
        /// surfaces.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
		    // The base call raises the PrintPage event for outside listeners before this class
		    // draws.
		    base.OnPrintPage(e);

            // At the start of a job the full layout is run once off-screen. Page data is reset
            // before that pass and again after it, so the real drawing starts from cleared page
            // state.
            if ( Data.InitiatePrint )
            {
                Data.ResetPrintPageData();
                CalculatePrintPreview( e );
                Data.ResetPrintPageData();
            }

		    int lineCount = 0;
            // Page capacity in text lines is the margin height divided by one line of the document
            // font, rounded. For example, a margin height of 1000 and a line height of 16.6 give
            // 60.24, so 60 lines.
            int linesOnPage = (int)Math.Round( (double)e.MarginBounds.Height / (double)Data.FontDocText.GetHeight( e.Graphics ) );
            float verticalPos = 0.0f;
            int headerCount = lineCount;

            using ( SolidBrush brush = new SolidBrush( Color.Black ) )
            {
                // print header
                DrawHeader( e, brush, ref lineCount, ref verticalPos );
                headerCount = lineCount;

                int oldLineCount = 0;
                bool firstPrintable = true;
                IPrintable printable = null;
                do
                {
                    // A null printable, or one already marked Printed, means the queue is used up:
                    // the page is finished and no further page is requested.
                    printable = Data.GetNextPrintableToPrint();
                    if ( null == printable || printable.Printed )
                    {
                        Data.EndPrintPage( e );
                        e.HasMorePages = false;
                        return;
                    }

                    // Remembers how far the page has been filled before this printable, so a block
                    // printed beside the previous one cannot pull the line position back up.
                    int maxPrevLineCount = lineCount;

                    // A printable that prints to the prior block starts at the line where the
                    // previous block began, so it sits beside that block. Any other printable
                    // records its start line for a possible neighbour that follows.
                    if ( printable.PrintToPriorBlock )
                        lineCount = oldLineCount;
                    else
                        oldLineCount = lineCount;

                    // Print advances lineCount and verticalPos and may shrink linesOnPage.
                    // firstPrintable tells it whether it is the first block drawn on this page.
                    printable.Print( e, brush, ref lineCount, ref linesOnPage, ref verticalPos, headerCount, firstPrintable );

                    // A printable that did not finish means the page is full: the page number is
                    // raised and another page is requested, and the next call asks Data for the
                    // next printable again.
                    if ( !printable.Printed )
                    {
                        Data.CurrentPageNr++;
                        e.HasMorePages = true;
                        return;
                    }

                    if ( printable.PrintToPriorBlock )
                        lineCount = Math.Max( lineCount, maxPrevLineCount );
                    
                    firstPrintable = false;

                } while ( null != printable );
            }
        }
        
        #endregion

        #region Private Member Functions

        /// <summary>
        /// Lays out every page once on a 1x1 bitmap that uses the printer's resolution, so text
        /// measurement matches the real output while nothing visible is drawn.
        /// </summary>
        private void CalculatePrintPreview(PrintPageEventArgs e)
        {
            // Without page arguments there are no bounds or graphics to copy, so no pass is run
            // and the event is not raised.
            if ( null == e )
                return;

            try
            {
                if ( null != CalculatePrintPreviewEvent ) CalculatePrintPreviewEvent( true );

                // The Bitmap constructor that takes a Graphics uses that graphics' resolution, so
                // line heights measured in the scratch pass match the printer.
                using ( Bitmap bitmap = new Bitmap( 1, 1, e.Graphics ) )
                {
                    using ( Graphics graphics = Graphics.FromImage( bitmap ) )
                    {
                        // The scratch arguments copy the real margin bounds, page bounds and page
                        // settings, so the scratch pass breaks pages at the same points as the
                        // real one.
                        PrintPageEventArgs printPreviewArgs = new PrintPageEventArgs( graphics, e.MarginBounds, e.PageBounds, e.PageSettings );
                        // Keeps calling OnPrintPage, as the print system would, until no more
                        // pages are requested or the pass is cancelled.
                        do
                        {
                            OnPrintPage( printPreviewArgs );
                        } while ( printPreviewArgs.HasMorePages && !printPreviewArgs.Cancel );
                    }
                }
            }
            finally
            {
                if ( null != CalculatePrintPreviewEvent ) CalculatePrintPreviewEvent( false );
            }
        }

        /// <summary>
        /// Rebuilds the printable queue in reading order: the project info block, then for each
        /// fixture slot a blank block and its QR code, one block and QR code per part, and the
        /// blank image, and finally the overall tools table and the milling time.
        /// </summary>
        private void CreateContent()
        {
            Data.Printables.Clear();

            if ( null == CalcInstance )
                return;

            // There is always at least one slot pass. For example, null or a single fixture slot
            // gives 1 and three slots give 3.
            uint fixtureSlots = (uint)(CalcInstance.FixtureSlots != null && CalcInstance.FixtureSlots.Count > 1 ? CalcInstance.FixtureSlots.Count : 1);

            // This first block collects the project info lines; when PrintDisplayProjInfo is off
            // it stays empty and the margin helpers add nothing to it.
            TextPrintable textPrintable = Data.CreateNewTextPrintable();

            if ( DataParams.PrintDisplayProjInfo )
            {
                // Machine
                CreateMachineText( textPrintable );

                // Fixture
                CreateFixtureText( textPrintable );

                //Toolpath identical
                CreateToolPathIdentText( textPrintable );

                // Margin line
                CreateMarginLineText( textPrintable );
            }

            int partNr = 0;
            // For each slot index the first non-null blank whose FixtureSlotIndex matches is used;
            // slots with no blank produce no output.
            for ( uint i = 0; i < fixtureSlots; i++ )
            {
                BlankCalcInfo blankModel = null;
                if ( null != CalcInstance.Blanks )
                {
                    foreach ( BlankCalcInfo blankInfo in CalcInstance.Blanks )
                    {
                        if ( null == blankInfo )
                            continue;

                        if ( blankInfo.FixtureSlotIndex == i )
                        {
                            blankModel = blankInfo;
                            break;
                        }
                    }
                }

                if ( null != blankModel )
                {
                    // Blanks with nothing to print are skipped entirely, including their image;
                    // see IsEmptyBlankModel.
                    if ( IsEmptyBlankModel( blankModel ) )
                        continue;

                    if ( DataParams.PrintDisplayProjInfo )
                    {
                        // Blank
                        textPrintable = Data.CreateNewTextPrintable();
                        CreateBlankText( textPrintable, blankModel );

                        // Margin line
                        CreateMarginLineText( textPrintable );

                        // Blank code
                        CreateBlankCode( blankModel );
                    }

                    // mill info
                    List<PartCalcInfo> parts = blankModel.Parts;
                    // Parts are taken in the order of the selection list and kept only when they
                    // belong to this blank. If any of them has an ImageIndex other than -1, all of
                    // them are reordered by ImageIndex.
                    List<PartCalcInfo> sortedPartsToPrint = new List<PartCalcInfo>();
                    bool useImageIndex = false;
                    foreach ( PartCalcInfo part in Data.PartSelectionPrintTextInfo )
                    {
                        if ( null == part )
                            continue;

                        if ( null != parts && parts.Contains( part ) )
                        {
                            sortedPartsToPrint.Add( part );
                            if ( part.ImageIndex != -1 )
                                useImageIndex = true;
                        }
                    }

                    // Sorts by ImageIndex with List.Sort, which does not keep the order of equal
                    // keys. For example, image indexes 2, -1, 0 end up as -1, 0, 2, so parts
                    // without an image index come first.
                    if ( useImageIndex )
                        sortedPartsToPrint.Sort( delegate ( PartCalcInfo x, PartCalcInfo y ) { return x.ImageIndex.CompareTo( y.ImageIndex ); } );

                    foreach ( PartCalcInfo part in sortedPartsToPrint )
                    {
                        if ( null == part )
                            continue;

                        // The numbering runs across all blanks. For example, two parts on slot 0
                        // and one part on slot 1 are printed as Part 1, Part 2 and Part 3.
                        partNr++;

                        // part info
                        textPrintable = Data.CreateNewTextPrintable();
                        // Each part gets its own text block, so that the QR printable
                        // CreatePartCode adds right after it follows that block in the queue.
                        CreatePartText( textPrintable, part, partNr );

                        // Margin line
                        if ( DataParams.PrintUsePartGroupMargin && ( textPrintable.Count > 0 ) )
                            CreateMarginLineText( textPrintable );
                        
                        // Code info of partNr
                        CreatePartCode( part );
                    }

                    // No image is looked for when the picture mode is None.
                    if ( DentalPrintData.PictureMode.None != Data.PictureModeSetting )
                    {
                        Image image = null;
                        // With slot positions, the image is keyed by the blank's fixture slot
                        // index. Otherwise the dictionary is walked and the value at position
                        // blankModel.Index is taken; for example, Index 2 takes the third value
                        // enumerated.
                        if ( Data.UseFixtureSlotPosition )
                            BlankImages.TryGetValue( (uint)blankModel.FixtureSlotIndex, out image );
                        else
                        {
                            int imageCount = 0;
                            foreach ( Image img in BlankImages.Values )
                            {
                                if ( imageCount == blankModel.Index )
                                {
                                    image = img;
                                    break;
                                }
                                imageCount++;
                            }
                        }
                            
                        // A blank without a matching image just gets no image printable.
                        if ( null != image )
                            Data.CreateNewImagePrintable( blankModel, image );
                    }
                }
            }

            // Overall used tools
            textPrintable = Data.CreateNewTextPrintable();
            CreateOverallToolsText( textPrintable );

            // Margin line
            CreateMarginLineText( textPrintable );

            // Statistics
            textPrintable = Data.CreateNewTextPrintable();
            CreateStatisticsText( textPrintable );
        }

        /// <summary>
        /// A blank counts as empty when it is null or when no selected part belongs to it. Outside
        /// Selection mode a blank that has a name is never empty. For example, in Selection mode a
        /// blank with Index 1, when all selected parts have BlankIndex 0, is reported empty and
        /// skipped.
        /// </summary>
        private bool IsEmptyBlankModel(BlankCalcInfo firstBlank)
        {
            if ( null == firstBlank )
                return true;
            
            if ( DentalPrintData.PrintPartMode.Selection != Data.PartMode && !string.IsNullOrEmpty( firstBlank.Name ) )
                return false;

            // The parts are matched through BlankIndex against the blank's Index, not through the
            // blank's own Parts list.
            List<PartCalcInfo> parts = new List<PartCalcInfo>();
            if ( null != Data.PartSelectionPrintTextInfo )
            {
                foreach ( PartCalcInfo part in Data.PartSelectionPrintTextInfo )
                {
                    if ( null == part )
                        continue;

                    if ( part.BlankIndex == firstBlank.Index )
                        parts.Add( part );
                }
            }

            if ( !parts.IsNullOrEmpty() )
                return false;

            return true;
        }

        /// <summary>
        /// Adds an empty line as spacing after a block.
        /// </summary>
        private void CreateMarginLineText(TextPrintable textPrintable)
        {
            if ( null == textPrintable )
                return;

		    // Only blocks that already have lines get the spacer, so empty blocks stay empty and
		    // never start with a blank line.
		    if ( textPrintable.Count > 0 )
			    textPrintable.Add( new PrintUtil.TextLine( string.Empty, false ) );
		}

        /// <summary>
        /// Adds the machine name row when it is enabled and the calculation has a machine tool.
        /// </summary>
        private void CreateMachineText(TextPrintable textPrintable)
        {
            if ( null == textPrintable || null == CalcInstance )
			    return;

		    if ( DataParams.PrintDisplayMachine && null != CalcInstance.Machinetool )
                textPrintable.Add( new PrintUtil.TextLine( new LocString( "Milling_Machine", "Machine" ).GetString(), CalcInstance.Machinetool.Name, true, false ) );
        }

        /// <summary>
        /// CalcInstance is not checked here; the only caller, CreateContent, has already returned
        /// when it is null.
        /// </summary>
        private void CreateFixtureText(TextPrintable textPrintable)
        {
            if ( null == textPrintable )
			    return;

            if ( DataParams.PrintDisplayFixture && null != CalcInstance.Fixture )
                textPrintable.Add( new PrintUtil.TextLine( new LocString( "Milling_Fixture", "Fixture" ).GetString(), CalcInstance.Fixture.PrintName, true, false ) );
        }

        /// <summary>
        /// Adds the shared tool path file row holding ToolPathIdentical, which
        /// HandleCalculationRelatedInfos set when all checked parts share one NC output name.
        /// </summary>
        private void CreateToolPathIdentText(TextPrintable textPrintable)
        {
            if ( null == textPrintable )
                return;

            if ( UseToolPathIdenticalRow )
                textPrintable.Add( new PrintUtil.TextLine( new LocString( "Form_Dialog_Print_ToolPathFile", "Tool path file" ).GetString(), ToolPathIdentical, true, false ) );
        }

        /// <summary>
        /// Writes the blank heading with an optional slot label, followed by indented detail rows
        /// that appear only for a named blank.
        /// </summary>
        private void CreateBlankText(TextPrintable textPrintable, BlankCalcInfo blankInfo)
        {
            if ( null == textPrintable || null == blankInfo )
			    return;

            if ( DataParams.PrintDisplayBlank )
            {
                // An unnamed blank is printed as "-".
                string blankName = ( !string.IsNullOrEmpty( blankInfo.Name ) ? blankInfo.Name : "-" );

                string slotName = string.Empty;
                // A slot name is looked up only when the calculation has more than one fixture
                // slot; with one slot the Slot label is left empty.
                uint fixtureSlots = (uint)( CalcInstance?.FixtureSlots != null && CalcInstance.FixtureSlots.Count > 1 ? CalcInstance.FixtureSlots.Count : 1 );
                if ( fixtureSlots > 1 )
                {
                    if ( null != CalcInstance?.FixtureSlots )
                    {
                        foreach ( FixtureSlotCalcInfo fixtureSlot in CalcInstance.FixtureSlots )
                        {
                            if ( null == fixtureSlot )
                                continue;

                            if ( fixtureSlot.Index == blankInfo.FixtureSlotIndex )
                            {
                                slotName = fixtureSlot.Name;
                                break;
                            }
                        }
                    }
                }

                // The Slot label is given only when a slot name was found, so the heading never
                // shows a bare label without a value.
                textPrintable.Add( new PrintUtil.TextLine( new LocString( "Milling_Blank", "Blank" ).GetString(), blankName, ( !string.IsNullOrEmpty( slotName ) ? new LocString( "Milling_Slot", "Slot" ).GetString() : string.Empty), slotName, true, false, true ) );

                if(!string.IsNullOrEmpty(blankInfo.Name))
                {
                    // The external ID and charge rows are printed only when the value differs from
                    // the empty string.
                    if(blankInfo.ExternalID != "")
						textPrintable.Add(new PrintUtil.TextLine(DentalPrintData.TabSpace + new LocString("General_ExternalID", "External ID").GetString(), blankInfo.ExternalID, false, true));
					if(blankInfo.Charge != "")
						textPrintable.Add(new PrintUtil.TextLine(DentalPrintData.TabSpace + new LocString("General_Charge", "Charge").GetString(), blankInfo.Charge, false, true));
					// Scaling is printed when the material needs scaling and scale factors are
					// enabled.
					if ( blankInfo.MaterialScalingRequired && DataParams.PrintDisplayScalefactors )
                    {
                        // If any of the three formatted factors differ, all three are printed. For
                        // example, 1.2, 1.2, 1.25 gives "x=1.2, y=1.2,  z=1.25", while three equal
                        // values print a single number.
                        if ( blankInfo.ScalingXFormatted != blankInfo.ScalingZFormatted || blankInfo.ScalingXFormatted != blankInfo.ScalingYFormatted || ( blankInfo.ScalingYFormatted != blankInfo.ScalingZFormatted ) )
                            textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + new LocString( "Math_Scaling", "Scaling" ).GetString(), "x=" + blankInfo.ScalingXFormatted + ", y=" + blankInfo.ScalingYFormatted + ",  z=" + blankInfo.ScalingZFormatted, false, true ) );
						else
							textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + new LocString( "Math_Scaling", "Scaling" ).GetString(), blankInfo.ScalingXFormatted, false, true ) );
                    }
					// A rotation of exactly 0.0 is left out; any other value is printed with
					// ToString followed by the degree abbreviation.
					if ( 0.0 != blankInfo.BlankZRotation )
						textPrintable.Add(new PrintUtil.TextLine( DentalPrintData.TabSpace + new LocString( "Form_Dialog_Print_BlankRot", "Blank rotation" ).GetString(), blankInfo.BlankZRotation.ToString() + " " + new LocString( "Math_Degrees_Short", "deg" ).GetString(), false, true ) );
					if ( DataParams.PrintDisplayBlankType)
						textPrintable.Add(new PrintUtil.TextLine(DentalPrintData.TabSpace + new LocString("General_Type", "Type").GetString(), blankInfo.TypeName, false, true));
					if ( DataParams.PrintDisplayBlankMaterial )
						textPrintable.Add(new PrintUtil.TextLine(DentalPrintData.TabSpace + new LocString("General_Material", "Material").GetString(), blankInfo.MaterialName, false, true));
					if ( DataParams.PrintDisplayBlankGeo )
						textPrintable.Add(new PrintUtil.TextLine(DentalPrintData.TabSpace + new LocString("Math_Geometry", "Geometry").GetString(), blankInfo.GeoTypeName, false, true));
					if ( DataParams.PrintDisplayBlankColor && !string.IsNullOrEmpty( blankInfo.ColorScheme ) )
						textPrintable.Add(new PrintUtil.TextLine(DentalPrintData.TabSpace + new LocString("General_Color", "Color").GetString(), blankInfo.ColorScheme, false, true));

                }
            }
        }

        /// <summary>
        /// Adds a QR code printable for the blank, docked right. PrintDisplayBlankQR picks its
        /// content: 0 turns it off, 1 uses the blank name and 2 the external ID. Any other value
        /// leaves the text empty, so no code is made.
        /// </summary>
        public void CreateBlankCode(BlankCalcInfo blankInfo)
        {
            if ( null == blankInfo )
                return;

            if ( DataParams.PrintDisplayBlank && 0 != DataParams.PrintDisplayBlankQR )
            {
                string dataToQR = string.Empty;
                if ( 1 == DataParams.PrintDisplayBlankQR )
                    dataToQR = blankInfo.Name;
                else if ( 2 == DataParams.PrintDisplayBlankQR )
                    dataToQR = blankInfo.ExternalID;

                // An empty name or ID produces no QR printable.
                if ( !string.IsNullOrEmpty( dataToQR ) )
                    Data.CreateNewQRCodePrintable( dataToQR, DataParams.QRCodeImageSize, DockStyle.Right );
            }
        }

        /// <summary>
        /// Writes the part heading ("Part N" with its name) and, when enabled, the indented detail
        /// rows and the used-tools table with per-tool milling time.
        /// </summary>
        private void CreatePartText(TextPrintable textPrintable, PartCalcInfo part, int partNr)
        {
            if ( null == textPrintable || null == part )
                return;
            
            if ( DataParams.PrintDisplayPartInfo )
            {
                Color color = Color.Transparent;
                // Failed parts are drawn in red only when PartCalcFailedInRed is set; every other
                // case uses Transparent, which is the colour passed when no highlight is wanted.
                if ( DataParams.PartCalcFailedInRed )
                    color = ( part.CalcSuccess ? Color.Transparent : Color.Red );
                textPrintable.Add( new PrintUtil.TextLine( new LocString( "Milling_Part", "Part" ).GetString() + " " + partNr.ToString(), part.Name, true, false, color ) );

                // BlankSlotIndex -1 means the part has no slot position. Other values are shown
                // 1-based with the first non-empty implant name; for example, index 2 with
                // implants null and an implant name gives "#3 - " followed by that name.
                if ( -1 != part.BlankSlotIndex )
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append( string.Format( "#{0}", part.BlankSlotIndex + 1 ) );

                    if ( null != part.ImplantNames )
                    {
                        foreach ( string implantName in part.ImplantNames )
                        {
                            if ( !string.IsNullOrEmpty( implantName ) )
                            {
                                sb.Append( " - " + implantName );
                                break;
                            }
                        }
                    }

                    textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + new LocString( "Form_Settings_Fixtures_SlotPos", "Slot position" ).GetString(), sb.ToString(), false, true ) );
                }

                if ( DataParams.PrintDisplayPartTagId )
					textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + new LocString( "Form_Operation_Tag_Tag", "Tag" ).GetString(), part.TagId, false, true ) );
				if ( DataParams.PrintDisplayPartType )
					textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + new LocString( "General_Type", "Type" ).GetString(), new LocString( part.LocStringType ).GetString(), false, true ) );
				if ( DataParams.PrintDisplayPartFilename )
					textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + new LocString( "General_File_FileName", "File name" ).GetString(), Path.GetFileNameWithoutExtension( part.FilePath ), false, true ) );
				// Appending a dummy file name makes GetDirectoryName take the directory of
				// FilePath, and turns a null FilePath into the text ".dummy", whose directory is
				// an empty string. For example, a path "dir\crown" becomes "dir\crown.dummy",
				// which gives "dir".
				if ( DataParams.PrintDisplayPartPath )
					textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + new LocString( "General_Path", "Path" ).GetString(), Path.GetDirectoryName( part.FilePath + ".dummy" ), false, true ) );
				if ( DataParams.PrintDisplayPartTemplate )
					textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + new LocString( "Milling_Template", "Template" ).GetString(), part.StrategyName, false, true ) );
                // Left out when the shared tool path row is used. Otherwise it shows the NC output
                // name, "Yes" for a successful part with no output name, or "No" for a failed
                // part.
                if ( DataParams.PrintDisplayPartToolPathExits && !UseToolPathIdenticalRow )
				{
					string text = new LocString( "Form_Dialog_Print_ToolPathsExist", "Tool paths exist" ).GetString();
                    if ( part.CalcSuccess )
                    {
                        if ( !string.IsNullOrEmpty( part.NCOutName ) )
                            textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + text, part.NCOutName, false, true ) );
                        else
                            textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + text, new LocString( "General_Yes", "Yes" ).GetString(), false, true ) );
                    }
                    else
						textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + text, new LocString( "General_No", "No" ).GetString(), false, true ) );
				}
				if ( DataParams.PrintDisplayPartUserInfo)
				{
                    List<PartProperty> propertyInfos = part.UserProperties;
                    if ( null != propertyInfos )
                    {
					    foreach ( PartProperty propertyInfo in propertyInfos )
					    {
                            if ( null == propertyInfo )
                                continue;

						    // A property is shown when it is not hidden, when hidden properties
						    // are switched on, or when it is mandatory. A property with an empty
						    // value still gets a row with an empty value.
						    if ( !propertyInfo.Hidden || DataParams.PrintShowHiddenPartUserInfo || propertyInfo.Mandatory )
						    {
							    string text = propertyInfo.Value;
							    if ( !string.IsNullOrEmpty( text ) )
								    textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + propertyInfo.Label, text, false, true ) );
							    else
								    textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + propertyInfo.Label, "", false, true ) );
						    }
					    }
                    }
				}

                // With red marking on, failed parts get no tools table.
                bool calcFailed = DataParams.PartCalcFailedInRed && !part.CalcSuccess;
				if ( DataParams.PrintDisplayPartTools && !calcFailed )
				{
					textPrintable.Add( new PrintUtil.TextLine( DentalPrintData.TabSpace + new LocString( "Form_Dialog_Print_PartUsedTools", "Used tools for part" ).GetString(), string.Empty, false, true ) );

					using ( Bitmap bitmap = new Bitmap( 1, 1 ) )
					{
						using ( Graphics graphics = Graphics.FromImage( bitmap ) )
						{
							// The width of one digit is used as padding. The Number column is that
							// padding plus the wider of its header and "0000"; the Type column
							// uses sixteen digits and the Diameter column "0000 mm". The Name
							// column is sized at 100 percent, so it takes the remaining width.
							float toolNumberPadding = graphics.MeasureString( "0", Data.FontDocText ).Width;			
							List<ColumnStyle> tableStyles = new List<ColumnStyle>();
							List<string> headerCells = new List<string>();
							List<HorizontalAlignment> headerAlignments = new List<HorizontalAlignment>();
							List<HorizontalAlignment> cellAlignments = new List<HorizontalAlignment>();

							// Number
							headerCells.Add( new LocString( "General_Number", "Number" ).GetString() );
							tableStyles.Add( new ColumnStyle( SizeType.Absolute, (toolNumberPadding + Math.Max( graphics.MeasureString( headerCells[headerCells.Count - 1], Data.FontDocText ).Width, ( graphics.MeasureString( "0000", Data.FontDocText ).Width ) ) ) ) );
							headerAlignments.Add( HorizontalAlignment.Left );
							cellAlignments.Add( HorizontalAlignment.Center );

							// Type
							headerCells.Add( new LocString( "General_Type", "Type" ).GetString() );
							tableStyles.Add( new ColumnStyle( SizeType.Absolute, ( toolNumberPadding + Math.Max( graphics.MeasureString( headerCells[headerCells.Count - 1], Data.FontDocText ).Width, ( graphics.MeasureString( "0000000000000000", Data.FontDocText ).Width ) ) ) ) );
							headerAlignments.Add( HorizontalAlignment.Left );
							cellAlignments.Add( HorizontalAlignment.Left );

							// Name
							headerCells.Add( new LocString( "General_Name", "Name" ).GetString() );
							tableStyles.Add( new ColumnStyle( SizeType.Percent, 100.0f ) );
							headerAlignments.Add( HorizontalAlignment.Left );
							cellAlignments.Add( HorizontalAlignment.Left );

							// Diameter
							headerCells.Add( new LocString( "Math_Diameter", "Diameter" ).GetString() );
							tableStyles.Add( new ColumnStyle( SizeType.Absolute, ( toolNumberPadding + Math.Max( graphics.MeasureString( headerCells[headerCells.Count - 1], Data.FontDocText ).Width, ( graphics.MeasureString( "0000 " + new LocString( "Math_Millimeter_Short", "mm" ).GetString(), Data.FontDocText ).Width ) ) ) ) );
							headerAlignments.Add( HorizontalAlignment.Right );
							cellAlignments.Add( HorizontalAlignment.Right );

                            // When part QR codes are on, an extra column with an empty header is
                            // added, its width derived from QRCodeImageSize. Content rows still
                            // have four cells, so this column stays empty in them.
                            if ( "none" != DataParams.PrintDisplayPartQR )
                            {
                                headerCells.Add( string.Empty );
                                tableStyles.Add( new ColumnStyle( SizeType.Absolute, ( DataParams.QRCodeImageSize * 0.508f ) + 24.0f ) );
                                headerAlignments.Add( HorizontalAlignment.Right );
                                cellAlignments.Add( HorizontalAlignment.Right );
                            }

                            // The header row carries the column styles and alignments that the
                            // content rows below reuse, so the header and body columns line up.
                            textPrintable.Add( new PrintUtil.TextLine( headerCells, false, false, true, PrintUtil.TextLine.TableType.Header, tableStyles, headerAlignments ) );

							string noName = new LocString( "General_NoName", "No name" ).GetString();

							List<PartCalcInfo> coll = new List<PartCalcInfo>() { part };

							// Tools of this one part with duplicates removed, in first-use order.
							List<ToolCalcInfo> tools = GetUsedToolsFromNPartCollection( coll );
							if ( !tools.IsNullOrEmpty() )
							{
								foreach ( ToolCalcInfo tool in tools )
								{
                                    if ( null == tool )
                                        continue;

									List<string> cells = new List<string>() { tool.ID.ToString(),
																			  new LocString( tool.LocTypeName ).GetString(),
                                                                              tool.Name,
                                                                              CultureUtil.FormatDecimalNumber( tool.Diameter, DataParams.NrDecimalDigits ) + " " + new LocString( "Math_Millimeter_Short", "mm" ).GetString()
                                                                            };
									textPrintable.Add( new PrintUtil.TextLine( cells, false, false, true, PrintUtil.TextLine.TableType.Content, tableStyles, cellAlignments ) );

									// Mill statistics
									if ( DataParams.PrintDisplayPartMillStatistic && part.CalcSuccess )
									{
										double length = 0.0;
										TimeSpan time = new TimeSpan();
                                        List<StatisticCalcInfo> statistics = part.Statistics;
										if ( !statistics.IsNullOrEmpty() )
										{
											foreach ( StatisticCalcInfo statistic in statistics )
											{
                                                if ( null == statistic )
                                                    continue;

												if ( statistic.ToolIndex == tool.Index )
												{
													length += statistic.G1Length;
													time += statistic.G1Time;
												}
											}
										}
										// A row is added only for a total above zero, in TimeSpan
										// text form. For example, entries of 5 and 7.5 minutes
										// give "Time: 00:12:30" in the Name column.
										if ( time.TotalMilliseconds > 0 )
										{
                                            StringBuilder statisticText = new StringBuilder();
											statisticText.Append( new LocString( "General_Time", "Time" ).GetString() );
											statisticText.Append( ": " );
											statisticText.Append( time.ToString() );


                                            List<string> statCells = new List<string>() { string.Empty,
																						  string.Empty,
																						  statisticText.ToString(),
																						  string.Empty
																						};
											textPrintable.Add( new PrintUtil.TextLine( statCells, false, false, true, PrintUtil.TextLine.TableType.Content, tableStyles, cellAlignments ) );
										}
									}
								}
							}
						}
					}
				}
            }
        }

        /// <summary>
        /// Adds a QR code printable for the part, docked right, when part info is shown and the QR
        /// setting is not "none".
        /// </summary>
        private void CreatePartCode(PartCalcInfo selPart)
        {
            if ( null == selPart )
                return;

            if ( DataParams.PrintDisplayPartInfo && DataParams.PrintDisplayPartQR != "none" )
            {
                string dataToQR = string.Empty;
                // "partname" encodes the part name; any other setting is taken as the name of a
                // user property, matched without regard to case, and the first match's value is
                // encoded.
                if ( DataParams.PrintDisplayPartQR == "partname" )
                    dataToQR = selPart.Name;
                else
                {
                    // A null property list is treated as empty, which leaves dataToQR empty, so no
                    // code is made.
                    foreach ( PartProperty property in selPart.UserProperties ?? new List<PartProperty>() )
                    {
                        if ( null == property )
                            continue;

                        if ( DataParams.PrintDisplayPartQR.EqualsNonCaseSensitive( property.Name ) )
                        {
                            dataToQR = property.Value;
                            break;
                        }
                    }
                }

                if ( !string.IsNullOrEmpty( dataToQR ) )
                    Data.CreateNewQRCodePrintable( dataToQR, DataParams.QRCodeImageSize, DockStyle.Right );
            }
        }

        /// <summary>
        /// Builds the overall tools table with the same four columns as the per-part table, but
        /// with no QR column. It lists every tool used by the parts chosen for text output.
        /// </summary>
        private void CreateOverallToolsText(TextPrintable textPrintable)
        {
            if ( null == textPrintable )
			    return;

            if ( DataParams.PrintDisplayOverallTools )
            {
                textPrintable.Add( new PrintUtil.TextLine(  new LocString( "Form_Dialog_Print_OverallUsedTools", "Overall used tools" ).GetString(), string.Empty, true, true ) );

                using ( Bitmap bitmap = new Bitmap( 1, 1 ) )
                {
                    using ( Graphics graphics = Graphics.FromImage( bitmap ) )
                    {
                        float toolNumberPadding = graphics.MeasureString( "0", Data.FontDocText ).Width;			
                        List<ColumnStyle> tableStyles = new List<ColumnStyle>();
                        List<string> headerCells = new List<string>();
                        List<HorizontalAlignment> headerAlignments = new List<HorizontalAlignment>();
                        List<HorizontalAlignment> cellAlignments = new List<HorizontalAlignment>();

                        // Number
                        headerCells.Add( new LocString( "General_Number", "Number" ).GetString() );
                        tableStyles.Add( new ColumnStyle( SizeType.Absolute, ( toolNumberPadding + Math.Max( graphics.MeasureString( headerCells[headerCells.Count - 1], Data.FontDocText ).Width, ( graphics.MeasureString( "0000", Data.FontDocText ).Width ) ) ) ) );
                        headerAlignments.Add( HorizontalAlignment.Left );
                        cellAlignments.Add( HorizontalAlignment.Center );

                        // Type
                        headerCells.Add( new LocString("General_Type", "Type").GetString() );
                        tableStyles.Add( new ColumnStyle( SizeType.Absolute, ( toolNumberPadding + Math.Max( graphics.MeasureString( headerCells[headerCells.Count - 1], Data.FontDocText ).Width, ( graphics.MeasureString( "0000000000000000", Data.FontDocText ).Width ) ) ) ) );
                        headerAlignments.Add( HorizontalAlignment.Left );
                        cellAlignments.Add( HorizontalAlignment.Left );

                        // Name
                        headerCells.Add( new LocString("General_Name", "Name").GetString() );
                        tableStyles.Add( new ColumnStyle( SizeType.Percent, 100.0f ) );
                        headerAlignments.Add( HorizontalAlignment.Left );
                        cellAlignments.Add( HorizontalAlignment.Left );

                        // Diameter
                        headerCells.Add( new LocString( "Math_Diameter", "Diameter" ).GetString() );
                        tableStyles.Add( new ColumnStyle( SizeType.Absolute, ( toolNumberPadding + Math.Max( graphics.MeasureString( headerCells[headerCells.Count - 1], Data.FontDocText ).Width, ( graphics.MeasureString( "0000 " + new LocString( "Math_Millimeter_Short", "mm" ).GetString(), Data.FontDocText ).Width ) ) ) ) );
                        headerAlignments.Add( HorizontalAlignment.Right );
                        cellAlignments.Add( HorizontalAlignment.Right );

                        textPrintable.Add( new PrintUtil.TextLine( headerCells, false, false, true, PrintUtil.TextLine.TableType.Header, tableStyles, headerAlignments ) );

                        string noName = new LocString( "General_NoName", "No name" ).GetString();

                        // Tools are collected over every part in PartSelectionPrintTextInfo, with
                        // duplicates removed and kept in first-use order.
                        List<ToolCalcInfo> tools = GetUsedToolsFromNPartCollection( Data.PartSelectionPrintTextInfo );
                        if ( null != tools && 0 < tools.Count )
                        {
                            foreach ( ToolCalcInfo tool in tools )
                            {
                                if ( null == tool )
                                    continue;

                                List<string> cells = new List<string>() { tool.ID.ToString(),
																			new LocString( tool.LocTypeName ).GetString(),
                                                                            tool.Name,
                                                                            CultureUtil.FormatDecimalNumber( tool.Diameter, DataParams.NrDecimalDigits ) + " " + new LocString( "Math_Millimeter_Short", "mm" ).GetString()
                                                                        };
                                textPrintable.Add( new PrintUtil.TextLine( cells, false, false, true, PrintUtil.TextLine.TableType.Content, tableStyles, cellAlignments ) );

                                // Mill statistics
                                if ( DataParams.PrintDisplayOverallToolsMillStatistic )
                                {
                                    double length = 0.0;
                                    TimeSpan time = new TimeSpan();
                                    List<StatisticCalcInfo> statistics = CalcInstance?.Statistics;
                                    if ( null != statistics && statistics.Count > 0 )
                                    {
                                        foreach ( StatisticCalcInfo statistic in statistics )
                                        {
                                            if ( null == statistic )
                                                continue;

                                            if ( statistic.ToolIndex == tool.Index )
                                            {
                                                length += statistic.G1Length;
                                                time += statistic.G1Time;
                                            }
                                        }
                                    }
                                    // Tools with a zero total time get no time row.
                                    if ( time.TotalMilliseconds > 0 )
                                    {
                                        StringBuilder statisticText = new StringBuilder();
                                        statisticText.Append( new LocString( "General_Time", "Time" ).GetString() );
                                        statisticText.Append( ": " );
                                        statisticText.Append( time.ToString() );
                                        
                                        List<string> statisticCells = new List<string>() {  string.Empty,
                                                                                    string.Empty,
                                                                                    statisticText.ToString(),
                                                                                    string.Empty
                                                                                };
                                        textPrintable.Add( new PrintUtil.TextLine( statisticCells, false, false, true, PrintUtil.TextLine.TableType.Content, tableStyles, cellAlignments ) );
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the overall milling time from the statistics summary when it is enabled and above
        /// zero; without a summary the time stays zero and nothing is printed.
        /// </summary>
        private void CreateStatisticsText(TextPrintable textPrintable)
        {
            if ( null == textPrintable )
			    return;

            if ( DataParams.PrintDisplayOverallMillStatistic )
            {
                TimeSpan time = new TimeSpan();
                if ( null != CalcInstance.StatSummary )
                    time = CalcInstance.StatSummary.MillingTime;
                if ( time.TotalMilliseconds > 0 )
                {
                    StringBuilder statisticText = new StringBuilder();
                    statisticText.Append( time.ToString() );

                    textPrintable.Add( new PrintUtil.TextLine( new LocString( "Setup_cat_millingtime", "Milling time" ).GetString(), statisticText.ToString(), true, false ) );
                }
            }
        }

        /// <summary>
        /// Merges the tool lists of the given parts into one list without duplicates, as
        /// List.Contains judges them, in order of first appearance. It returns an empty list, never
        /// null, for null or empty input and skips null parts and tools.
        /// </summary>
        private List<ToolCalcInfo> GetUsedToolsFromNPartCollection(List<PartCalcInfo> parts)
        {
            List<ToolCalcInfo> tools = new List<ToolCalcInfo>();

            if ( null == parts || parts.Count == 0 )
                return tools;

            foreach ( PartCalcInfo part in parts )
            {
                List<ToolCalcInfo> currentTools = part?.Tools;
                if ( null != currentTools )
                {
                    foreach ( ToolCalcInfo tool in currentTools )
                    {
                        if ( null == tool )
                            continue;

                        if ( tools.Contains( tool ) )
                            continue;

                        tools.Add( tool );
                    }
                }
            }

            return tools;
        }

        /// <summary>
        /// Fills Data's selection lists (text info, mill outline, hole outline) slot by slot
        /// according to PartMode. It adds to the lists and does not clear them here.
        /// </summary>
        public void SelectParts(List<PartCalcInfo> parts)
        {
            if ( null == CalcInstance )
                return;

            List<FixtureSlotCalcInfo> fixtureSlots = CalcInstance.FixtureSlots;
            // At least one slot is processed, as in CreateContent.
            uint numFixtureSlots = (uint)( fixtureSlots != null && fixtureSlots.Count > 1 ? fixtureSlots.Count : 1 );
            for ( uint i = 0; i < numFixtureSlots; i++ )
            {
                BlankCalcInfo blank = null;
                if ( fixtureSlots != null )
                {
                    foreach ( FixtureSlotCalcInfo fixtureSlot in fixtureSlots )
                    {
                        if ( null == fixtureSlot )
                            continue;

                        if ( fixtureSlot.Index == i )
                        {
                            blank = fixtureSlot.Blank;
                            break;
                        }
                    }
                }
                // With a single slot and no blank found through the slots, the first blank of the
                // calculation is used; with several slots an unmatched slot is skipped.
                if ( null == blank && 1 == numFixtureSlots )
                    blank = ( !CalcInstance.Blanks.IsNullOrEmpty() ? CalcInstance.Blanks[0] : null );

                if ( null == blank )
                    continue;

                List<PartCalcInfo> currentBlankParts = blank.Parts;
                if ( currentBlankParts.IsNullOrEmpty() )
                    continue;

                if ( DentalPrintData.PrintPartMode.Project == Data.PartMode )
                {
                    // PrintPartSelectionMode chooses the parts: 0 takes every part, 1 takes parts
                    // with tool paths, and 2 takes parts that have a loaded mesh and either tool
                    // paths or a system lock. Any other value adds nothing.
                    int projectImageMode = DataParams.PrintPartSelectionMode;

                    foreach ( PartCalcInfo part in currentBlankParts )
                    {
                        switch ( projectImageMode )
                        {
                            case 0:
                                if ( null == part )
                                    continue;

                                Data.PartSelectionPrintTextInfo.Add( part );
                                Data.PartSelectionPrintMillOutline.Add( part );
                                break;

                            case 1:
                                if ( null == part )
                                    continue;

                                if ( !part.ToolPathsExist )
                                    continue;

                                Data.PartSelectionPrintTextInfo.Add( part );
                                Data.PartSelectionPrintMillOutline.Add( part );
                                break;

                            case 2:
                                if ( null == part )
                                    continue;

                                // Mode 2 example: tool paths with a loaded mesh go into both
                                // lists; tool paths without a loaded mesh go only into the mill
                                // outline; a locked part with a mesh but no tool paths goes into
                                // both; and a locked part with neither adds nothing.
                                if ( part.ToolPathsExist || part.SystemLocked )
                                {
                                    if ( part.MeshLoaded )
                                    {
                                        Data.PartSelectionPrintTextInfo.Add( part );
                                        Data.PartSelectionPrintMillOutline.Add( part );
                                        break;
                                    }
                                }
                                if ( part.ToolPathsExist && !part.MeshLoaded )
                                    Data.PartSelectionPrintMillOutline.Add( part );
                                break;
                        }
                    }
                }
                else if ( DentalPrintData.PrintPartMode.Calculation == Data.PartMode )
                {
                    // In Calculation mode nothing is added when no parts are given. Given parts
                    // with tool paths go into both lists. Parts of this blank that have no tool
                    // paths, or that are among the given parts, go into the hole outline list.
                    if ( !parts.IsNullOrEmpty() )
                    {
                        foreach ( PartCalcInfo part in parts )
                        {
                            if ( null == part || !part.ToolPathsExist )
                                continue;

                            Data.PartSelectionPrintTextInfo.Add( part );
                            Data.PartSelectionPrintMillOutline.Add( part );
                        }

                        foreach ( PartCalcInfo part in currentBlankParts )
                        {
                            if ( null == part || !part.ToolPathsExist || parts.Contains( part ) )
                                Data.PartSelectionPrintHoleOutline.Add( part );
                        }
                    }
                }
                else
                {
                    List<PartCalcInfo> blankParts = new List<PartCalcInfo>();

                    // Selection mode takes the calculation's selected parts on this blank; any
                    // other remaining mode takes the given parts whose BlankIndex matches this
                    // blank.
                    if ( DentalPrintData.PrintPartMode.Selection == Data.PartMode )
                    {
                        if ( null != CalcInstance.Parts )
                        {
                            foreach ( PartCalcInfo part in CalcInstance.Parts )
                            {
                                if ( null == part )
                                    continue;

                                if ( ( part.Selected ) && ( part.BlankIndex == blank.Index ) )
                                    blankParts.Add( part );
                            }
                        }
                    }
                    else if ( null != parts )
                    {
                        foreach ( PartCalcInfo part in parts )
                        {
                            if ( null == part )
                                continue;

                            if ( part.BlankIndex == blank.Index )
                                blankParts.Add( part );
                        }
                    }
                    if ( 0 == blankParts.Count )
                        continue;

                    foreach ( PartCalcInfo part in blankParts )
                    {
                        if ( null == part )
                            continue;

                        Data.PartSelectionPrintTextInfo.Add( part );
                        Data.PartSelectionPrintMillOutline.Add( part );
                    }
                    // Given parts that are not on this blank still go into the mill outline list,
                    // but not into the text info list.
                    if ( null != parts )
                    {
                        foreach ( PartCalcInfo part in parts )
                        {
                            if ( null == part )
                                continue;

                            if ( !blankParts.Contains( part ) )
                                Data.PartSelectionPrintMillOutline.Add( part );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether all parts share one NC output name and, if so, prints a single shared
        /// row. The fields are updated only when that row is enabled and parts is non-null;
        /// otherwise they keep their earlier values.
        /// </summary>
        private void HandleCalculationRelatedInfos(List<PartCalcInfo> parts)
        {
            // Toolpath identical
            if ( DataParams.PrintDisplayToolPathIdentical && parts != null )
            {
                bool first = true;
                bool identical = false;
                string prevName = string.Empty;

                foreach ( PartCalcInfo part in parts )
                {
                    if ( null == part )
                        continue;

                    // The first non-null part sets the reference name. Names are compared with
                    // string inequality, and the first mismatch stops the loop. For example, "A",
                    // "A", "B" gives false.
                    if ( first )
                    {
                        first = false;
                        identical = true;
                        prevName = part.NCOutName;
                    }
                    else
                    {
                        if ( prevName != part.NCOutName )
                        {
                            identical = false;
                            break;
                        }
                    }
                }

                // A list with no non-null parts leaves identical false and the name empty;
                // otherwise ToolPathIdentical receives the first part's name even when the names
                // differ.
                UseToolPathIdenticalRow = identical;
                ToolPathIdentical = prevName;
            }
        }

        /// <summary>
        /// Draws the page title line (blank name and date on the left, "Page x/y" on the right) and
        /// an underline. It uses three lines in total and leaves verticalPos at the underline.
        /// </summary>
        private void DrawHeader(PrintPageEventArgs e,
                                SolidBrush brush,
                                ref int lineCount,
                                ref float verticalPos)
        {
            // The vertical position is always derived from the line count: margin top plus lines
            // times font line height.
            verticalPos = ( (float)e.MarginBounds.Top + (float)(lineCount * Data.FontDocText.GetHeight( e.Graphics )) );

            List<FixtureSlotCalcInfo> fixtureSlots = CalcInstance.FixtureSlots;
            int numFixtureSlots = (fixtureSlots != null && fixtureSlots.Count > 1 ? fixtureSlots.Count : 1);
            string blankName = string.Empty;
            string date = DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString();
            // With one slot the title shows the first blank's name, or "No name" when there is no
            // blank, followed by the date in brackets; with several slots only the date is shown.
            if ( 1 == numFixtureSlots )
            {
                string noName = new LocString( "General_NoName", "No name" ).GetString();
                if ( null != CalcInstance && null != CalcInstance.Blanks )
                {
                    BlankCalcInfo firstBlank = ( ( CalcInstance.Blanks.Count > 0 ) ? CalcInstance.Blanks[0] : null );
                    if ( null != firstBlank )
                        noName = firstBlank.Name;
                }
                blankName = noName + " (" + date + ")";
            }
            else
                blankName = "(" + date + ")";
            e.Graphics.DrawString( blankName, Data.FontDocText, brush, (float)e.MarginBounds.Left, verticalPos, new StringFormat() );
            
            StringFormat rightAlignFormat = new StringFormat( StringFormat.GenericTypographic );
            rightAlignFormat.Alignment = StringAlignment.Far;

            // TotalPageNr comes from Data, which the layout pass at the start of the job has run
            // against.
            e.Graphics.DrawString( new LocString( "Form_Dialog_Print_Page", "Page" ).GetString() + " " + Data.CurrentPageNr.ToString() + "/" + Data.TotalPageNr.ToString(), Data.FontDocText, brush, (float)e.MarginBounds.Right, verticalPos, rightAlignFormat );

            lineCount++;

            verticalPos = ( (float)e.MarginBounds.Top + (float)(lineCount * Data.FontDocText.GetHeight( e.Graphics )) );
            
            PrintUtil.DrawTextUnderLine( e.Graphics, Data.FontDocText, e.MarginBounds, verticalPos, true );

            // Two more lines leave a gap below the underline, so the body starts three lines below
            // the header start.
            lineCount += 2;
        }

        /// <summary>
        /// Draws a rule two lines above the bottom margin and the date right-aligned one line above
        /// it, taking three lines off the page capacity.
        /// </summary>
        private void DrawFooter(PrintPageEventArgs e,
                                SolidBrush brush,
                                ref int linesOnPage)
        {
            PrintUtil.DrawTextUnderLine( e.Graphics, Data.FontDocText, e.MarginBounds, (float)e.MarginBounds.Bottom - (float)Data.FontDocText.GetHeight( e.Graphics ) * 2, false );
            linesOnPage -= 2;

            StringFormat rightAlignFormat = new StringFormat( StringFormat.GenericTypographic );
            rightAlignFormat.Alignment = StringAlignment.Far;
            string date = DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString();
            e.Graphics.DrawString( date, Data.FontDocText, brush, (float)e.MarginBounds.Right, (float)e.MarginBounds.Bottom - (float)Data.FontDocText.GetHeight( e.Graphics ), rightAlignFormat );
            linesOnPage--;
        }
        #endregion

        #region Disposable

        /// <summary>
        /// The finalizer passes false, so Data is not touched from the finalizer thread.
        /// </summary>
        ~HDProjectPrintDocument()
        {
            Dispose( false );
        }

        /// <summary>
        /// Runs the full disposal and suppresses finalization, since the resources have already
        /// been released.
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs once; with disposing true it clears Data's instance before the base class disposes,
        /// and the flag is set before the base call in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( mHasBeenDisposed )
                return;

            if ( disposing )
            {
                if ( null != Data )
                    Data.ClearInstance();
            }

            mHasBeenDisposed = true;

            base.Dispose( disposing );
        }
        
        #endregion
    }
}
