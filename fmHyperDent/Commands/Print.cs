/*
 * Menu commands that print the dental project or set up its pages, all sharing the one print
 * document held by the application form. PrintBase picks up that document and its print controller
 * when it is constructed, and PrintDocument prints it and then restores the controller. The three
 * printing commands each build a calculation instance from the model, load it into the document
 * with Update, and show a print dialog bound to the document; they print only when the dialog
 * returns OK. PrintPageSetup follows the same loading path but shows the page-setup dialog
 * instead, and PrintProjectPageSetup edits print settings in the global properties inside a
 * transaction. Each overriding Execute shows exceptions in an error box, fires CommandEnded and
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sylenix.Dental;
using InfoBox;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Instances;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Windows.PropertyGrid;
using fmInterfaceBase.AppLogic;
using Sylenix.Utils;
using fmHyperDent.Windows.PropertyGrid;

namespace fmHyperDent.Commands 
{
    /// <summary>
    /// Base for the print commands; it holds the form's print document and the controller that
    /// document had when the command was created.
    /// </summary>
    public class PrintBase : Command 
    {
        /// <summary>
        /// This is the application form's document object itself, so Update, PartMode and page
        /// settings set through it stay on that document. It stays null when no application form is
        /// found, and PreExecute then refuses to run.
        /// </summary>
        protected fmPrintDocument.HDProjectPrintDocument mPrintDocument = null;
        /// <summary>
        /// Captured once at construction; PrintDocument writes it back after every print, whatever
        /// the dialog assigned in between.
        /// </summary>
        private System.Drawing.Printing.PrintController mDocumentPrintController = null;

        public PrintBase()
        {
            fmHyperDentForm form = fmHyperDent.Globals.GetApplicationForm();
            if ( form != null )
                mPrintDocument = form.PrintDocument;
            // The null-conditional keeps construction from throwing when no form was found; the
            // saved controller is then null too.
            mDocumentPrintController = mPrintDocument?.PrintController;
        }

        /// <summary>
        /// Prints the document. The print dialog may hand the document a controller of its own
        /// for this print; the shared document gets its own controller back afterwards.
        /// </summary>
        protected void PrintDocument()
        {
            try
            {
                mPrintDocument.Print();
            }
            finally
            {
                mPrintDocument.PrintController = mDocumentPrintController;
            }
        }

        /// <summary>
        /// True only when the context, its model and its model view are all present. The subclass
        /// versions hide this method with new and call it first.
        /// </summary>
        public static bool CanBeExecuted( CommandContext cc )
        {
            if ( !( cc != null && cc.Model != null ) ||
                 cc.ModelView == null )
                return false;
            return true;
        }

        /// <summary>
        /// Adds the print-document check to CanBeExecuted, so a command without a document stops
        /// before Execute runs.
        /// </summary>
        public override bool PreExecute( CommandContext cc )
        {
            if ( !CanBeExecuted( cc ) )
                return false;
            else if ( mPrintDocument == null )
                return false;
            return true;
        }

        /// <summary>
        /// Does nothing and reports success; each concrete command overrides it with the real work.
        /// </summary>
        public override bool Execute( CommandContext cc )
        {
            return true;
        }
    }

    /// <summary>
    /// Opens the standard page-setup dialog for the shared document and stores the accepted page
    /// settings in the application properties.
    /// </summary>
    public sealed class PrintPageSetup : PrintBase 
    {
        /// <summary>
        /// Static and filled on first use, so every instance returns the same label object.
        /// </summary>
        static LocString mLabel;

        public PrintPageSetup()
        {
        }

        public static LocString GetLabel( CommandContext cc )
        {
            if ( mLabel == null )
            {
                mLabel = new LocString( "Menu_File_PrintGlobalPageSetup", "Print Page Setup..." );
            }
            return mLabel;
        }

        /// <summary>
        /// The calculation instance is built and loaded into the document before the dialog opens,
        /// so the dialog works on a document holding current project data.
        /// </summary>
        public override bool Execute( CommandContext cc )
        {
            try
            {
                if ( mPrintDocument != null )
                {
                    fmPrintDocument.DentalPrintData printData =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetDentalPrintData();
                    fmPrintDocument.DentalPrintDataParams printParams =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetDentalPrintDataParams();

                    // The null argument passes no blank list. The instance is disposed when this
                    // block ends, which is after the dialog has closed.
                    using ( fmCalculationInfo.CalculationInstance calcInstance =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetCalculationInstanceFromModel(
                        printData, cc.Model, null, true ) )
                    {
                        mPrintDocument.Update(
                            calcInstance,
                            printData,
                            printParams,
                            calcInstance.Parts,
                            calcInstance.ProjectImages );

                        using ( System.Windows.Forms.PageSetupDialog oDialog = new System.Windows.Forms.PageSetupDialog() )
                        {
                            oDialog.Document = mPrintDocument;
                            // set A4 as default paper size
                            foreach( System.Drawing.Printing.PaperSize size in mPrintDocument.PrinterSettings.PaperSizes  )
                            {
                                if( size.Kind == System.Drawing.Printing.PaperKind.A4 )
                                {
                                    oDialog.Document.DefaultPageSettings.PaperSize = size;
                                    break;
                                }
                            }

                            // if paper size was set in properties file, take it for default
                            object valObj = AppGlobals.Instance().GetValue( "printPagePaperName" );
                            // A stored value that is not a string becomes null through the as cast
                            // and is skipped just like an empty one.
                            string sPaperName = valObj != null ? ( valObj as string ) : string.Empty;
                            if( !string.IsNullOrEmpty( sPaperName ) )
                            {
                                // This runs after the A4 loop, so a stored name that matches a
                                // listed size wins. A name the current printer does not list
                                // leaves A4, or the earlier size, in place.
                                foreach( System.Drawing.Printing.PaperSize size in mPrintDocument.PrinterSettings.PaperSizes )
                                {
                                    if( sPaperName == size.PaperName )
                                    {
                                        oDialog.Document.DefaultPageSettings.PaperSize = size;
                                        break;
                                    }
                                }
                            }

                            // remember old margins
                            System.Drawing.Printing.Margins oldMargins = oDialog.Document.DefaultPageSettings.Margins;

                            // set units for margins[mm or inches]
                            if( System.Globalization.RegionInfo.CurrentRegion.IsMetric )
                            {
                                oDialog.EnableMetric = true;
                            }

                            System.Windows.Forms.DialogResult dr = DialogUtil.ShowModalDialog( oDialog, fmHyperDent.Globals.GetApplicationForm() );
                            // On cancel only the margins are assigned back, and nothing is written
                            // to the properties.
                            if( dr != System.Windows.Forms.DialogResult.OK )
                                oDialog.Document.DefaultPageSettings.Margins = oldMargins;
                            else
                            {
                                // The paper name goes to the same key that is read above, so the
                                // next page setup starts from this choice. Margins are stored as
                                // hundredths of an inch; for example, a 10 mm margin (0.3937 in)
                                // is held as 39.
                                AppGlobals.Instance().SetValue( "printPagePaperName",
                                    oDialog.Document.DefaultPageSettings.PaperSize.PaperName );
                                AppGlobals.Instance().SetValue( "printPagePaperSource",
                                    oDialog.Document.DefaultPageSettings.PaperSource.SourceName );

                                AppGlobals.Instance().SetValue( "printPageLandscape",
                                    oDialog.Document.DefaultPageSettings.Landscape );

                                AppGlobals.Instance().SetValue( "printPageMarginLeft",
                                    oDialog.Document.DefaultPageSettings.Margins.Left );
                                AppGlobals.Instance().SetValue( "printPageMarginRight",
                                    oDialog.Document.DefaultPageSettings.Margins.Right );
                                AppGlobals.Instance().SetValue( "printPageMarginTop",
                                    oDialog.Document.DefaultPageSettings.Margins.Top );
                                AppGlobals.Instance().SetValue( "printPageMarginBottom",
                                    oDialog.Document.DefaultPageSettings.Margins.Bottom );
                            }
                        }
                    }
                }
            }
            catch (Exception args)
            {
                // Exceptions from building the calculation, updating the document or showing the
                // dialog all end here. The command still fires CommandEnded and returns true.
                LocString ls = new LocString( "Msg_Title_Error", "Error" );
                fmInterfaceBase.Globals.ShowMessageBox(args.Message, new object[]
				{
					ls.GetString(),
					InformationBoxButtons.OK,
					InformationBoxIcon.Error
				});
            }
            // Reached on success, on cancel and after an error alike.
            FireCommandEnded();
            return true;
        }
    }

    /// <summary>
    /// Prints the whole project, with part mode All and with blanks taken from the selection or the
    /// context.
    /// </summary>
    public sealed class PrintProject : PrintBase
    {
        static LocString mLabel;
        
        public PrintProject() 
        {                        
            // Sets the mode on the shared document when the command is constructed; Execute later
            // passes this mode to the calculation.
            if ( mPrintDocument != null )
                mPrintDocument.PartMode = fmPrintDocument.DentalPrintData.PrintPartMode.All;          

            // MessageType starts as Empty and stays that way when the user cancels the print
            // dialog. Execute sets it to AllPartsProcessed after printing or to ProcessingError on
            // an exception.
            this.commandMessage.UpdateImmediately = false;
            this.commandMessage.ErrorMessage =
                MultiLanguageUtil.TranslateStringID( "Command_PrintProject_ErrorMessage", "Could not print project." );
            this.commandMessage.SuccessMessage =
                MultiLanguageUtil.TranslateStringID( "Command_PrintProject_MainMessage", "Project printed." );
            this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.Empty;
        }

        public static LocString GetLabel( CommandContext cc )
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_File_Print", "Print project...");
            }
            return mLabel;
        }

        public override bool Execute( CommandContext cc )
        {
            try
            {
                if ( mPrintDocument != null )
                {
                    fmPrintDocument.DentalPrintData printData =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetDentalPrintData();
                    fmPrintDocument.DentalPrintDataParams printParams =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetDentalPrintDataParams();

                    // Selected blanks come first. The context blank is tried only when none are
                    // selected, so the list holds the selected blanks, one context blank, or
                    // nothing.
                    List<BlankModel> potentialPrevBlanks = cc.GetBlankModelsFromSelection();
                    if ( potentialPrevBlanks.Count == 0 )
                    {
                        BlankModel prevBlank = cc.GetBlankModelFromContext(true);
                        if( prevBlank != null )
                        {
                            potentialPrevBlanks.Add( prevBlank );
                        }
                    }

                    // Both the calculation instance and the dialog are disposed when the block
                    // ends, after PrintDocument has returned.
                    using ( fmCalculationInfo.CalculationInstance calcInstance =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetCalculationInstanceFromModel(
                        printData, cc.Model, potentialPrevBlanks, cc.Selection, mPrintDocument.PartMode, true ) )
                    using ( System.Windows.Forms.PrintDialog oDialog = new System.Windows.Forms.PrintDialog() )
                    {
                        mPrintDocument.Update( 
                            calcInstance, 
                            printData, 
                            printParams, 
                            calcInstance.Parts, 
                            calcInstance.ProjectImages );

                        // Binding the document lets the dialog put the chosen printer and options
                        // into its PrinterSettings, which the following Print call uses.
                        oDialog.Document = mPrintDocument;
                        if ( DialogUtil.ShowModalDialog( oDialog, fmHyperDent.Globals.GetApplicationForm() ) == System.Windows.Forms.DialogResult.OK )
                        {
                            // Printing happens only on OK; a cancelled dialog leaves MessageType
                            // at Empty.
                            PrintDocument();
                            this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.AllPartsProcessed;
                        }
                    }
                }
            }
            catch ( Exception args )
            {
                LocString ls = new LocString( "Msg_Title_Error", "Error" );
                fmInterfaceBase.Globals.ShowMessageBox(args.Message, new object[]
				{
					ls.GetString(),
					InformationBoxButtons.OK,
					InformationBoxIcon.Error
				});
                // Marks the command as failed after the error box has been shown.
                this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.ProcessingError;
            }
            FireCommandEnded();
            return true;
        }
    }

    /// <summary>
    /// Prints only the selected parts, using part mode Selected; otherwise it follows the same path
    /// as PrintProject.
    /// </summary>
    public sealed class PrintCurrentSelection : PrintBase 
    {
        static LocString mLabel;
        
        public PrintCurrentSelection() 
        {
            if ( mPrintDocument != null )
                mPrintDocument.PartMode = fmPrintDocument.DentalPrintData.PrintPartMode.Selected;

            this.commandMessage.UpdateImmediately = false;
            this.commandMessage.ErrorMessage =
                MultiLanguageUtil.TranslateStringID( "Command_PrintCurrentSelection_ErrorMessage", "Could not print selected parts." );
            this.commandMessage.SuccessMessage =
                MultiLanguageUtil.TranslateStringID( "Command_PrintCurrentSelection_MainMessage", "Selected parts printed." );
            this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.Empty;
        }

        public static LocString GetLabel( CommandContext cc )
        {
            if ( mLabel == null )
            {
                mLabel = new LocString( "Menu_Part_PrintSelected", "Print selected parts" );
            }
            return mLabel;
        }

        /// <summary>
        /// Counts selected parts that are present, shown on the report and not deleted. For
        /// example, a selection of a null entry, a part hidden from the report and a deleted part
        /// counts 0, so this returns false; adding one visible live part makes the count 1 and the
        /// result true.
        /// </summary>
        public static new bool CanBeExecuted( CommandContext cc )
        {
            if ( !PrintBase.CanBeExecuted( cc ) )
                return false;
            List<NestedPart> selParts = cc.AtLeastOneObjectSelected<NestedPart>();
            int iFoundParts = 0;
            foreach ( NestedPart part in selParts )
            {
                if ( part == null )
                    continue;
                if ( !part.ShowOnReport )
                    continue;
                if( !(part.IsDeleted()) )
                    ++iFoundParts;
            }
            return (iFoundParts > 0);
        }

        /// <summary>
        /// Same steps as PrintProject.Execute. The only difference is the Selected part mode that
        /// the constructor put on the document, which is passed to the calculation below.
        /// </summary>
        public override bool Execute( CommandContext cc )
        {
            try
            {
                if ( mPrintDocument != null )
                {
                    fmPrintDocument.DentalPrintData printData =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetDentalPrintData();
                    fmPrintDocument.DentalPrintDataParams printParams =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetDentalPrintDataParams();

                    List<BlankModel> potentialPrevBlanks = cc.GetBlankModelsFromSelection();
                    if ( potentialPrevBlanks.Count == 0 )
                    {
                        BlankModel prevBlank = cc.GetBlankModelFromContext(true);
                        if( prevBlank != null )
                        {
                            potentialPrevBlanks.Add( prevBlank );
                        }
                    }


                    // mPrintDocument.PartMode is read here, so it is whatever mode the shared
                    // document carries when Execute runs.
                    using ( fmCalculationInfo.CalculationInstance calcInstance =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetCalculationInstanceFromModel(
                        printData, cc.Model, potentialPrevBlanks, cc.Selection, mPrintDocument.PartMode, true ) )
                    using ( System.Windows.Forms.PrintDialog oDialog = new System.Windows.Forms.PrintDialog() )
                    {
                        mPrintDocument.Update( 
                            calcInstance, 
                            printData, 
                            printParams, 
                            calcInstance.Parts, 
                            calcInstance.ProjectImages );

                        oDialog.Document = mPrintDocument;
                        if ( DialogUtil.ShowModalDialog( oDialog, fmHyperDent.Globals.GetApplicationForm() ) == System.Windows.Forms.DialogResult.OK )
                        {
                            PrintDocument();
                            this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.AllPartsProcessed;
                        }
                    }
                }
            }
            catch ( Exception args )
            {
                LocString ls = new LocString( "Msg_Title_Error", "Error" );
                fmInterfaceBase.Globals.ShowMessageBox(args.Message, new object[]
				{
					ls.GetString(),
					InformationBoxButtons.OK,
					InformationBoxIcon.Error
				});
                this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.ProcessingError;
            }
            FireCommandEnded();
            return true;
        }
    }

    /// <summary>
    /// Prints the report for the parts that share the tool-path folder of a selected, already
    /// calculated part.
    /// </summary>
    public sealed class PrintLastCalculation : PrintBase 
    {
        static LocString mLabel;
        
        public PrintLastCalculation() 
        {
            if ( mPrintDocument != null )
                mPrintDocument.PartMode = fmPrintDocument.DentalPrintData.PrintPartMode.LastCalculation;

            // Reuses the message texts of the selected-parts command.
            this.commandMessage.UpdateImmediately = false;
            this.commandMessage.ErrorMessage =
                MultiLanguageUtil.TranslateStringID( "Command_PrintCurrentSelection_ErrorMessage", "Could not print selected parts." );
            this.commandMessage.SuccessMessage =
                MultiLanguageUtil.TranslateStringID( "Command_PrintCurrentSelection_MainMessage", "Selected parts printed." );
            this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.Empty;
        }

        public static LocString GetLabel( CommandContext cc )
        {
            if ( mLabel == null )
            {
                mLabel = new LocString( "Menu_Part_PrintReportLastCalc", "Print report from last calculation" );
            }
            return mLabel;
        }

        /// <summary>
        /// Reuses the icon name of PrintCurrentSelection.
        /// </summary>
        public static string GetIconName( CommandContext cc )
        {
            return "PrintCurrentSelection";
        }

        /// <summary>
        /// Takes the first selected part that has tool paths, then collects every model part with
        /// tool paths in the same ToolPathFolder. For example, with selection A (no tool paths) and
        /// B (folder F), and model parts B, C (folder F) and D (folder G), it returns B and C. It
        /// returns null when the context, the selection, a calculated part, the model or its part
        /// array is missing.
        /// </summary>
        private static List<NestedPart> PartsFromLastCalculation( CommandContext cc )
        {
            if ( cc == null )
                return null;
            List<NestedPart> selParts = cc.AtLeastOneObjectSelected<NestedPart>();
            if( selParts == null || selParts.Count == 0 )
                return null;
            // find selected part for which full calculation was performed
            NestedPart lastCalcPart = null;
            foreach( NestedPart part in selParts )
            {
                if( part == null )
                    continue;
                // Parts without tool paths have no calculation to report, so they are skipped both
                // when choosing the reference part and when collecting.
                if( !part.GetToolPathsExist() )
                    continue;
                lastCalcPart = part;
                break;
            }

            if( lastCalcPart == null )
                return null;

            // find all parts which belong together with selected part and full calculation
            if( cc.Model != null )
            {
                NestedPart[] parts = cc.Model.GetParts();
                if ( parts != null)
                {
                    List<NestedPart> lastCalcParts = new List<NestedPart>();
                    foreach( NestedPart part in parts ) 
                    {
                        if( part == null )
                            continue;
                        if( !part.GetToolPathsExist() )
                            continue;
                        
                        // Grouping by folder treats parts written to the same tool-path folder as
                        // one calculation.
                        if( lastCalcPart.ToolPathFolder == part.ToolPathFolder )
                            lastCalcParts.Add( part );
                    }

                    return lastCalcParts;

                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same counting as PrintCurrentSelection, but over the parts of the last
        /// calculation instead of the raw selection.
        /// </summary>
        public static new bool CanBeExecuted( CommandContext cc )
        {
            if ( !PrintBase.CanBeExecuted( cc ) )
                return false;
            List<NestedPart> calculationParts = PartsFromLastCalculation( cc );            
            int iFoundParts = 0;
            if ( calculationParts != null )
            {
                foreach ( NestedPart part in calculationParts )
                {
                    if ( part == null )
                        continue;
                    if ( !part.ShowOnReport )
                        continue;
                    if ( !( part.IsDeleted() ) )
                        ++iFoundParts;
                }
            }
            return ( iFoundParts > 0 );
        }

        public override bool Execute( CommandContext cc )
        {
            try
            {
                if ( mPrintDocument != null )
                {
                    fmPrintDocument.DentalPrintData printData =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetDentalPrintData();
                    // Sets the mode on the print data as well as on the document, since this
                    // overload of GetCalculationInstanceFromModel gets no mode argument.
                    printData.PartMode = fmPrintDocument.DentalPrintData.PrintPartMode.LastCalculation;
                    fmPrintDocument.DentalPrintDataParams printParams =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetDentalPrintDataParams();
                    // The part list is computed again here, so it reflects the selection at
                    // execution time and may be null if nothing qualifies any more.
                    using ( fmCalculationInfo.CalculationInstance calcInstance =
                        fmHyperDent.AppLogic.CalcInfoConverter.GetCalculationInstanceFromModel(
                        printData, cc.Model, PartsFromLastCalculation( cc ), true ) )
                    using ( System.Windows.Forms.PrintDialog oDialog = new System.Windows.Forms.PrintDialog() )
                    {
                        mPrintDocument.Update( 
                            calcInstance, 
                            printData, 
                            printParams, 
                            calcInstance.Parts, 
                            calcInstance.ProjectImages );

                        oDialog.Document = mPrintDocument;
                        if ( DialogUtil.ShowModalDialog( oDialog, fmHyperDent.Globals.GetApplicationForm() ) == System.Windows.Forms.DialogResult.OK )
                        {
                            PrintDocument();
                            this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.AllPartsProcessed;
                        }
                    }
                }
            }
            catch ( Exception args )
            {
                LocString ls = new LocString( "Msg_Title_Error", "Error" );
                fmInterfaceBase.Globals.ShowMessageBox(args.Message, new object[]
				{
					ls.GetString(),
					InformationBoxButtons.OK,
					InformationBoxIcon.Error
				});
                this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.ProcessingError;
            }
            FireCommandEnded();
            return true;
        }
    }

    /// <summary>
    /// Edits the print settings stored in the global properties through a property-grid dialog.
    /// </summary>
    public sealed class PrintProjectPageSetup : PrintBase
    {
        static LocString mLabel;

        public PrintProjectPageSetup()
        {
            // Sets the base class's interruptible flag for this command.
            mCanBeInterrupted = true;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_File_PrintProjectSettings", "Print project settings...");
            }
            return mLabel;
        }

        /// <summary>
        /// Appends PrintPageSetup to the base list of commands that are valid in this command's
        /// context.
        /// </summary>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<Type> commands = base.GetValidCommandsInContext(cc);
            commands.Add(typeof(PrintPageSetup));
            return commands;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                // The dialog edits the global properties object, which is the same store that
                // PrintPageSetup writes paper and margins to.
                Sylenix.Dental.Properties component = AppGlobals.Instance();
                if (component != null)
                {
                    // Only this one section entry is handed to the dialog, together with the
                    // OnlySelection category filter.
                    List<string> sections = new List<string>();
                    sections.Add("Setup_PrintSettings|Print settings");

                    PropertyGridDialogPrintProject properties = new PropertyGridDialogPrintProject(
                        component, 
                        "Form_Dialog_Print_PageSetup", 
                        "Print project Page Setup", 
                        false, 
                        false, 
                        false, 
                        false,
                        false,
                        sections, 
                        PropertyGridBasePanel.CategoryFilter.OnlySelection, 
                        null );
                    using ( fmInterfaceBase.Globals.SetFormIcon( properties, "PrintProjectPageSetup.bmp" ) )
                    {
                        // The same key is used when saving below, so the dialog reopens with the
                        // position and size it was left at.
                        DialogUtil.InitDialogPositionAndSize( "printProjectPageSetupDialog", properties,
                                -1,
                                -1,
                                fmInterfaceBase.Globals.StandardBigDialogWidth, 
                                fmInterfaceBase.Globals.StandardBigDialogHeight );

                        // Opened before the dialog so that edits made in the grid can be rolled
                        // back on cancel or committed on OK.
                        component.StartTransaction();
                        try
                        {
                            System.Windows.Forms.DialogResult dialogResult = DialogUtil.ShowModalDialog(properties, fmHyperDent.Globals.GetApplicationForm());
                            // Saved before Dispose because the position and size are read from the
                            // still-live form.
                            DialogUtil.SaveDialogPositionAndSize( "printProjectPageSetupDialog", properties );
                                
                            properties.Dispose();
                            if (dialogResult != System.Windows.Forms.DialogResult.OK)
                            {
                                component.RollbackTransaction();
                            }
                            else
                                component.CommitTransaction();
                        }
                        finally
                        {
                            component.RollbackTransaction();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LocString errorStr = new LocString( "Msg_Title_Error", "Error" );
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, new object[]
				{
					errorStr.GetString(),
					InformationBoxButtons.OK,
					InformationBoxIcon.Error
				});
            }
            FireCommandEnded();
            return true;
        }
    }
}
