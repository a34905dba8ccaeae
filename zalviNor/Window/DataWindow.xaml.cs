using System.Windows;

namespace zalviNor.Window
{
    /// <summary>
    /// Interaction logic for DataWindow.xaml
    /// </summary>
    public partial class DataWindow : ExtendedWindow
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DataWindow()
        {
            // Initialize the components (controls) of the window
            InitializeComponent();

            // Move the focus to the OK button. This way the user can escape the window using the keyboard only
            buttonOK.Focus();
        }

        #region Events

        /// <summary>
        /// Occurs when the OK button is clicked
        /// </summary>
        protected virtual void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Close the window
            Close();
        }

        /// <summary>
        /// Occurs when the Cancel button is clicked
        /// </summary>
        protected virtual void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Close the window
            Close();
        }

        #endregion
    }
}
