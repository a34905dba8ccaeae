/*
 * Picks an item's data template by where it is shown: elements built by a ComboBox's or Xceed
 * CheckComboBox's own template get SelectedItemTemplate, and all others get ItemTemplate.
 */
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
            var isInCombo = false;

            // A container that is not a FrameworkElement, or that has no templated parent, falls
            // through to ItemTemplate.
            if (container is FrameworkElement fe)
            {
                var parent = fe.TemplatedParent;

                if (parent != null)
                {
                    if (parent is ComboBox)
                    {
                        isInCombo = true;
                    }

                    if (parent is Xceed.Wpf.Toolkit.CheckComboBox)
                    {
                        isInCombo = true;
                    }
                }
            }

            if (isInCombo)
            {
                // Returns null if this template was never assigned.
                return SelectedItemTemplate;
            }

            return ItemTemplate;
        }
    }
}
