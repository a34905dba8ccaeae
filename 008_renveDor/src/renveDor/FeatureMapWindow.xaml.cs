/*
 * Displays a 32-bit feature map from the passed data object as 32 read-out check boxes, where bit
 * i drives CheckBox_i. The constructor fills the boxes, hooks Closing and binds the title to the
 * language system. Window placement recording starts in OnSourceInitialized and stops in the
 * Closing handler. Both calls use the key "FeatureMapWindow", so the two strings must stay
 * identical for the stored placement to be found again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using zalviNor.Settings;


namespace renveDor
{
    /// <summary>
    /// Interaction logic for FeatureMapWindow.xaml
    /// </summary>
    public sealed partial class FeatureMapWindow : zalviNor.Window.ExtendedWindow
    {
        /// <summary>
        /// A null data object is accepted; the boxes then keep the states set in the XAML.
        /// </summary>
        public FeatureMapWindow(DataHandling.TicketData tData)
        {
            // put initialize component first of all...
            InitializeComponent();

            InitializeValues(tData);

            this.Closing += new System.ComponentModel.CancelEventHandler(FeatureMapWindow_Closing);

            // language binding
            zalviNor.Converter.LanguageConverter.SetLanguageBinding(this, TitleProperty, "LicCenter_License_FeatureMap", "Feature map");
        }

        /// <summary>
        /// Placement recording is started here rather than in the constructor because by this point
        /// the native window source exists.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            //Register Place 
            InitUserActionRecordings();
        }

        /// <summary>
        /// Only the title follows a language change through its binding; the check box states are
        /// data, so nothing else is refreshed.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // no language support of dynamic text values
        }

        private void InitializeValues(DataHandling.TicketData tData)
        {
            // The map is cast to int and split into a BitArray. If fewer than 32 bits come back,
            // or the conversion yields null, no box is touched.
            if (tData != null)
            {
                // convert the feature map (int) into a bit array and init the check boxes
                System.Collections.BitArray bitFeatureMap = landaRex.ConverterUtil.IntToBits((int)tData.FeatureMap);

                // valid licensing system dongle features have a size of 32 bit
                if (bitFeatureMap != null && bitFeatureMap.Count >= 32)
                {
                    // Each box takes exactly the bit with its own index, from 0 to 31. Adding or
                    // removing a box here means changing the XAML names as well, since the indexes
                    // are written out one by one.
                    this.CheckBox_0.IsChecked = bitFeatureMap[0];
                    this.CheckBox_1.IsChecked = bitFeatureMap[1];
                    this.CheckBox_2.IsChecked = bitFeatureMap[2];
                    this.CheckBox_3.IsChecked = bitFeatureMap[3];
                    this.CheckBox_4.IsChecked = bitFeatureMap[4];
                    this.CheckBox_5.IsChecked = bitFeatureMap[5];
                    this.CheckBox_6.IsChecked = bitFeatureMap[6];
                    this.CheckBox_7.IsChecked = bitFeatureMap[7];
                    this.CheckBox_8.IsChecked = bitFeatureMap[8];
                    this.CheckBox_9.IsChecked = bitFeatureMap[9];
                    this.CheckBox_10.IsChecked = bitFeatureMap[10];
                    this.CheckBox_11.IsChecked = bitFeatureMap[11];
                    this.CheckBox_12.IsChecked = bitFeatureMap[12];
                    this.CheckBox_13.IsChecked = bitFeatureMap[13];
                    this.CheckBox_14.IsChecked = bitFeatureMap[14];
                    this.CheckBox_15.IsChecked = bitFeatureMap[15];
                    this.CheckBox_16.IsChecked = bitFeatureMap[16];
                    this.CheckBox_17.IsChecked = bitFeatureMap[17];
                    this.CheckBox_18.IsChecked = bitFeatureMap[18];
                    this.CheckBox_19.IsChecked = bitFeatureMap[19];
                    this.CheckBox_20.IsChecked = bitFeatureMap[20];
                    this.CheckBox_21.IsChecked = bitFeatureMap[21];
                    this.CheckBox_22.IsChecked = bitFeatureMap[22];
                    this.CheckBox_23.IsChecked = bitFeatureMap[23];
                    this.CheckBox_24.IsChecked = bitFeatureMap[24];
                    this.CheckBox_25.IsChecked = bitFeatureMap[25];
                    this.CheckBox_26.IsChecked = bitFeatureMap[26];
                    this.CheckBox_27.IsChecked = bitFeatureMap[27];
                    this.CheckBox_28.IsChecked = bitFeatureMap[28];
                    this.CheckBox_29.IsChecked = bitFeatureMap[29];
                    this.CheckBox_30.IsChecked = bitFeatureMap[30];
                    this.CheckBox_31.IsChecked = bitFeatureMap[31];
                }
            }
        }
        #region Event Handlers

        /// <summary>
        /// Closing also fires when Close is called from the close button, so the release runs on
        /// every normal way out of the window.
        /// </summary>
        private void FeatureMapWindow_Closing(object sender, CancelEventArgs e)
        {
            ReleaseUserActionRecordings();
        }

        /// <summary>
        /// Close raises Closing, which ends the placement recording before the window goes away.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        #region user actions

        /// <summary>
        /// initialize Window placement recordings if any
        /// </summary>
        private void InitUserActionRecordings()
        {
            // Must pair with ReleaseWindowPlacement under the same key and window instance.
            UserActionRecordings.InitWindowPlacement("FeatureMapWindow", this);
        }
        
        private void ReleaseUserActionRecordings()
        {
            UserActionRecordings.ReleaseWindowPlacement("FeatureMapWindow", this);
        }
        #endregion
    }
}
