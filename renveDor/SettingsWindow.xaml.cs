/*
 * Hosts the settings page in a window and wraps its edits in a settings transaction. The
 * transaction starts when the window is built, is committed when the page closes with apply and
 * valid input, and is rolled back in CloseAllContents. Failures from the transaction calls are
 * shown in a message box rather than thrown. The window's placement and the page's recordings
 * start after the native window exists and are released on close.
 */
using System;
using System.Windows;
using Sylenix.Utils;
using renveDor.Controls;
using renveDor.Settings;
using zalviNor.Converter;
using zalviNor.Image;
using zalviNor.Settings;
using zalviNor.Window;
using InfoBox;

namespace renveDor {
    
    
    /// <summary>
    /// SettingsWindow
    /// </summary>
    public sealed partial class SettingsWindow : ExtendedWindow {

        private ContentPageSettings mSettingsPage;

        public SettingsWindow() {
            InitializeComponent();
            InitPageContent();
            LanguageConverter.SetLanguageBinding(this, Window.TitleProperty, "Menu_Settings", "Settings");
            Icon = ImageHandler.GetImage("settings_active_24");
            try {
                AppSettings.Instance?.StartTransaction();
            } catch (Exception ex) {
                CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }

        protected override void OnSourceInitialized(EventArgs e) {
            base.OnSourceInitialized(e);
            InitUserActionRecordings();
        }

        private void InitPageContent() {
            mSettingsPage = new ContentPageSettings();
            mainGrid.Children.Clear();
            mainGrid.Children.Add(mSettingsPage);
            mSettingsPage.CloseSettings += OnCloseSettings;
        }

        /// <summary>
        /// With apply, invalid input returns without closing, leaving the window and its
        /// transaction open for correction. Setting DialogResult closes the window and works only
        /// when it was shown with ShowDialog; true means applied, false means cancelled.
        /// </summary>
        private void OnCloseSettings(ContentPageSettings sender, bool apply) {
            Logger logger = new Logger(GetType(), "OnCloseSettings");
            if (apply) {
                logger.Log_Debug("Apply user settings");
                if (!mSettingsPage.ValidateSettings()) {
                    return;
                }
                mSettingsPage.SaveSettings();
                try {
                    logger.Log_Debug("Commit transaction from app settings");
                    AppSettings.Instance?.CommitTransaction();
                } catch (Exception ex) {
                    CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
                }
                logger.Log_Debug("Trigger Window.Close()");
                DialogResult = true;
                Close();
                return;
            }

            logger.Log_Debug("Cancel - Trigger Window.Close()");
            DialogResult = false;
            Close();
        }

        private void InitUserActionRecordings() {
            UserActionRecordings.InitWindowPlacement("SettingsWindow", this);
            mSettingsPage?.InitUserActionRecordings();
        }

        private void ReleaseUserActionRecordings() {
            UserActionRecordings.ReleaseWindowPlacement("SettingsWindow", this);
            mSettingsPage?.ReleaseUserActionRecordings();
        }

        protected override void CloseAllContents() {
            Logger logger = new Logger(GetType(), "CloseAllContents");
            try {
                logger.Log_Debug("Rollback transaction from app settings");
                // Rollback runs on every close, including after a successful commit.
                AppSettings.Instance?.RollbackTransaction();
            } catch (Exception ex) {
                CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            if (mSettingsPage != null) {
                mSettingsPage.OnClose();
                // Unsubscribing drops the page's reference to this window's handler.
                mSettingsPage.CloseSettings -= OnCloseSettings;
            }
            logger.Log_Debug("Trigger ReleaseUserActionRecordings");
            ReleaseUserActionRecordings();
        }
    }
}
