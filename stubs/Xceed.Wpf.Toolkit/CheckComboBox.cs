/*
 * Stand-in for Xceed.Wpf.Toolkit.CheckComboBox; the project only tests for the type.
 */
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class CheckComboBox : ComboBox
    {
    }
}
