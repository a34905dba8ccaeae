using System;
using System.Windows.Forms;
using fmHyperDent;
using fmInterfaceBase;
using Xunit;

[Collection("main form")]
public class OperationPanelTests
{
    [Fact]
    public void AnOperationCommandShowsItsPanelInTheOperationWindowAndClosingItFreesTheMenu()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(ShowAndCloseUndercutPanel);

            Assert.Equal(new object[] { true, "OperationEditUndercutsPanel", false, null, true }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    [Fact]
    public void TheTagPanelCreatesTagsWithItsValues()
    {
        UiRunner runner = MainProgramTests.CreateRunner(out AppDomain domain);
        try
        {
            object[] result = runner.RunInMainForm(CreateTagFromPanel);

            Assert.Equal(new object[] { "OperationTagPanel", "CreateTag", "OperationTagPanel" }, result);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    static object[] CreateTagFromPanel(fmHyperDentForm form)
    {
        UiRunner.LoadPart(form, Sylenix.Dental.PartType.Crown());
        UiRunner.ClickMenu(form, "ShowOperationTagPanel");
        OperationBasePanel panel = form.OperationWindow.CurrentPanel;
        string started = null;
        fmInterfaceBase.Commands.CommandHandler.GetInstance().CommandRunningEvent += cmd => started = started ?? cmd.GetType().Name;

        panel.Controls.Find("comboBoxTextContent", true)[0].Text = "A1";
        ((Button)panel.Controls.Find("buttonCreateTag", true)[0]).PerformClick();
        // The tag command runs beside the panel's own, which keeps the panel open.
        return new object[] { panel.GetType().Name, started, form.OperationWindow.CurrentPanel?.GetType().Name };
    }

    static object[] ShowAndCloseUndercutPanel(fmHyperDentForm form)
    {
        bool clicked = UiRunner.ClickMenu(form, "EditUndercuts");
        OperationBasePanel panel = form.OperationWindow.CurrentPanel;
        string shown = panel?.GetType().Name;
        bool menuWhileShown = form.MainMenu.Enabled;

        ((Button)panel.Controls.Find("buttonClose", true)[0]).PerformClick();
        return new object[] { clicked, shown, menuWhileShown, form.OperationWindow.CurrentPanel, form.MainMenu.Enabled };
    }
}
