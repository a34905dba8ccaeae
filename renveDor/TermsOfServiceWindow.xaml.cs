/*
 * Shows the terms of service page in a window whose title is translated once at construction, and
 * records its placement under the key TermsOfServiceWindow. Recording starts once the native
 * window exists and is released from the Closing event rather than from a CloseAllContents
 * override.
 */
using System;
using System.ComponentModel;
using renveDor.Controls;
using zalviNor.Settings;
using zalviNor.Utilities;
using zalviNor.Window;

namespace renveDor {
    
    
    /// <summary>
    /// TermsOfServiceWindow
    /// </summary>
    public sealed partial class TermsOfServiceWindow : ExtendedWindow {

        public TermsOfServiceWindow() {
            InitializeComponent();
            Closing += OnClosing;
            // This is a plain assignment rather than a language binding, so the title does not
            // follow later language changes.
            Title = MultiLanguageUtil.TranslateStringID("LicCenter_Registration_TermsOfService|Terms of service");
        }

        protected override void OnSourceInitialized(EventArgs e) {
            base.OnSourceInitialized(e);
            InitUserActionRecordings();
        }

        private void OnClosePage(ContentPageTermsOfService sender) {
            Close();
        }

        private void OnClosing(object sender, CancelEventArgs e) {
            ReleaseUserActionRecordings();
        }

        private void InitUserActionRecordings() {
            UserActionRecordings.InitWindowPlacement("TermsOfServiceWindow", this);
        }

        private void ReleaseUserActionRecordings() {
            UserActionRecordings.ReleaseWindowPlacement("TermsOfServiceWindow", this);
        }
    }
}
