/*
 * Supplies the display data for one property of a Properties object: the original value as text, a
 * highlight brush when the current value differs from the original, and a way to restore the
 * original. Values are read with GetValue(name, x, false); a false second argument is treated as
 * the original value and true as the current value. The static ExtValueToString hook can take over
 * text formatting. Otherwise built-in rules handle null, bool, double and units.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using Sylenix.Dental;
using Sylenix.Utilities.Extensions;
using zalviNor.Utilities;

namespace alroTia.Controls
{
    public class OverwritePropertyViewModel : INotifyPropertyChanged
    {
        public delegate string ValueToStringHandler(object obj, PropertyInfo propInfo);
        /// <summary>
        /// Static, so one subscriber affects every instance; with several subscribers, the last
        /// handler's return value is used.
        /// </summary>
        public static event ValueToStringHandler ExtValueToString;

        public OverwritePropertyViewModel(Properties properties, PropertyInfo propInfo, bool isReadOnly)
        {
            Properties = properties;
            PropInfo = propInfo;
            IsReadOnly = isReadOnly;
        }

        public void OnLoaded()
        {
        }

        public void OnClosing()
        {
        }

        public object ResetToOriginal()
        {
            if ((PropInfo != null)&&(Properties != null))
            {
                // The value read as original is written back with read-only checks bypassed. It is
                // also returned so the caller can show it in its editor. If either input is
                // missing, null is returned.
                var origVal = Properties.GetValue(PropInfo.Name, false, false);
                Properties.SetValue(PropInfo.Name, origVal, true/*IgnoreReadOnly*/, false);
                return origVal;
            }

            return null;
        }

        public Properties Properties { get; }
        public PropertyInfo PropInfo { get; }

        public string OrigValStr
        {
            get
            {
                if ((Properties != null) && (PropInfo != null))
                {
                    var origVal = Properties.GetValue(PropInfo.Name, false, false);
                    return ValueToString(origVal);
                }
                else
                {
                    return ValueToString(null);
                }
            }
        }

        public Brush OrigValBrush
        {
            get
            {
                if ((Properties != null) && (PropInfo != null))
                {
                    var origVal = Properties.GetValue(PropInfo.Name, false, false);
                    // The two reads differ only in the second argument, and any difference between
                    // their values selects the theme brush.
                    var val = Properties.GetValue(PropInfo.Name, true, false);
                    if (!ValuesAreEqual(origVal, val))
                    {
                        // Transparent is returned instead when the values match, an input is
                        // missing, or the theme resource is not found.
                        var brush = Globals.GetInstance().GetResource("ThemeLightPrimaryBrush");
                        if (brush != null)
                        {
                            return brush as Brush;
                        }
                    }
                }

                return Brushes.Transparent;
            }
        }

        protected string ValueToString(object obj)
        {
            var extStr = ExtValueToString?.Invoke(obj, PropInfo);
            if (extStr != null)
            {
                return extStr;
            }

            // A non-null result from the external hook wins, even for null values; otherwise null
            // shows the translated none text, with "-" as the fallback.
            if (obj == null)
            {
                return MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");
            }

            if (obj is bool b)
            {
                return b ?
                    MultiLanguageUtil.TranslateStringID("General_Yes", "Yes") :
                    MultiLanguageUtil.TranslateStringID("General_No", "No");
            }

            var objStr = obj.ToString();

            // Doubles are rounded to three decimals through decimal: 1.23456 becomes 1.235 and 2.5
            // becomes 2.500. Any non-empty unit is then appended after a space.
            if (obj is double d)
            {
                objStr = System.Convert.ToDecimal(string.Format("{0:0.000}", d)).ToString();
            }

            if (PropInfo != null)
            {
                var unit = PropInfo.Unit.GetString();
                if (!string.IsNullOrEmpty(unit))
                {
                    objStr += " " + unit;
                }
            }

            return objStr;
        }

        protected bool ValuesAreEqual(object obj1, object obj2)
        {
            // Nulls are equal only to each other.
            if ((obj1 == null) && (obj2 == null))
            {
                return true;
            }
            if ((obj1 == null) && (obj2 != null))
            {
                return false;
            }
            if ((obj1 != null) && (obj2 == null))
            {
                return false;
            }

            // Doubles compare within a tolerance of 1e-15 times the larger magnitude. For 1000.0
            // the tolerance is 1e-12, so values 1e-13 apart count as equal, while 0.0 matches only
            // an exact zero. Any other pair, including an int against a double, falls through to
            // Equals.
            if ((obj1 is double) && (obj2 is double))
            {
                var val1 = (double)obj1;
                var val2 = (double)obj2;
                var absAccuracy = Math.Max(Math.Abs(val1), Math.Abs(val2)) * 1e-15;
                return (Math.Abs(val1 - val2) <= absAccuracy);
            }

            return obj1.Equals(obj2);
        }

        public bool IsReadOnly { get; }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
