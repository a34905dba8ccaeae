/*
 * Turns text settings into WPF dependency properties and the values they take.
 * GetDependencyPropertyFromString maps a property name, compared case-insensitively, to one of a
 * fixed set of framework properties. GetValueFromDependencyProperty then parses a value string
 * into the type that property expects. Unknown names, empty input and unsupported properties give
 * null. Most unrecognised values fall back to a fixed default instead. Exceptions are shown in an
 * error box titled with the app name, and null is returned.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

using landaRex;

namespace alroTia.AppLogic
{
	public class DependencyPropertyParser
	{
		public static DependencyProperty GetDependencyPropertyFromString(string property)
		{
			if (String.IsNullOrEmpty(property))
			{
				return null;
			}

			try
			{
				// Lower-casing with the invariant culture makes "IsEnabled", "ISENABLED" and
				// "isenabled" all match.
				string translatable = property.ToLower(System.Globalization.CultureInfo.InvariantCulture);
				// "hidden" is an alias for Visibility; its values are read as flags by the
				// "true"/"1" branch of the value parser.
				if (translatable == "visibility" || translatable == "hidden")
				{
					return UIElement.VisibilityProperty;
				}
				else if (translatable == "isenabled")
				{
					return UIElement.IsEnabledProperty;
				}
				else if (translatable == "width")
				{
					return FrameworkElement.WidthProperty;
				}
				else if (translatable == "height")
				{
					return FrameworkElement.HeightProperty;
				}
				else if (translatable == "horizontalalignment")
				{
					return FrameworkElement.HorizontalAlignmentProperty;
				}
				else if (translatable == "verticalalignment")
				{
					return FrameworkElement.VerticalAlignmentProperty;
				}
				else if (translatable == "margin")
				{
					return FrameworkElement.MarginProperty;
				}
				else if (translatable == "orientation")
				{
					return StackPanel.OrientationProperty;
				}
				else if (translatable == "background")
				{
					return Control.BackgroundProperty;
				}
				else if (translatable == "foreground")
				{
					return Control.ForegroundProperty;
				}
                else if (translatable == "windowstate")
                {
                    return System.Windows.Window.WindowStateProperty;
                }
            }
			catch (Exception ex)
			{
				InfoBox.CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
			}

			return null;
		}


		public static object GetValueFromDependencyProperty(string val, DependencyProperty depProperty)
		{
			if (String.IsNullOrEmpty(val) || depProperty == null)
			{
				return null;
			}

			try
			{
				// Values are lower-cased the same way, so comparisons below use lower-case
				// literals only.
				string lowerValue = val.ToLower(System.Globalization.CultureInfo.InvariantCulture);
				if (depProperty == UIElement.VisibilityProperty)
				{
					if (lowerValue == "visible")
					{
						return Visibility.Visible;
					}
					else if (lowerValue == "hidden")
					{
						return Visibility.Hidden;
					}
					else if (lowerValue == "collapsed")
					{
						return Visibility.Collapsed;
					}
					else if (lowerValue == "true" || lowerValue == "1")
					{
						return Visibility.Collapsed;
					}
					else
					{
						return Visibility.Visible;
					}
				}
				else if (depProperty == UIElement.IsEnabledProperty)
				{
					// Anything other than "false" or "0" enables the element; for example "yes"
					// returns true.
					if (lowerValue == "true" || lowerValue == "1")
					{
						return true;
					}
					else if (lowerValue == "false" || lowerValue == "0")
					{
						return false;
					}
					else
					{
						return true;
					}
				}
				else if (depProperty == FrameworkElement.WidthProperty || depProperty == FrameworkElement.HeightProperty)
				{
					// Double.TryParse uses the current culture. Text that does not parse, for
					// example "auto", gives a width or height of 100.
					if (Double.TryParse(lowerValue, out double width))
					{
						return width;
					}
					else
					{
						return 100d;
					}
				}
				else if (depProperty == FrameworkElement.HorizontalAlignmentProperty)
				{
					if (lowerValue == "center")
					{
						return HorizontalAlignment.Center;
					}
					else if (lowerValue == "left")
					{
						return HorizontalAlignment.Left;
					}
					else if (lowerValue == "right")
					{
						return HorizontalAlignment.Right;
					}
					else
					{
						return HorizontalAlignment.Stretch;
					}
				}
				else if (depProperty == FrameworkElement.VerticalAlignmentProperty)
				{
					if (lowerValue == "center")
					{
						return VerticalAlignment.Center;
					}
					else if (lowerValue == "top")
					{
						return VerticalAlignment.Top;
					}
					else if (lowerValue == "bottom")
					{
						return VerticalAlignment.Bottom;
					}
					else if (lowerValue == "stretch")
					{
						return VerticalAlignment.Stretch;
					}
					else
					{
						return VerticalAlignment.Stretch;
					}
				}
				else if (depProperty == FrameworkElement.MarginProperty)
				{
					// One token gives a uniform thickness ("5" gives 5 on every side). Four tokens
					// are read as left, top, right, bottom ("1,2,3,4"). Any other count, or a
					// token that does not parse, gives a zero thickness.
					string[] tokens = lowerValue.SeperateString(',');
					if (tokens != null && tokens.Length > 0)
					{
						if (tokens.Length == 1)
						{
							if (Double.TryParse(tokens[0], out double thick))
							{
								return new Thickness(thick);
							}
						}
						else if (tokens.Length == 4)
						{
							if (Double.TryParse(tokens[0], out double left) &&
								Double.TryParse(tokens[1], out double top) &&
								Double.TryParse(tokens[2], out double right) &&
								Double.TryParse(tokens[3], out double bottom))
							{
								return new Thickness(left, top, right, bottom);
							}
						}
					}

					return new Thickness(0d);
				}
				else if (depProperty == StackPanel.OrientationProperty)
				{
					if (lowerValue == "horizontal")
					{
						return Orientation.Horizontal;
					}
					else if (lowerValue == "vertical")
					{
						return Orientation.Vertical;
					}
					else
					{
						return Orientation.Horizontal;
					}
				}
				else if (depProperty == Control.BackgroundProperty || depProperty == Control.ForegroundProperty)
				{
					// ColorConverter accepts named colours and hex forms such as "#ff0000". Text
					// it cannot read raises an exception, which lands in the catch below and
					// returns null rather than a brush.
					var colObj = System.Windows.Media.ColorConverter.ConvertFromString(lowerValue);
					if (colObj != null)
					{
						var col = (System.Windows.Media.Color)colObj;
						return new System.Windows.Media.SolidColorBrush(col);
					}
					else
					{
						return System.Windows.Media.Brushes.Transparent;
					}
				}
				else if (depProperty == System.Windows.Window.WindowStateProperty)
				{
					if (lowerValue == "maximized")
					{
						return WindowState.Maximized;
					}
					else if (lowerValue == "minimized")
					{
						return WindowState.Minimized;
					}
					else if (lowerValue == "normal")
					{
						return WindowState.Normal;
					}
					else
					{
						return WindowState.Normal;
					}
				}
			}
			catch (Exception ex)
			{
				InfoBox.CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName, InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error);
			}
			// Also reached when depProperty is not one of the supported properties above.
			return null;
		}
	}
}
