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
