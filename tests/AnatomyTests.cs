/*
 * Checks, through the running program's shared models, that the anatomy dialog adapts the tract to
 * age, sex, single anatomy parameters and the chosen phone, and that Reset brings back the adult
 * male tract. The helpers read the tract's section data and the anatomy parameters straight from
 * native memory.
 */
using System.Windows.Forms;
using Xunit;

/// <summary> The anatomy dialog. </summary>
public unsafe class AnatomyTests
{
    private static double* anatomy => (double*)AdaptationView.anatomyParams;

    private static double tractLength() => 40 * *(double*)((byte*)VocalTractView.vocalTract + VocalTract.SECTION_OFFSET + 8);

    private static double area(int section) => *(double*)((byte*)VocalTractView.vocalTract + VocalTract.SECTION_OFFSET + section * 32);

    public AnatomyTests()
    {
        TestUtil.startProgram();
    }

    [Fact]
    public void AgeSexParametersAndPhoneAdaptTheTractAndResetRestores()
    {
        AnatomyDialog.display(null);
        Form dialog = TestUtil.Static<Form>(typeof(AnatomyDialog), "instance");
        ComboBox phones = TestUtil.Get<ComboBox>(dialog, "lstPhonemes");
        Assert.Equal("a:", phones.SelectedItem);
        Assert.Equal(9, phones.Items.Count);
        // Reset comes first, so the baseline is the adult state whatever earlier tests changed.
        TestUtil.Call(dialog, "btnReset_Click", null, null);
        double adultLength = tractLength();
        double aArea = area(26);

        // Setting the bar's Value is enough: the dialog updates the model and the label without
        // any explicit handler call.
        TestUtil.Get<HScrollBar>(dialog, "scrAge").Value = 60;
        Assert.True(tractLength() < adultLength);
        Assert.Equal("5 year(s) and 0 month", TestUtil.Get<Label>(dialog, "labAge").Text);

        TestUtil.Get<RadioButton>(dialog, "radFemale").Checked = true;
        Assert.False(AdaptationView.isMale);

        HScrollBar[] bars = TestUtil.Get<HScrollBar[]>(dialog, "scrParamValue");
        // Bar positions are hundredths: 402 becomes 4.02 in anatomy parameter 1 and in the label,
        // and the bar keeps its position.
        bars[1].Value = 402;
        Assert.Equal(4.02, anatomy[1]);
        Assert.Equal(402, bars[1].Value);
        Assert.Equal("4.02 cm", TestUtil.Get<Label[]>(dialog, "labParamValue")[1].Text);

        // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the handler is
        // called directly.
        phones.SelectedItem = "i:";
        TestUtil.Call(dialog, "lstPhonemes_SelectionChangeCommitted", phones, null);
        Assert.Equal(4.9, VocalTractView.vocalTract->phonation.param[7].value);

        // Reset must restore male sex, 224 months and, to 9 decimal places, the baseline length
        // and area.
        TestUtil.Call(dialog, "btnReset_Click", null, null);
        Assert.True(AdaptationView.isMale);
        Assert.Equal(224, AdaptationView.age_month);
        Assert.Equal(adultLength, tractLength(), 9);
        Assert.Equal(aArea, area(26), 9);
    }
}
