/*
 * Lays out two parts of the connector editing dialog: a bold caption with a two-column row that
 * puts a millimetre unit label in a fixed-width right column, and a bottom toolbar holding the OK
 * and Cancel buttons. Both methods only set properties on fields created elsewhere in the partial
 * class, so those fields must already exist when they run. The toolbar method also gives each
 * button a DialogResult and subscribes its Click handler.
 */
using fmHyperDent.AppLogic;
using fmHyperDent.DentalDialogs;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmPrintDocumentNS;
using landaRex;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace fmHyperDent.Settings.Dialogs
{
    public partial class ElementTypeConnectorEditingDialog
    {
        private void InitializeComponentLowerDenturePinDistance()
        {
            //labelLowerDenturePinDistance
            this.labelLowerDenturePinDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLowerDenturePinDistance.AutoSize = true;
            this.labelLowerDenturePinDistance.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDenturePinDistance.Name = "labelLowerDenturePinDistance";
            this.labelLowerDenturePinDistance.TabIndex = 5;
            // The Tag holds a key string kept beside the English Text, which is the text shown if
            // nothing replaces it.
            this.labelLowerDenturePinDistance.Tag = "Form_Settings_Connector_ArrangementStrategy_Distance_Outer";
            this.labelLowerDenturePinDistance.Text = "Distance outer";

            //CustomTableLayoutPanelLowerDenturePinDistance
            this.CustomTableLayoutPanelLowerDenturePinDistance.ColumnCount = 2;
            // Column 0 takes whatever width the fixed unit column leaves over; for example, in a
            // panel 300 wide with a unit column of 40, column 0 gets 260.
            this.CustomTableLayoutPanelLowerDenturePinDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDenturePinDistance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, Globals.OperationPanelUnitColumnWidth));
            // Only the unit label is placed here, in column 1 of the single row; nothing in this
            // method fills column 0.
            this.CustomTableLayoutPanelLowerDenturePinDistance.Controls.Add(this.labelLowerDenturePinDistanceMM, 1, 0);
            this.CustomTableLayoutPanelLowerDenturePinDistance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTableLayoutPanelLowerDenturePinDistance.Margin = new System.Windows.Forms.Padding(0);
            this.CustomTableLayoutPanelLowerDenturePinDistance.Name = "CustomTableLayoutPanelLowerDenturePinDistance";
            this.CustomTableLayoutPanelLowerDenturePinDistance.RowCount = 1;
            this.CustomTableLayoutPanelLowerDenturePinDistance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.CustomTableLayoutPanelLowerDenturePinDistance.TabIndex = 10;

            //labelLowerDenturePinDistanceMM
            this.labelLowerDenturePinDistanceMM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLowerDenturePinDistanceMM.AutoSize = true;
            this.labelLowerDenturePinDistanceMM.Font = ObjectCache.GetFont("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLowerDenturePinDistanceMM.Name = "labelLowerDenturePinDistanceMM";
            this.labelLowerDenturePinDistanceMM.TabIndex = 0;
            this.labelLowerDenturePinDistanceMM.Tag = "Math_Millimeter_Short";
            this.labelLowerDenturePinDistanceMM.Text = "mm";
            // Right alignment keeps the unit text against the right edge of its stretched cell,
            // next to the value column on its left.
            this.labelLowerDenturePinDistanceMM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        }

        private void InitializeComponentToolbar()
        {
            //----------------------------------
            // Button toolbar bottom 
            //----------------------------------
            this.CustomTableLayoutPanelToolbar.ColumnCount = 4;
            // The 100% first column absorbs the spare width and pushes both buttons to the right,
            // and the 0% last column gets none; with a panel 400 wide and a button column of 100,
            // column 0 gets 200, each button 100 and column 3 nothing.
            this.CustomTableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.StandardDialogButtonAndMarginSize.Width));
            this.CustomTableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.StandardDialogButtonAndMarginSize.Width));
            this.CustomTableLayoutPanelToolbar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 0F));
            this.CustomTableLayoutPanelToolbar.Controls.Add(this.buttonOK, 1, 0);
            this.CustomTableLayoutPanelToolbar.Controls.Add(this.buttonCancel, 2, 0);
            this.CustomTableLayoutPanelToolbar.Dock = DockStyle.Fill;
            this.CustomTableLayoutPanelToolbar.Margin = new Padding(0);
            this.CustomTableLayoutPanelToolbar.Name = "CustomTableLayoutPanelButtons";
            this.CustomTableLayoutPanelToolbar.RowCount = 1;
            this.CustomTableLayoutPanelToolbar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.CustomTableLayoutPanelToolbar.TabIndex = 5;

            this.buttonCancel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            // With DialogResult set, a click also sets the owning form's DialogResult, here Cancel
            // and below OK, in addition to whatever the Click handler does.
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // Cancel has the lower TabIndex, so tabbing reaches it before OK.
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Tag = "General_Cancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // Handlers are added with +=, so running this method twice would subscribe them twice
            // and each click would run the handler twice.
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

            this.buttonOK.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Tag = "General_OK";
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

        }
    }
}
