/*
 * Hosts a settings page in a toolbar panel with Apply and Cancel buttons, inside an app-settings
 * transaction. The constructor builds the toolbar and page, then starts the transaction. Apply
 * validates the page, saves it, commits and closes the window with a true dialog result. Cancel
 * closes it with a false result. Every close, whichever button was used, runs the Closing handler,
 * which rolls the transaction back and releases the window-placement and page recordings set up in
 * OnSourceInitialized.
 */
namespace renveDor
{
  /// <summary>
  /// Interaction logic for SettingsWindow.xaml
  /// </summary>

  using System;
  using System.ComponentModel;
  using System.Windows;

  using InfoBox;

  using Sylenix.Utils;

  using renveDor.Controls;
  using renveDor.Settings;

  using zalviNor.Converter;
  using zalviNor.Settings;
  using zalviNor.Window;

  public sealed partial class SettingsWindow :
    ExtendedWindow
  {
    #region Public Methods

    public SettingsWindow()
    {
      InitializeComponent();

      this.SettingsToolbarContentPanel.ToolbarPosition = System.Windows.Media.AlignmentY.Bottom;

      // The page must be created here, before InitUserActionRecordings runs in
      // OnSourceInitialized, so that its recordings are set up with the window's.
      this.InitPageContent();

      this.SettingsToolbarContentPanel.ToolbarButtonClickEvent +=
        new zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarButtonClickHandler(
          this.LicCenterToolbarContentPanel_ToolbarButtonClickEvent);

      this.Closing += new CancelEventHandler(SettingsWindow_Closing);

      LanguageConverter.SetLanguageBinding(
       this,
       System.Windows.Window.TitleProperty,
       "Menu_Settings", "Settings");

      if (AppSettings.Instance != null)
      {
        try
        {
          // The transaction is only opened when AppSettings.Instance exists. A failure is shown to
          // the user, and the window still opens.
          AppSettings.Instance.StartTransaction();
        }
        catch (Exception exc)
        {
          ShowErrorMessage(exc.Message);
        }
      }
    }

    #endregion // Public Methods

    #region Overrides

    protected override void OnSourceInitialized(EventArgs e)
    {
      base.OnSourceInitialized(e);

      // This runs after base.OnSourceInitialized, when the window has its native handle, so
      // placement recording starts only once the window is really created.
      this.InitUserActionRecordings();
    }

    #endregion // Overrides

    #region Private Methods

    private void InitPageContent()
    {
      // The identifiers "apply" and "cancel" are the strings the click handler compares against,
      // so they must stay in step with it.
      this.SettingsToolbarContentPanel.AddToolBarItem(
        zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.Right,
        "apply",
        new LocString("General_Apply", "Apply"),
        new LocString("General_Apply", "Apply"),
        new LocString("LicCenter_Settings_Apply", "Apply user settings and close dialog"),
        "accept_48");

      this.SettingsToolbarContentPanel.AddToolBarItem(
        zalviNor.Controls.UserControls.ToolbarContentPanel.ToolbarSide.Right,
        "cancel",
        new LocString("General_Cancel", "Cancel"),
        new LocString("General_Cancel", "Cancel"),
        new LocString("LicCenter_Settings_Cancel", "Cancel editing of user settings and close dialog"),
        "delete_48");

      mSettingsPage = new ContentPageSettings();

      this.SettingsToolbarContentPanel.AddStaticPage(
        new LocString("Menu_Settings", "Settings"),
        new LocString("LicCenter_Settings_Description", "Edit user settings"),
        "settings_48",
        mSettingsPage);
    }

    protected override void OnLanguageChanged()
    {
      base.OnLanguageChanged();

      if (this.SettingsToolbarContentPanel != null)
      {
        this.SettingsToolbarContentPanel.OnLanguageChanged();
      }
    }

    private void LicCenterToolbarContentPanel_ToolbarButtonClickEvent(object sender, string identifier)
    {
      Logger logger = new Logger("renveDor.SettingsWindow.LicCenterToolbarContentPanel_ToolbarButtonClickEvent");

      // Null or empty identifiers, and any identifier other than "apply" or "cancel", leave the
      // window open and do nothing.
      if (identifier == null || identifier.Equals(string.Empty) == true)
      {
        return;
      }

      if (identifier.Equals("apply") == true)
      {
        logger.Log_Debug("Apply user settings");

        if (mSettingsPage.ValidateSettings() == false)
        {
          // If validation fails, the window stays open and the transaction stays uncommitted, so
          // the user can correct the input.
          return;
        }

        mSettingsPage.SaveSettings();

        if (AppSettings.Instance != null)
        {
          try
          {
            logger.Log_Debug("Commit transaction from app settings");

            AppSettings.Instance.CommitTransaction();
          }
          catch (Exception exc)
          {
            // A commit error is only shown. The code still sets a true dialog result and closes
            // the window.
            ShowErrorMessage(exc.Message);
          }
        }

        logger.Log_Debug("Trigger Window.Close()");

        // In WPF, setting DialogResult is only allowed on a window shown with ShowDialog; on other
        // windows it throws InvalidOperationException.
        this.DialogResult = true;

        this.Close();
      }
      else if (identifier.Equals("cancel") == true)
      {
        logger.Log_Debug("Cancel - Trigger Window.Close()");

        this.DialogResult = false;

        this.Close();
      }
    }

    private static void ShowErrorMessage(string message)
    {
      // The message box offers OK and Cancel, but its result is not read, so both buttons simply
      // dismiss it.
      CustomMessageBox.ShowMessageBox(
        message,
        "renveDor",
        InformationBoxButtons.OKCancel,
        InformationBoxIcon.Asterisk);
    }

    #region ExtendedWindow

    private void SettingsWindow_Closing(object sender, CancelEventArgs e)
    {
      Logger logger = new Logger("renveDor.SettingsWindow.SettingsWindow_Closing");

      if (AppSettings.Instance != null)
      {
        try
        {
          logger.Log_Debug("Rollback transaction from app settings");

          // The rollback runs on every close, including right after a commit from Apply, because
          // this handler cannot tell which button closed the window.
          AppSettings.Instance.RollbackTransaction();
        }
        catch (Exception exc)
        {
          ShowErrorMessage(exc.Message);
        }
      }

      logger.Log_Debug("Trigger ReleaseUserActionRecordings");

      this.ReleaseUserActionRecordings();
    }

    private void InitUserActionRecordings()
    {
      UserActionRecordings.InitWindowPlacement("SettingsWindow", this);

      // The page null check covers a close that happens before InitPageContent has assigned
      // mSettingsPage.
      if (mSettingsPage != null)
      {
        mSettingsPage.InitUserActionRecordings();
      }
    }

    private void ReleaseUserActionRecordings()
    {
      UserActionRecordings.ReleaseWindowPlacement("SettingsWindow", this);

      if (mSettingsPage != null)
      {
        mSettingsPage.ReleaseUserActionRecordings();
      }
    }

    #endregion // ExtendedWindow

    #endregion // Private Methods

    #region Private Vars

    /// <summary>
    /// This is assigned once in InitPageContent and used by the Apply branch and the recording
    /// methods.
    /// </summary>
    ContentPageSettings mSettingsPage = null;

    #endregion // Private Vars
  }
}
