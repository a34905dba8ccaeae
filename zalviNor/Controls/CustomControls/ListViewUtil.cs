using System.Windows;

namespace zalviNor.Controls.CustomControls
{
    /// <summary>
    ///  The control GridView does not have an attribute to store a name.
    /// </summary>
    public class ListViewUtil
    {
        /// <summary>
        /// Attached so any element can carry a name; the default is an empty string, never null,
        /// unless a caller sets null.
        /// </summary>
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.RegisterAttached("Name", typeof(string), typeof(ListViewUtil),
                                                new UIPropertyMetadata(""));

        /// <summary>
        /// The cast assumes the stored value is a string, which registration enforces.
        /// </summary>
        public static string GetName(DependencyObject obj)
        {
            return (string) obj.GetValue(NameProperty);
        }

        public static void SetName(DependencyObject obj, string value)
        {
            obj.SetValue(NameProperty, value);
        }
    }
}
