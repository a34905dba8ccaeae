using System.Windows.Forms;
using landaRex;
using Sylenix.Utils;

namespace fmInterfaceBase.AppLogic
{
    /// <summary>
    /// The user interface language: which language file and language the texts come from, the
    /// translated text of a string id, and the translation of a dialog whose controls carry their
    /// string id in Tag.
    /// </summary>
    public static class MultiLanguageUtil
    {
        public static string Language { get; private set; } = "english";

        /// <summary>
        /// Takes the texts from the file in the folder, in the language.
        /// </summary>
        public static void SetLanguage(string languageFolder, string languageFile, string language)
        {
            LocString.ClearDefaultPath();
            LocString.AddDefaultPath(languageFolder);
            LocString.SetDefaultFile(languageFile);
            LocString.SetDefaultLanguage(language);
            Language = language;
        }

        /// <summary>
        /// The text of the id in the current language, the default text where the language has none.
        /// </summary>
        public static string TranslateStringID(string stringId)
        {
            using (var locString = new LocString(stringId))
                return locString.GetString();
        }

        public static string TranslateStringID(string stringId, string defaultText)
        {
            using (var locString = new LocString(stringId, defaultText))
                return locString.GetString();
        }

        public static string FormatDecimalNumber(double value, int nrDecimalDigits)
        {
            return CultureUtil.FormatDecimalNumber(value, nrDecimalDigits);
        }

        /// <summary>
        /// Translates the control, its child controls and its tool strip items: an element whose
        /// Tag is a string id gets the id's text, with its own text as the default.
        /// </summary>
        public static void TranslateCtrl(Control ctrl)
        {
            if (ctrl == null)
                return;

            if (ctrl.Tag is string id && id.Length > 0)
                ctrl.Text = TranslateStringID(id, ctrl.Text);

            if (ctrl is ToolStrip toolStrip)
            {
                foreach (ToolStripItem item in toolStrip.Items)
                    TranslateItem(item);
            }

            foreach (Control child in ctrl.Controls)
                TranslateCtrl(child);
        }

        private static void TranslateItem(ToolStripItem item)
        {
            if (item.Tag is string id && id.Length > 0)
                item.Text = TranslateStringID(id, item.Text);

            if (item is ToolStripDropDownItem dropDown)
            {
                foreach (ToolStripItem child in dropDown.DropDownItems)
                    TranslateItem(child);
            }
        }
    }
}
