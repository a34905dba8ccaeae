/*
 * Builds a tabbed settings form with one tab each for milling machines, laser sintering machines
 * and fixtures, each holding a docked settings panel. The constructor creates the controls,
 * removes the laser sintering tab unless both the caller and an application setting allow it,
 * initializes all three panels, sizes the window from the machine and fixture panels, and routes
 * each panel's close request to Close. On closing, the panels are asked in turn to shut down, and
 * the close is cancelled if one refuses. Dispose detaches those handlers and disposes the panels
 * only once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Sylenix.AppBase;
using Sylenix.Utils;

using fmInterfaceBase.AppLogic;

using fmHyperDent.Settings.Panels;

namespace fmHyperDent.Settings.Dialogs
{
  /// <summary>
  /// This class is a dialog for the milling machine, laser sintering machine
  /// and fixture settings.
  /// </summary>
  public class MachiningSettingsDialog : Form
  {
    /// <summary>
    /// Created in the constructor and set to null in Dispose; the null checks in OnFormClosing and
    /// Dispose depend on that.
    /// </summary>
    private MachineSettingsPanel machineSettingsPanel = null;
    private LSMachineSettingsPanel lsMachineSettingsPanel = null;
    private FixtureSettingsPanel fixtureSettingsPanel = null;

    /// <summary>
    /// Stops Dispose(bool) from releasing the panels and components a second time, whether it is
    /// reached from Dispose or from the finalizer.
    /// </summary>
    private bool mHasBeenDisposed = false;

    /// <summary>
    /// Constructor.
    /// </summary>
    public MachiningSettingsDialog() : this(true) { }

    /// <summary>
    /// If laserSinteringEnabled is false then the LS-machines tab
    /// is not added.
    /// </summary>
    /// <param name="laserSinteringEnabled"></param>
    public MachiningSettingsDialog(bool laserSinteringEnabled)
    {
      Logger logger = new Logger("fmHyperDent.Settings.Dialogs.MachiningSettingsDialog.MachiningSettingsDialog");
      logger.Log_Trace("Begin - Constructor MachiningSettingsDialog");

      // Default font
      Font = SystemFonts.MessageBoxFont;

      logger.Log_Trace("Begin - InitializeComponent MachiningSettingsDialog");
      InitializeComponent();
      logger.Log_Trace("End - InitializeComponent MachiningSettingsDialog");

      // Window BackGround color
      BackColor = fmInterfaceBase.fmInterfaceBaseForm.MainWindowBackgroundColor;

      // MachineSettingsPanel
      logger.Log_Trace("Begin - Create and add MachineSettingsPanel");
      machineSettingsPanel = new MachineSettingsPanel();
      tabPageMachines.Controls.Add(machineSettingsPanel);
      machineSettingsPanel.Dock = DockStyle.Fill;
      logger.Log_Trace("End - Create and add MachineSettingsPanel");

      // Check if laser sintering package is installed
      if(laserSinteringEnabled)
        laserSinteringEnabled = Sylenix.AppBase.Application.Instance?.AppSettings?.GetValue("ls_laserSinteringEnabled") as bool? ?? false;

      // LaserSintering MachineSettingsPanel
      lsMachineSettingsPanel = new LSMachineSettingsPanel();
      if (laserSinteringEnabled)
      {
        tabPageLSMachines.Controls.Add(lsMachineSettingsPanel);
        lsMachineSettingsPanel.Dock = DockStyle.Fill;
      }
      else
      {
        // Only the tab is removed. The page object stays in its field, so SetTabPageImages still
        // assigns its image key.
        tabControl.Controls.Remove(tabPageLSMachines);
      }

      // FixtureSettingsPanel
      logger.Log_Trace("Begin - Create and add FixtureSettingsPanel - MachiningSettingsDialog");
      fixtureSettingsPanel = new FixtureSettingsPanel();
      tabPageFixtures.Controls.Add(fixtureSettingsPanel);
      fixtureSettingsPanel.Dock = DockStyle.Fill;
      logger.Log_Trace("End - Create and add FixtureSettingsPanel");

      // Initialize panels
      logger.Log_Trace("Begin - MachineSettingsPanel.InitializeData");
      machineSettingsPanel.InitializeData();
      logger.Log_Trace("End - MachineSettingsPanel.InitializeData");

      // The milling, LS and fixture panels are all initialized here.
      lsMachineSettingsPanel.InitializeData();
      fixtureSettingsPanel.InitializeData();

      // Sets tabpage images.
      SetTabPageImages();

      // Sets the size of the dialog window
      logger.Log_Trace("Begin - Set size");
      // Width and height are chosen separately, and the LS panel's size is not used. Example: a
      // 600x400 machine panel and a 500x450 fixture panel give a width of 600 plus twice the
      // margin and a height of 450 plus twice the caption height.
      var machineSize = machineSettingsPanel.BasisPanelSize;
      var fixtureSize = fixtureSettingsPanel.BasisPanelSize;
      if (machineSize.Width > fixtureSize.Width)
        Size = new Size(machineSize.Width + fmInterfaceBase.Globals.StandardControlMarginSize * 2, Height);
      else
        Size = new Size(fixtureSize.Width + fmInterfaceBase.Globals.StandardControlMarginSize * 2, Height);
      if (machineSize.Height > fixtureSize.Height)
        Size = new Size(Width, machineSize.Height + SystemInformation.CaptionHeight * 2);
      else
        Size = new Size(Width, fixtureSize.Height + SystemInformation.CaptionHeight * 2);
      logger.Log_Trace("End - Set size - Frame Size: " + Size.ToString());

      // Called when the subpanels want to close the dialog
      logger.Log_Trace("Begin - Set events");
      // Close still runs OnFormClosing, so a close asked for by one panel can be refused by
      // another panel's CloseDown.
      machineSettingsPanel.CloseDialogEvent += Close;
      lsMachineSettingsPanel.CloseDialogEvent += Close;
      fixtureSettingsPanel.CloseDialogEvent += Close;

      // Subscribe
      FormClosing += OnFormClosing;
      logger.Log_Trace("End - Set events");

      // Runs after every panel and tab page exists, so the translation reaches all of their
      // controls.
      MultiLanguageUtil.TranslateCtrl(this);

      logger.Log_Trace("End - Constructor");
    }

    /// <summary>
    /// This function sets tabpage images.
    /// </summary>
    private void SetTabPageImages()
    {
      if (tabControl != null)
      {
        Dictionary<string, Bitmap> imgDict = new Dictionary<string, Bitmap>();
        // These keys must match the ImageKey strings assigned to the tab pages below.
        imgDict.Add("machines", fmInterfaceBase.Globals.GetPreFilteredTabIcon("machine_24px"));
        imgDict.Add("lsmachines", fmInterfaceBase.Globals.GetPreFilteredTabIcon("lsMachine_24px"));
        imgDict.Add("fixtures", fmInterfaceBase.Globals.GetPreFilteredTabIcon("fixture"));

        Size imgSize = landaRex.GraphicsUtil.GetMaxImgSize(new List<Bitmap>(imgDict.Values));
        // The image list is attached only when the largest icon is more than 1 pixel in both width
        // and height. Otherwise the tabs get no images. The list shows every icon at 24x24
        // whatever its source size.
        if (imgSize.Width > 1 && imgSize.Height > 1)
        {
          ImageList il = new ImageList();
          il.ImageSize = new Size(24, 24);
          landaRex.GraphicsUtil.DictionaryToImageList(imgDict, il);
          tabControl.ImageList = il;
          if (tabPageMachines != null)
            tabPageMachines.ImageKey = "machines";
          if (tabPageLSMachines != null)
            tabPageLSMachines.ImageKey = "lsmachines";
          if (tabPageFixtures != null)
            tabPageFixtures.ImageKey = "fixtures";
        }
      }
    }

    /// <summary>
    /// Called when the form is shown.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      Logger logger = new Logger("fmHyperDent.Settings.Dialogs.MachiningSettingsDialog.OnShown");
      logger.Log_Trace("Begin - OnShown MachiningSettingsDialog");
      base.OnShown(e);
      logger.Log_Trace("End - OnShown MachiningSettingsDialog");
    }

    /// <summary>
    /// ProcessDialogKey.
    /// </summary>
    protected override bool ProcessDialogKey(Keys keyData)
    {
      Logger logger = new Logger("fmHyperDent.Settings.Dialogs.MachiningSettingsDialog.ProcessDialogKey");
      logger.Log_Trace("ProcessDialogKey() MachiningSettingsDialog");

      // ESC - key
      if (keyData == Keys.Escape)
      {
        logger.Log_Trace("Close() - ProcessDialogKey:Escape MachiningSettingsDialog");
        Close();
        return true;
      }
      else
        return base.ProcessDialogKey(keyData);
    }

    /// <summary>
    /// MachiningSettingsDialog_FormClosing event.
    /// </summary>
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
      Logger logger = new Logger("fmHyperDent.Settings.Dialogs.MachiningSettingsDialog.MachiningSettingsDialog_FormClosing");
      logger.Log_Trace("Begin - MachiningSettingsDialog_FormClosing()");
      // The panels are asked in a fixed order: machine, LS, fixture. The first one to return false
      // cancels the close and reactivates the dialog. Panels after it are not asked, but the
      // CloseDown calls that came before it have already run.
      if (machineSettingsPanel != null)
      {
        if (!machineSettingsPanel.CloseDown())
        {
          e.Cancel = true;
          Activate();
          return;
        }
      }
      if (lsMachineSettingsPanel != null)
      {
        if (!lsMachineSettingsPanel.CloseDown())
        {
          e.Cancel = true;
          Activate();
          return;
        }
      }
      if (fixtureSettingsPanel != null)
      {
        if (!fixtureSettingsPanel.CloseDown())
        {
          e.Cancel = true;
          Activate();
          return;
        }
      }
      logger.Log_Trace("End - MachiningSettingsDialog_FormClosing()");
    }

    /// <summary>
    /// Destructor
    /// </summary>
    ~MachiningSettingsDialog()
    {
      // The finalizer passes false, so only the flag is set and base disposal runs. The managed
      // panels are left untouched.
      Dispose(/*disposing=*/false);
    }

    /// <summary>
    /// Dispose
    /// </summary>
    public new void Dispose()
    {
      // This hides Form.Dispose with new, so it runs only through a reference typed as this class.
      // Component.Dispose also reaches the virtual Dispose(true).
      Dispose(/*disposing=*/true); GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Dispose
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // A repeated call returns here without calling base.Dispose again.
      if (mHasBeenDisposed)
        return;

      if (disposing)
      {
        if (components != null)
          components.Dispose();

        // Unsubscribe
        FormClosing -= OnFormClosing;

        // Unsubscribe and dispose panels
        if (machineSettingsPanel != null)
        {
          // Detaching Close before disposing means a disposed panel no longer holds a delegate to
          // this form.
          machineSettingsPanel.CloseDialogEvent -= Close;
          machineSettingsPanel.Dispose();
          machineSettingsPanel = null;
        }
        if (lsMachineSettingsPanel != null)
        {
          lsMachineSettingsPanel.CloseDialogEvent -= Close;
          lsMachineSettingsPanel.Dispose();
          lsMachineSettingsPanel = null;
        }
        if (fixtureSettingsPanel != null)
        {
          fixtureSettingsPanel.CloseDialogEvent -= Close;
          fixtureSettingsPanel.Dispose();
          fixtureSettingsPanel = null;
        }
      }

      // The flag is set for both the disposing and finalizer paths, before base disposal runs.
      mHasBeenDisposed = true;
      base.Dispose(disposing);
    }

    /// <summary>
    /// The Form components
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// These are created in InitializeComponent. The tab control holds the machines, LS machines
    /// and fixtures pages in that order. It sits in a one-column table whose second row has zero
    /// height.
    /// </summary>
    private fmInterfaceBase.Components.CustomTableLayoutPanel CustomTableLayoutPanel;
    private CustomTabControl tabControl;
    private TabPage tabPageMachines;
    private TabPage tabPageFixtures;
    private TabPage tabPageLSMachines;

    /// <summary>
    /// Creates and lays out the controls of the dialog.
    /// </summary>
    private void InitializeComponent()
    {
      CustomTableLayoutPanel = new fmInterfaceBase.Components.CustomTableLayoutPanel();
      tabControl = new CustomTabControl();
      tabPageMachines = new TabPage();
      tabPageFixtures = new TabPage();
      tabPageLSMachines = new TabPage();
      CustomTableLayoutPanel.SuspendLayout();
      tabControl.SuspendLayout();
      SuspendLayout();

      // CustomTableLayoutPanel
      CustomTableLayoutPanel.ColumnCount = 1;
      CustomTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanel.Controls.Add(tabControl, 0, 0);
      CustomTableLayoutPanel.Dock = DockStyle.Fill;
      CustomTableLayoutPanel.Location = new Point(0, 0);
      CustomTableLayoutPanel.Name = "CustomTableLayoutPanel";
      CustomTableLayoutPanel.RowCount = 2;
      CustomTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      CustomTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
      CustomTableLayoutPanel.Size = new Size(292, 273);
      CustomTableLayoutPanel.TabIndex = 0;

      // tabControl
      tabControl.Controls.Add(tabPageMachines);
      tabControl.Controls.Add(tabPageLSMachines);
      tabControl.Controls.Add(tabPageFixtures);
      tabControl.Dock = DockStyle.Fill;
      tabControl.Location = new Point(3, 3);
      tabControl.Name = "tabControl";
      tabControl.SelectedIndex = 0;
      tabControl.Size = new Size(286, 267);
      tabControl.TabIndex = 0;

      // tabPageMachines
      tabPageMachines.Location = new Point(4, 22);
      tabPageMachines.Name = "tabPageMachines";
      tabPageMachines.Size = new Size(278, 241);
      tabPageMachines.TabIndex = 0;
      tabPageMachines.Tag = "Milling_Machines";
      tabPageMachines.Text = "Machines";
      tabPageMachines.UseVisualStyleBackColor = true;

      // tabPageLSMachines
      tabPageLSMachines.Name = "tabPageLSMachines";
      tabPageLSMachines.TabIndex = 1;
      tabPageLSMachines.Tag = "LaserSintering_LSMachines";
      tabPageLSMachines.Text = "Laser sintering machines";
      tabPageLSMachines.UseVisualStyleBackColor = true;

      // tabPageFixtures
      tabPageFixtures.Location = new Point(4, 22);
      tabPageFixtures.Name = "tabPageFixtures";
      tabPageFixtures.Size = new Size(278, 241);
      tabPageFixtures.TabIndex = 1;
      tabPageFixtures.Tag = "Milling_Fixtures";
      tabPageFixtures.Text = "Fixtures";
      tabPageFixtures.UseVisualStyleBackColor = true;

      // MachiningSettingsDialog
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(292, 273);
      Controls.Add(CustomTableLayoutPanel);
      Name = "MachiningSettingsDialog";
      ShowIcon = false;
      ShowInTaskbar = false;
      Tag = "Form_Settings_Machining";
      Text = "Machining settings";
      CustomTableLayoutPanel.ResumeLayout(false);
      tabControl.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
