/*
 * Stores every value as an invariant-culture string under a prefixed key, through static events.
 * With no handler registered, reads give null, so each getter returns its default, and writes are
 * dropped. A write goes to Property_SetValue first and to the undefined store when not accepted.
 * Window placement and list state are packed into single strings: "left;top;width;height;state",
 * "name=width;…" and "column;direction".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using zalviNor.Controls.CustomControls;

namespace zalviNor.Settings
{
    /// <summary>
    /// Remembers what the user did last (window placement, list columns and sorting, last folders,
    /// values) in the program's settings, reached through the Property_* events the program's
    /// Globals registers. Every key gets the prefix "userAction_".
    /// </summary>
    public static class UserActionRecordings
    {
        /// <summary>
        /// The get handler may return any object; GetValue turns it into text with ToString.
        /// </summary>
        public delegate object Property_GetValue_Handler(string key);
        public delegate bool Property_SetValue_Handler(string key, object value);
        public delegate bool Property_SetUndefinedValue_Handler(string key, string value);
        public delegate void Property_RemoveUndefinedValue_Handler(string key);

        public static event Property_GetValue_Handler Property_GetValue;
        public static event Property_SetValue_Handler Property_SetValue;
        public static event Property_SetUndefinedValue_Handler Property_SetUndefinedValue;
        public static event Property_RemoveUndefinedValue_Handler Property_RemoveUndefinedValue;

        /// <summary>
        /// A key such as "lastFolder" is stored as "userAction_lastFolder".
        /// </summary>
        private const string KeyPrefix = "userAction_";

        #region Values

        /// <summary>
        /// The recorded text; the default when nothing is recorded or, with checkDirectoryExists,
        /// when the recorded folder no longer exists.
        /// </summary>
        public static string GetAsString(string key, string defaultValue, bool checkDirectoryExists)
        {
            string value = GetValue(key);
            // A stored empty string passes without the check, but fails Directory.Exists when
            // checkDirectoryExists is set, which then yields the default.
            if (value == null || (checkDirectoryExists && !Directory.Exists(value)))
            {
                return defaultValue;
            }
            return value;
        }

        public static void SetFromString(string key, string value)
        {
            // Null is stored as an empty string, so GetAsString later returns "" rather than the
            // default.
            SetValue(key, value ?? string.Empty);
        }

        public static void RemoveStringKey(string key)
        {
            // Goes straight to the undefined store, with the prefix added as in GetValue.
            Property_RemoveUndefinedValue?.Invoke(KeyPrefix + key);
        }

        public static int GetAsInt(string key, int defaultValue)
        {
            // Invariant culture keeps the text readable the same way under any user locale;
            // unparsable or missing text gives the default.
            return int.TryParse(GetValue(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
        }

        public static void SetFromInt(string key, int value)
        {
            SetValue(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static bool GetAsBool(string key, bool defaultValue)
        {
            return bool.TryParse(GetValue(key), out bool value) ? value : defaultValue;
        }

        public static void SetFromBool(string key, bool value)
        {
            // This writes "True" or "False", which bool.TryParse reads back regardless of case.
            SetValue(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static double GetAsFloating(string key, double defaultValue)
        {
            return double.TryParse(GetValue(key), NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : defaultValue;
        }

        /// <summary>
        /// Stores the value rounded to the given number of decimal places.
        /// </summary>
        public static void SetFromFloating(string key, double value, int decimalPlaces)
        {
            // Places are clamped to 0..15, the range Math.Round accepts. For example, 3.14159 with
            // 2 stores "3.14", and with −1 it stores "3".
            SetValue(key, Math.Round(value, Math.Max(0, Math.Min(15, decimalPlaces))).ToString(CultureInfo.InvariantCulture));
        }

        public static DateTime GetAsDateTime(string key, DateTime defaultValue)
        {
            // RoundtripKind with the "o" format written below keeps the UTC or local kind on
            // read-back.
            return DateTime.TryParse(GetValue(key), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime value) ? value : defaultValue;
        }

        public static void SetFromDateTime(string key, DateTime value)
        {
            SetValue(key, value.ToString("o", CultureInfo.InvariantCulture));
        }

        #endregion

        #region Window placement

        /// <summary>
        /// Puts the window where it was when ReleaseWindowPlacement last ran for this name.
        /// </summary>
        public static void InitWindowPlacement(string name, System.Windows.Window window)
        {
            // Exactly five fields are expected, e.g. "100;50;800;600;Maximized"; anything else
            // leaves the window untouched.
            string[] parts = GetValue(name + "_placement")?.Split(';');
            if (parts == null || parts.Length != 5)
            {
                return;
            }
            var numbers = new double[4];
            for (int i = 0; i < 4; i++)
            {
                if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
                {
                    return;
                }
            }
            // All checks run before any assignment, so a bad entry never applies only part of the
            // placement.
            if (numbers[2] <= 0 || numbers[3] <= 0 || !Enum.TryParse(parts[4], out WindowState state))
            {
                return;
            }
            // Manual is needed, or Left and Top would be ignored for the startup location.
            window.WindowStartupLocation = WindowStartupLocation.Manual;
            window.Left = numbers[0];
            window.Top = numbers[1];
            window.Width = numbers[2];
            window.Height = numbers[3];
            // A window recorded as minimized reopens as Normal rather than starting minimized.
            window.WindowState = state == WindowState.Minimized ? WindowState.Normal : state;
        }

        public static void ReleaseWindowPlacement(string name, System.Windows.Window window)
        {
            // When maximized or minimized, the current size is not the normal one, so
            // RestoreBounds supplies the bounds to come back to.
            Rect bounds = window.WindowState == WindowState.Normal ? new Rect(window.Left, window.Top, window.ActualWidth, window.ActualHeight) : window.RestoreBounds;
            if (bounds.IsEmpty)
            {
                // Empty bounds record nothing, and the earlier entry stays.
                return;
            }
            // The state is saved with the normal bounds, so a maximized window reopens maximized
            // and restores to those bounds.
            SetValue(name + "_placement", string.Join(";",
                bounds.Left.ToString(CultureInfo.InvariantCulture), bounds.Top.ToString(CultureInfo.InvariantCulture),
                bounds.Width.ToString(CultureInfo.InvariantCulture), bounds.Height.ToString(CultureInfo.InvariantCulture),
                window.WindowState.ToString()));
        }

        /// <summary>
        /// InitWindowPlacement that reports failure instead of throwing.
        /// </summary>
        public static bool TryInitWindowPlacement(string name, System.Windows.Window window)
        {
            // Any exception during restore, such as from setting window properties, becomes a
            // false result.
            try
            {
                InitWindowPlacement(name, window);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool TryReleaseWindowPlacement(string name, System.Windows.Window window)
        {
            try
            {
                ReleaseWindowPlacement(name, window);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region List view state

        /// <summary>
        /// Restores the column widths (columns named with ListViewUtil.Name) and, for a
        /// CustomListView, the sorting; without a recorded sorting the given one is used.
        /// </summary>
        public static void InitListViewState(string name, ListView listView, string sortColumn = null, ListSortDirection sortDirection = ListSortDirection.Ascending)
        {
            if (listView?.View is GridView gridView)
            {
                // The entry looks like "Name=120;Size=80;"; unnamed columns, unknown names and
                // unparsable widths keep their current width.
                var widths = ParsePairs(GetValue(name + "_columns"));
                foreach (var column in gridView.Columns)
                {
                    string columnName = ListViewUtil.GetName(column);
                    if (!string.IsNullOrEmpty(columnName) && widths.TryGetValue(columnName, out string width) &&
                        double.TryParse(width, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                    {
                        column.Width = value;
                    }
                }
            }
            if (listView is CustomListView customListView)
            {
                var sorting = GetValue(name + "_sorting")?.Split(';');
                // A valid recorded sorting wins; the parameters apply only when none is recorded
                // or it does not parse.
                if (sorting != null && sorting.Length == 2 && Enum.TryParse(sorting[1], out ListSortDirection recorded))
                {
                    customListView.SetSorting(sorting[0], recorded);
                }
                else if (!string.IsNullOrEmpty(sortColumn))
                {
                    customListView.SetSorting(sortColumn, sortDirection);
                }
            }
        }

        public static void ReleaseListViewState(string name, ListView listView)
        {
            if (listView?.View is GridView gridView)
            {
                var text = new StringBuilder();
                foreach (var column in gridView.Columns)
                {
                    string columnName = ListViewUtil.GetName(column);
                    if (!string.IsNullOrEmpty(columnName))
                    {
                        // ActualWidth is saved, so an auto-sized column comes back as a fixed
                        // number; the trailing ';' is dropped by RemoveEmptyEntries when parsed.
                        text.Append(columnName).Append('=').Append(column.ActualWidth.ToString(CultureInfo.InvariantCulture)).Append(';');
                    }
                }
                SetValue(name + "_columns", text.ToString());
            }
            // With no sort column, nothing is written and the earlier sorting entry stays.
            if (listView is CustomListView customListView && !string.IsNullOrEmpty(customListView.SortColumn))
            {
                SetValue(name + "_sorting", customListView.SortColumn + ";" + customListView.SortDirection);
            }
        }

        private static Dictionary<string, string> ParsePairs(string text)
        {
            var pairs = new Dictionary<string, string>();
            foreach (var pair in (text ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A separator at index 0 or missing skips the entry. The split is at the first
                // '=', so later '=' stay in the value, and a repeated name keeps its last width.
                int separator = pair.IndexOf('=');
                if (separator > 0)
                {
                    pairs[pair.Substring(0, separator)] = pair.Substring(separator + 1);
                }
            }
            return pairs;
        }

        #endregion

        private static string GetValue(string key)
        {
            // Null when no handler is registered or the handler returns null.
            return Property_GetValue?.Invoke(KeyPrefix + key)?.ToString();
        }

        /// <summary>
        /// A defined setting takes the value; otherwise it is kept as an undefined (free) one.
        /// </summary>
        private static void SetValue(string key, string value)
        {
            // "!= true" covers both a false result and a missing handler (null), so either falls
            // through to the undefined store.
            if (Property_SetValue?.Invoke(KeyPrefix + key, value) != true)
            {
                Property_SetUndefinedValue?.Invoke(KeyPrefix + key, value);
            }
        }
    }
}
