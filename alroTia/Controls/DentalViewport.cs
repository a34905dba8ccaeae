/*
 * Defines a parameterless callback type that returns a list of WPF FrameworkElement objects.
 */
using System.Collections.Generic;
using System.Windows;


namespace alroTia.Controls
{
    public delegate List<FrameworkElement> GetFrameworkElements();
}
