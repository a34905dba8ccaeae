/*
 * Steps the custom message box through every value of InformationBoxIcon and then six chosen
 * button sets, one modal box at a time. Each returned result is collected in a StringBuilder, and
 * the full list is shown in a final information box.
 */
using System;
using InfoBox;

namespace alroTia.UserInterface
{
    /// <summary>
    /// Shows the program's message box once with every icon and once with every button set, and
    /// finally which button was chosen each time.
    /// </summary>
    public static class MessageBoxTest
    {
        public static void RunMessageBoxTestComplete()
        {
            // Without a Globals instance, the boxes have an empty title.
            string title = Globals.GetInstance()?.TranslatedAppName ?? string.Empty;
            System.Text.StringBuilder results = new System.Text.StringBuilder();
            // There is one box per declared enum value, shown with OK only, so that just the icon
            // varies.
            foreach (InformationBoxIcon icon in Enum.GetValues(typeof(InformationBoxIcon)))
            {
                InformationBoxResult result = CustomMessageBox.ShowMessageBox("Icon " + icon, title, InformationBoxButtons.OK, icon);
                results.AppendLine("Icon " + icon + ": " + result);
            }
            foreach (InformationBoxButtons buttons in new[] { InformationBoxButtons.OK, InformationBoxButtons.OKCancel,
                InformationBoxButtons.YesNo, InformationBoxButtons.YesNoCancel, InformationBoxButtons.RetryCancel, InformationBoxButtons.Close })
            {
                // Every button box uses the Question icon, so that only the buttons vary.
                InformationBoxResult result = CustomMessageBox.ShowMessageBox("Buttons " + buttons, title, buttons, InformationBoxIcon.Question);
                results.AppendLine("Buttons " + buttons + ": " + result);
            }
            CustomMessageBox.ShowMessageBox(results.ToString(), title, InformationBoxButtons.OK, InformationBoxIcon.Information);
        }
    }
}
