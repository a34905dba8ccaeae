/*
 * Turns configuration text into WPF dependency properties and values of the matching type.
 * GetDependencyPropertyFromString maps a property name, ignoring case, to one of eleven fixed
 * DependencyProperty objects, with "hidden" as a second name for Visibility.
 * GetValueFromDependencyProperty then parses a value string into the type that property expects,
 * mostly falling back to a default when the text is not recognised. UIOverlayHandler calls them in
 * that order and feeds the first result into the second. Both methods return null for empty input
 * or an unhandled property, and both show any exception in a message box instead of throwing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

using InfoBox;
using landaRex;

namespace alroTia.AppLogic
{
    /// <summary>
    /// Get DependencyProperty by String and return compatible value from sting
    /// </summary>
    public class DependencyPropertyParser
    {
        /// <summary>
        /// returns compatible DependencyProperty from o String
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public static DependencyProperty GetDependencyPropertyFromString(String property)
        {
            if (String.IsNullOrEmpty(property))
            {
                return null;
            }

            try
            {
                // Lowercased so that "IsEnabled", "ISENABLED" and "isenabled" all match.
                string sProperty = property.ToLower();
                // "hidden" selects the Visibility property, but its value is then read as a flag
                // below, so "hidden"="true" collapses the element.
                if (sProperty == "visibility" || sProperty == "hidden")
                {
                    return UIElement.VisibilityProperty;
                }
                if (sProperty == "isenabled")
                {
                    return UIElement.IsEnabledProperty;
                }
                if (sProperty == "width")
                {
                    return FrameworkElement.WidthProperty;
                }
                if (sProperty == "height")
                {
                    return FrameworkElement.HeightProperty;
                }
                if (sProperty == "horizontalalignment")
                {
                    return FrameworkElement.HorizontalAlignmentProperty;
                }
                if (sProperty == "verticalalignment")
                {
                    return FrameworkElement.VerticalAlignmentProperty;
                }
                if (sProperty == "margin")
                {
                    return FrameworkElement.MarginProperty;
                }
                if (sProperty == "orientation")
                {
                    return StackPanel.OrientationProperty;
                }
                if (sProperty == "background")
                {
                    return Control.BackgroundProperty;
                }
                if (sProperty == "foreground")
                {
                    return Control.ForegroundProperty;
                }
                if (sProperty == "windowstate")
                {
                    return System.Windows.Window.WindowStateProperty;
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // Unknown names, such as "opacity", end here as null.
            return null;
        }

        /// <summary>
        /// returns compatible value from DependencyProperty 
        /// </summary>
        /// <param name="val"></param>
        /// <param name="depProperty"></param>
        /// <returns></returns>
        public static object GetValueFromDependencyProperty(String val, DependencyProperty depProperty)
        {
            if (String.IsNullOrEmpty(val) || depProperty == null)
            {
                return null;
            }

            try
            {
                string sVal = val.ToLower();
                // Each branch compares by reference against the DependencyProperty objects
                // returned above, so only those exact properties get a value.
                if (depProperty == UIElement.VisibilityProperty)
                {
                    if (sVal == "visible")
                    {
                        return Visibility.Visible;
                    }
                    if (sVal == "hidden")
                    {
                        return Visibility.Hidden;
                    }
                    if (sVal == "collapsed")
                    {
                        return Visibility.Collapsed;
                    }
                    // Boolean text means "hide": "true" or "1" gives Collapsed, while "false", "0"
                    // and any unrecognised text give Visible.
                    if (sVal == "true" || sVal == "1")
                    {
                        return Visibility.Collapsed;
                    }
                    if (sVal == "false" || sVal == "0")
                    {
                        return Visibility.Visible;
                    }
                    return Visibility.Visible;
                }
                if (depProperty == UIElement.IsEnabledProperty)
                {
                    // "true" or "1" enables, "false" or "0" disables, and anything else leaves the
                    // element enabled.
                    if (sVal == "true" || sVal == "1")
                    {
                        return true;
                    }
                    if (sVal == "false" || sVal == "0")
                    {
                        return false;
                    }
                    return true;
                }
                if (depProperty == FrameworkElement.WidthProperty || depProperty == FrameworkElement.HeightProperty)
                {
                    double dVal;
                    // double.TryParse uses the current culture's number format. Text that does not
                    // parse, such as "auto", becomes 100.
                    if (double.TryParse(sVal, out dVal))
                    {
                        return dVal;
                    }
                    return (double)100;
                }
                if (depProperty == FrameworkElement.HorizontalAlignmentProperty)
                {
                    if (sVal == "center")
                    {
                        return HorizontalAlignment.Center;
                    }
                    if (sVal == "left")
                    {
                        return HorizontalAlignment.Left;
                    }
                    if (sVal == "right")
                    {
                        return HorizontalAlignment.Right;
                    }
                    if (sVal == "stretch")
                    {
                        return HorizontalAlignment.Stretch;
                    }
                    // Unrecognised text stretches, which is the same result as "stretch".
                    return HorizontalAlignment.Stretch;
                }
                if (depProperty == FrameworkElement.VerticalAlignmentProperty)
                {
                    if (sVal == "center")
                    {
                        return VerticalAlignment.Center;
                    }
                    if (sVal == "top")
                    {
                        return VerticalAlignment.Top;
                    }
                    if (sVal == "bottom")
                    {
                        return VerticalAlignment.Bottom;
                    }
                    if (sVal == "stretch")
                    {
                        return VerticalAlignment.Stretch;
                    }
                    // Unrecognised text stretches, as for the horizontal case.
                    return VerticalAlignment.Stretch;
                }
                if (depProperty == FrameworkElement.MarginProperty)
                {
                    // Takes the comma-separated pieces returned by StringUtil.SeperateString. One
                    // number sets all four sides ("5" gives 5,5,5,5). Exactly four numbers are
                    // used as left, top, right, bottom. Any other count or any unparsable piece,
                    // for example "5,10", gives a zero margin.
                    var parts = StringUtil.SeperateString(sVal, ',');
                    if (parts != null && parts.Length >= 1)
                    {
                        if (parts.Length == 1)
                        {
                            double dVal;
                            if (double.TryParse(parts[0], out dVal))
                            {
                                return new Thickness(dVal);
                            }
                        }
                        else
                        {
                            double dVal0, dVal1, dVal2, dVal3;
                            if (parts.Length == 4 &&
                                double.TryParse(parts[0], out dVal0) &&
                                double.TryParse(parts[1], out dVal1) &&
                                double.TryParse(parts[2], out dVal2) &&
                                double.TryParse(parts[3], out dVal3))
                            {
                                return new Thickness(dVal0, dVal1, dVal2, dVal3);
                            }
                        }
                    }
                    return new Thickness(0);
                }
                if (depProperty == StackPanel.OrientationProperty)
                {
                    if (sVal == "horizontal")
                    {
                        return Orientation.Horizontal;
                    }
                    if (sVal == "vertical")
                    {
                        return Orientation.Vertical;
                    }
                    // Any text other than "vertical" gives Horizontal.
                    return Orientation.Horizontal;
                }
                if (depProperty == Control.BackgroundProperty || depProperty == Control.ForegroundProperty)
                {
                    // transparent => use ColorConverter
                    var col = ColorConverter.ConvertFromString(sVal);
                    if (col != null)
                    {
                        Color color = (Color)col;
                        return new SolidColorBrush(color);
                    }
                    return Brushes.Transparent;
                }
                if (depProperty == System.Windows.Window.WindowStateProperty)
                {
                    if (sVal == "maximized")
                    {
                        return WindowState.Maximized;
                    }
                    if (sVal == "minimized")
                    {
                        return WindowState.Minimized;
                    }
                    if (sVal == "normal")
                    {
                        return WindowState.Normal;
                    }
                    // Unrecognised text gives Normal.
                    return WindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // Reached for a property with no branch above, or after an exception.
            return null;
        }
    }
}
