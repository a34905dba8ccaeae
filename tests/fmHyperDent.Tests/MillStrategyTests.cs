/*
 * Opens shipped milling strategies through the ShowMillStrategy command and answers the password
 * question through UiRunner.DialogAnswer. That answer is set anew before each open, so each open
 * gets its own password or a Cancel. The runner records the text of every modal dialog. The test
 * counts those texts: one password question per protected open, one strategy window per open that
 * succeeded, and one wrong-password notice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using fmHyperDent;
using fmHyperDent.Commands;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Xunit;

public sealed partial class UiRunner
{
    /// <summary>
    /// Fills a modal dialog in before it is answered and gives the answer; null answers OK.
    /// </summary>
    public static Func<Form, DialogResult?> DialogAnswer;
}

[Collection("main form")]
public class MillStrategyTests
{
    [Fact]
    public void AProtectedStrategyOpensOnlyWithItsPassword()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(OpenShippedStrategies);

            // Unprotected without a question; protected with "crown", not with "Crown", not on Cancel.
            Assert.Equal(new object[] { true, true, false, false }, result);
            // Three questions, one each for "crown", "Crown" and Cancel, while the unprotected
            // strategy asks none.
            Assert.Equal(3, runner.DialogTexts.Count(t => t.Contains("password protected")));
            // Each recorded text is cut at its first double space before it is compared.
            Assert.Equal(new[] { "Milling strategy - Crown standard", "Milling strategy - Crown protected" },
                runner.DialogTexts.Where(t => t.StartsWith("Milling strategy - ")).Select(t => t.Substring(0, t.IndexOf("  "))));
            Assert.Single(runner.DialogTexts, t => t.Contains("The password of the milling strategy is wrong."));
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    static object[] OpenShippedStrategies(fmHyperDentForm form)
    {
        MillStrategyProfile[] profiles = new MillStrategyProfileSet().GetAll(ProfileLevel.All);
        // all is declared as null first so that the lambda can call itself, and it yields every
        // descendant control depth first.
        Func<Control, IEnumerable<Control>> all = null;
        all = c => c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
        Func<string, string, object> open = (name, password) =>
        {
            // The password question: the password typed, or Cancel without one.
            UiRunner.DialogAnswer = dialog =>
            {
                // A dialog with exactly one TextBox is treated as the password question, and
                // SingleOrDefault throws for a dialog with several.
                TextBox box = all(dialog).OfType<TextBox>().SingleOrDefault();
                if (box != null && password != null)
                    box.Text = password;
                // Null lets the runner answer OK, so Cancel is given only to the password question
                // when no password is passed. Every other dialog is answered OK.
                return box != null && password == null ? DialogResult.Cancel : (DialogResult?)null;
            };
            // The profile is picked by name among all levels, and Single throws if the name is
            // missing or repeated. CommandExe's result is the true or false the test compares.
            return CommandHandler.GetInstance().CommandExe(new ShowMillStrategy(profiles.Single(p => p.Name == name), true, true));
        };
        return new[] { open("Crown standard", null), open("Crown protected", "crown"), open("Crown protected", "Crown"), open("Crown protected", null) };
    }
}
