/*
 * Starts the whole program and checks its visible setup: the name of phonation parameter 3, the
 * three tab pages in order, and that the models menu and the first Signal menu item open all ten
 * dialogs.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public unsafe void StartShowsThePagesAndTheMenuOpensEveryDialog()
    {
        MainWin win = TestUtil.startProgram();
        // The name is read from the address of its first element e0 up to the terminating zero.
        Assert.Equal("JA", new string(&VocalTractView.vocalTract->phonation.param[3].name.e0));
        TabControl pages = win.Controls.OfType<TabControl>().Single();
        Assert.Equal(new[] { "Signal", "Vocal tract", "Spectrum" }, pages.TabPages.Cast<TabPage>().Select(p => p.Text));

        ToolStripMenuItem models = (ToolStripMenuItem)win.MainMenuStrip.Items[2];
        foreach (ToolStripItem item in models.DropDownItems) item.PerformClick();
        ((ToolStripMenuItem)win.MainMenuStrip.Items[1]).DropDownItems[0].PerformClick();
        // DoEvents lets the new dialogs handle pending messages before the visible forms are
        // collected by type name.
        Application.DoEvents();
        string[] open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => f.GetType().Name).ToArray();
        foreach (string name in new[] { "VocalTractDialog", "GlottisDialog", "PulseDialog", "AnatomyDialog", "ArtiParamDialog",
            "ArtiSpeedDialog", "PhoConfigDialog", "PhoneDialog", "AcousticDialogFds", "RealSpectrumDialog" })
            Assert.Contains(name, open);
    }
}
