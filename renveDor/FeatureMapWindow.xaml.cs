/*
 * Displays a ticket's feature map as 32 checkboxes, one per bit, and keeps the window's placement
 * under the key FeatureMapWindow. Placement recording starts once the native window exists and is
 * released in CloseAllContents, so both calls must use the same key.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using renveDor.DataHandling;
using landaRex;
using zalviNor.Converter;
using zalviNor.Settings;
using zalviNor.Window;

namespace renveDor {
    
    
    /// <summary>
    /// FeatureMapWindow
    /// </summary>
    public sealed partial class FeatureMapWindow : ExtendedWindow {

        public FeatureMapWindow(TicketData tData) {
            InitializeComponent();
            InitializeValues(tData);
            LanguageConverter.SetLanguageBinding(this, Window.TitleProperty, "LicCenter_License_FeatureMap", "Feature map");
        }

        protected override void OnSourceInitialized(EventArgs e) {
            base.OnSourceInitialized(e);
            InitUserActionRecordings();
        }

        private void InitializeValues(TicketData tData) {
            if (tData == null) {
                return;
            }

            // The feature map is cast to int before being split into bits; a null ticket, or fewer
            // than 32 bits, leaves every checkbox at its XAML default.
            BitArray bits = ConverterUtil.IntToBits((int)tData.FeatureMap);
            if (bits == null || bits.Count < 32) {
                return;
            }

            CheckBox[] checkBoxes = {
                CheckBox_0, CheckBox_1, CheckBox_2, CheckBox_3, CheckBox_4, CheckBox_5, CheckBox_6, CheckBox_7,
                CheckBox_8, CheckBox_9, CheckBox_10, CheckBox_11, CheckBox_12, CheckBox_13, CheckBox_14, CheckBox_15,
                CheckBox_16, CheckBox_17, CheckBox_18, CheckBox_19, CheckBox_20, CheckBox_21, CheckBox_22, CheckBox_23,
                CheckBox_24, CheckBox_25, CheckBox_26, CheckBox_27, CheckBox_28, CheckBox_29, CheckBox_30, CheckBox_31
            };
            // Checkbox i shows bits[i], so each box reflects whatever bit order the converter
            // produces.
            for (int i = 0; i < checkBoxes.Length; i++) {
                checkBoxes[i].IsChecked = bits[i];
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        private void InitUserActionRecordings() {
            UserActionRecordings.InitWindowPlacement("FeatureMapWindow", this);
        }

        private void ReleaseUserActionRecordings() {
            UserActionRecordings.ReleaseWindowPlacement("FeatureMapWindow", this);
        }

        protected override void CloseAllContents() {
            ReleaseUserActionRecordings();
        }
    }
}
