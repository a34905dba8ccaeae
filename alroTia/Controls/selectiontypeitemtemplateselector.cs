/*
 * Chooses between two item templates according to the control that templated the container. When
 * the container's templated parent is a ComboBox or an Xceed CheckComboBox, SelectedItemTemplate
 * is returned; otherwise ItemTemplate is returned.
 */
using zalviNor.DataBinding;
using System.Windows;
using System.Windows.Controls;

namespace alroTia.Controls
{
    public class SelectionTypeItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SelectedItemTemplate { get; set; }
        public DataTemplate ItemTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            bool isCheckboxMode = false;
            // A null container, or one that is not a FrameworkElement, leaves the flag false, so
            // ItemTemplate is the fallback. Either template property may itself be null, and that
            // null is then returned.
            FrameworkElement element = container as FrameworkElement;
            if (element != null)
            {
                DependencyObject control = element.TemplatedParent;
                if (control != null)
                {
                    if (control is System.Windows.Controls.ComboBox ||
                        control is Xceed.Wpf.Toolkit.CheckComboBox)
                    {
                        isCheckboxMode = true;
                    }
                }
            }

            if (!isCheckboxMode)
            {
                return ItemTemplate;
            }

            return SelectedItemTemplate;
        }
    }
}
