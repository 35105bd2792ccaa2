/*
 * Tests the vocal tract model loaded from JD1.xml. It covers the phonetic parameter names, the
 * phone dialog's select, add, edit, delete and save steps, the consonant transition table, phone
 * lookup and slot search, and the blend of a consonant into a vowel. The tract and phone list sit
 * in native memory behind pointers from VocalTractView, so the helpers read fields by byte offset.
 * xUnit builds a new instance for each test, so the constructor reloads the speaker file before
 * every test and no edit carries over.
 */
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary> The vocal tract, its speaker file, the phone list and the phonetic parameters. </summary>
public unsafe class TractTests
{
    private static VocalTract* tract => VocalTractView.vocalTract;
    private static PhoneList* list => VocalTractView.phoneList;

    public TractTests()
    {
        TestUtil.startProgram();
        VocalTractView.loadSpeakerData("JD1.xml", tract, list, true, true);
    }

    /// <summary>
    /// Reads the first double of a section record; records are SECTION_SIZE bytes apart, starting
    /// SECTION_OFFSET bytes into the tract.
    /// </summary>
    private static double area(int section) => *(double*)((byte*)tract + VocalTract.SECTION_OFFSET + section * VocalTract.SECTION_SIZE);

    /// <summary>
    /// Phone records are 424 bytes apart. As doubles, parameter k's value sits at index 3 + k and
    /// its dominance at 28 + k, and the record's first byte marks the slot as used.
    /// </summary>
    private static double* phone(int slot) => (double*)((byte*)list + slot * 424);

    private static int find(string name) => VocalTractView.findPhone(list, name);

    [Fact]
    public void PhoneticParametersListTheTractsNames()
    {
        PhoConfigDialog.display(null);
        Form dialog = TestUtil.Static<Form>(typeof(PhoConfigDialog), "instance");
        Label[] names = TestUtil.Get<Label[]>(dialog, "labParamName");
        Assert.Equal(new[] { "HX", "TCA", "MA3" }, new[] { names[0].Text, names[6].Text, names[24].Text });
    }

    [Fact]
    public void PhoneListSelectsAddsEditsDeletesAndSaves()
    {
        PhoneDialog.display(null);
        Form dialog = TestUtil.Static<Form>(typeof(PhoneDialog), "instance");
        ListBox phones = TestUtil.Get<ListBox>(dialog, "lstPhonemes");
        Assert.Contains("i:", phones.Items.Cast<object>());

        // Select sets the phone's values on the tract and recomputes its sections.
        phones.SelectedItem = "b";
        TestUtil.Call(dialog, "btnSelect_Click", null, null);
        // Parameter 5 takes b's value -2, and section 39 closes to area 0.
        Assert.Equal(-2.0, tract->phonation.param[5].value);
        Assert.Equal(0.0, area(39));

        // Add stores the current shape under the name given; an empty name is refused.
        TestUtil.AnswerNextDialog<InputLineDialog>(input => input.setInput("bb"));
        TestUtil.Call(dialog, "btnAdd_Click", null, null);
        int added = find("bb");
        // 9 is the lowest free slot of the loaded list, and the new phone's dominance for
        // parameter 5 is 100.
        Assert.Equal(9, added);
        Assert.Equal(-2.0, phone(added)[3 + 5]);
        Assert.Equal(100.0, phone(added)[28 + 5]);
        Assert.Equal("bb", phones.SelectedItem);

        // The value box keeps the parameter's range, the dominance box 0..100.
        TextBox[] values = TestUtil.Get<TextBox[]>(dialog, "txtParamValue");
        values[5].Text = "99";
        // 99 is out of range and is limited to 4, the top of parameter 5's range, when the box
        // loses focus.
        TestUtil.Call(dialog, "txtParamValue_LostFocus", values[5], null);
        Assert.Equal(4.0, phone(added)[3 + 5]);
        TextBox[] domi = TestUtil.Get<TextBox[]>(dialog, "txtParamDomi");
        // No focus event is raised here, so the dominance box applies its text as soon as it
        // changes; -7 is raised to 0.
        domi[5].Text = "-7";
        Assert.Equal(0.0, phone(added)[28 + 5]);

        // Saving and loading again gives the same list.
        string file = Path.GetTempFileName();
        Assert.True(VocalTractView.saveSpeakerData(file, tract, list, true, true));
        // Delete removes the selected phone and leaves nothing selected, which disables the value
        // boxes.
        TestUtil.Call(dialog, "lstPhonemes_KeyDown", phones, new KeyEventArgs(Keys.Delete));
        Assert.Equal(-1, find("bb"));
        Assert.False(values[5].Enabled);
        // Loading the saved file brings bb back with its edited value 4.
        Assert.True(VocalTractView.loadSpeakerData(file, tract, list, true, true));
        Assert.Equal(4.0, phone(find("bb"))[3 + 5]);
        Assert.False(VocalTractView.loadSpeakerData(file + ".missing", tract, list, true, true));

        // Save as reports a file that cannot be written.
        PhoneDialog.fileName = "/proc/list.xml";
        bool reported = false;
        TestUtil.AnswerNextDialog<Form>(save =>
        {
            // This answer is registered inside the first one, so it takes the dialog that follows
            // the save dialog: the message about the failed write.
            TestUtil.AnswerNextDialog<Form>(message => reported = true);
            save.AcceptButton.PerformClick();
        });
        TestUtil.Call(dialog, "btnSaveAs_Click", null, null);
        Assert.True(reported);
        dialog.Close();
    }

    [Fact]
    public void ConsonantDegreesAreComputedAndSaved()
    {
        Module1.ComputeTransitionTable(list, tract);
        // The table starts TABLE_OFFSET bytes into the list as 256 by 256 doubles, indexed by
        // consonant then vowel; -1 marks pairs with no degree, such as vowel before consonant or
        // two consonants.
        double* table = (double*)((byte*)list + PhoneList.TABLE_OFFSET);
        int b = find("b"), a = find("a:"), d = find("d");
        Assert.InRange(table[b * 256 + a], 0.36, 1.0);
        Assert.Equal(-1.0, table[a * 256 + b]);
        Assert.Equal(-1.0, table[b * 256 + d]);

        string file = Path.GetTempFileName();
        VocalTractView.saveSpeakerData(file, tract, list, true, true);
        double degree = table[b * 256 + a];
        // Reloading JD1.xml with the fourth argument false still resets the b to a: entry to -1,
        // and loading the saved file restores it exactly.
        VocalTractView.loadSpeakerData("JD1.xml", tract, list, false, true);
        Assert.Equal(-1.0, table[b * 256 + a]);
        VocalTractView.loadSpeakerData(file, tract, list, false, true);
        Assert.Equal(degree, table[b * 256 + a]);
    }

    [Fact]
    public void PhonesAreFoundByTheirWholeNameAndAddedInTheLowestFreeSlot()
    {
        Assert.Equal(0, find("a:"));
        // "a" is a prefix of "a:", not a whole name, so it is not found.
        Assert.Equal(-1, find("a"));
        // Slots 0 to 8 hold the loaded phones; a zero first byte frees slot 2, which becomes the
        // lowest free one.
        Assert.Equal(9, Module1.FindFreePhoneSlot(list));
        ((byte*)list)[2 * 424] = 0;
        Assert.Equal(2, Module1.FindFreePhoneSlot(list));
        // With all 256 slots marked used, no slot is free.
        for (int p = 0; p < 256; p++) ((byte*)list)[p * 424] = 1;
        Assert.Equal(-1, Module1.FindFreePhoneSlot(list));
    }

    [Fact]
    public void ConsonantShapeBlendsByDominanceAndDegree()
    {
        int a = find("a:"), b = find("b");
        // Each parameter moves from a:'s value toward b's with weight w = degree * dominance /
        // 100, giving (1 - w) * vowel + w * consonant.
        Module1.ApplyConsonantShape(list, tract, a, b, 0.5);
        // LH has dominance 100, JA 50 and HX 0: weights 0.5, 0.25 and 0.
        Assert.Equal(0.5 * phone(a)[3 + 5] + 0.5 * phone(b)[3 + 5], tract->phonation.param[5].value, 9);
        Assert.Equal(0.75 * phone(a)[3 + 3] + 0.25 * phone(b)[3 + 3], tract->phonation.param[3].value, 9);
        Assert.Equal(phone(a)[3], tract->phonation.param[0].value);
    }
}
