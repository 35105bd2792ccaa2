/*
 * Checks that the acoustic options, articulatory parameter and articulator speed dialogs write
 * their controls into the shared native models and show model values back. speed reads the six
 * values at offset 528 of the gestural model, the ones createModels sets to 1.0.
 */
using System.Windows.Forms;
using Xunit;

/// <summary> Acoustic options, articulatory parameters and articulator speeds. </summary>
public unsafe class OptionsTests
{
    public OptionsTests()
    {
        TestUtil.startProgram();
    }

    private static double speed(int i) => *(double*)((byte*)GesModView.gesMod + 528 + i * 8);

    [Fact]
    public void AcousticOptionsWriteTheModelAndReopeningShowsIt()
    {
        AcousticDialogFds.display(null);
        Form dialog = TestUtil.Static<Form>(typeof(AcousticDialogFds), "instance");
        CheckBox sinuses = TestUtil.Get<CheckBox>(dialog, "chkNoseSinuses");
        // Flipping the box instead of setting it makes the check hold whatever the current state
        // is.
        sinuses.Checked = !sinuses.Checked;
        Assert.Equal(sinuses.Checked, VocalTractView.tlModel->hasNasalSinuses);

        string[] radios = { "radRadiationZero", "radPistonInSphere", "radPistonInWall", "radRLCircuit" };
        // Each radio button's index is the radiationModel value it writes.
        for (int i = 3; i >= 0; i--)
        {
            TestUtil.Get<RadioButton>(dialog, radios[i]).Checked = true;
            Assert.Equal(i, VocalTractView.tlModel->radiationModel);
        }

        // The model is changed behind the dialog, so display must copy the values into the
        // controls again.
        VocalTractView.tlModel->radiationModel = 2;
        VocalTractView.tlModel->hasNasalSinuses = !sinuses.Checked;
        AcousticDialogFds.display(null);
        Assert.True(TestUtil.Get<RadioButton>(dialog, "radPistonInWall").Checked);
        Assert.Equal(VocalTractView.tlModel->hasNasalSinuses, sinuses.Checked);
    }

    [Fact]
    public void ArticulatoryParametersShowTheirTenBars()
    {
        ArtiParamDialog.display(null);
        Form dialog = TestUtil.Static<Form>(typeof(ArtiParamDialog), "instance");
        Assert.Equal(10, TestUtil.Get<HScrollBar[]>(dialog, "scrParams").Length);
        Assert.True(dialog.Visible);
    }

    [Fact]
    public void SpeedBarsWriteTheSpeedsAndResetSetsThemToOne()
    {
        ArtiSpeedDialog dialog = new ArtiSpeedDialog();
        dialog.Show();
        HScrollBar[] bars = TestUtil.Get<HScrollBar[]>(dialog, "scrValue");
        Label[] labels = TestUtil.Get<Label[]>(dialog, "labValue");
        // Bar positions are tenths: 15 gives speed 1.5.
        bars[2].Value = 15;
        Assert.Equal(1.5, speed(2));
        Assert.Equal("1.5", labels[2].Text);

        // A speed beyond the bar's range leaves the bar at its end; the label shows the speed.
        *(double*)((byte*)GesModView.gesMod + 528 + 8) = 5.0;
        // setControls is called directly to show the value that was written behind the dialog.
        TestUtil.Call(dialog, "setControls");
        Assert.Equal(bars[1].Maximum, bars[1].Value);
        Assert.Equal("5.0", labels[1].Text);

        // Reset sets all six speeds to 1.0, which is bar position 10.
        TestUtil.Call(dialog, "btnReset_Click", null, null);
        for (int i = 0; i < 6; i++) Assert.Equal(1.0, speed(i));
        Assert.Equal(10, bars[1].Value);
        dialog.Close();
    }
}
