/*
 * Keeps a fixed table of 256 phone slots in unmanaged memory and edits it next to the vocal tract,
 * whose 25 parameter records supply the row names, limits and current values. The single dialog
 * instance is created by display, which first takes both pointers from VocalTractView, because
 * building the parameter rows reads the tract. Each slot is 424 bytes: a used flag at byte 0, a
 * name written from byte 2 with a limit of 16, 25 parameter values as doubles from byte 24, and 25
 * dominance doubles from byte 224. Buttons copy values between the tract and a slot, and load or
 * save the whole table through VocalTractView. The text boxes write edits straight into the slot
 * selected in the list box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// The dialog for inspecting and replacing the parameters of the current vocal tract shape.
/// </summary>
public partial class PhoneDialog : Form
{
    #region Class variables

    /// <summary> Number of vocal tract parameters. </summary>
    private const int NUMBER_OF_PARAMETERS = 25;
    /// <summary> Number of entries in the phone list. </summary>
    private const int NUMBER_OF_PHONES = 256;
    /// <summary> Size of one entry of the phone list in bytes. </summary>
    private const int PHONE_SIZE = 424;
    /// <summary> Size of one vocal tract parameter in bytes. </summary>
    private const int PARAM_SIZE = 104;
    /// <summary> Offset of the parameter array within the vocal tract in bytes. </summary>
    private const int PARAM_OFFSET = 19216648;
    /// <summary> Offset of the name within a vocal tract parameter in bytes. </summary>
    private const int PARAM_NAME_OFFSET = 40;

    /// <summary>
    /// The one open dialog. display creates it only while this is null, and Dispose sets it back to
    /// null so the next display builds a fresh one.
    /// </summary>
    private static PhoneDialog instance = null;
    /// <summary>
    /// Shared by Add and Rename, which set its caption, label and input before each modal
    /// ShowDialog, so nothing from an earlier use carries over.
    /// </summary>
    private static InputLineDialog inputLineDialog = new InputLineDialog();

    /// <summary>
    /// Base of NUMBER_OF_PHONES entries of PHONE_SIZE bytes. Seen as doubles, each entry spans 53
    /// of them (424 / 8 = 53), which is why the handlers index it as 53 * slot + offset.
    /// </summary>
    private static unsafe PhoneList* list = null;
    /// <summary>
    /// Parameter records start PARAM_OFFSET bytes in and follow every PARAM_SIZE bytes. Double 0 of
    /// a record is what Add, Replace and Select copy to and from a phone; doubles 1 to 3 are shown
    /// as minimum, maximum and neutral.
    /// </summary>
    private static unsafe VocalTract* tract = null;

    /// <summary> If true, the list is sorted alphabetically.</summary>
    public static bool sort = false;

    /// <summary> The last file a vowel parameters were loaded from or saved to. </summary>
    public static string fileName = "";

    /// <summary> If true, the file is automatically overwritten on exit </summary>
    public static bool autoSave = false;

    /// <summary> The last loaded or selected phoneme. </summary>
    public static string phonemeName = "";

    #endregion

    #region Windows forms designer objects

    /// <summary>
    /// Parallel arrays of the 25 parameter rows, indexed by parameter number; handlers find their
    /// row by searching these for the sender.
    /// </summary>
    private System.Windows.Forms.Label[] labParamName;
    private System.Windows.Forms.TextBox[] txtParamValue;
    private System.Windows.Forms.TextBox[] txtParamDomi;
    private ToolTip toolTip;
    private CheckBox chkAutoSave;
    private CheckBox chkSort;
    private Button btnConsDeg;
    private Button btnLoad;
    private Button btnSave;
    private Button btnSaveAs;
    private Button btnAdd;
    private Button btnReplace;
    private Button btnDelete;
    private Button btnRename;
    private Button btnSelect;
    private ListBox lstPhonemes;
    private Label label1;
    private Label label2;
    private Label label3;
    private Panel panelParams;
    private OpenFileDialog openFileDialog;
    private SaveFileDialog saveFileDialog;
    private System.ComponentModel.Container components = null;

    #endregion

    #region Methods

    /// <summary>
    /// Builds the designer controls, then the parameter rows, then fills them.
    /// </summary>
    private PhoneDialog()
    {
        bool created = false;
        try
        {
            InitializeComponent();
            initControls();
            setControls();
            created = true;
        }
        finally
        {
            // On failure this calls base.Dispose directly, skipping this class's Dispose and its
            // components.Dispose call, since components may not exist yet.
            if (!created) base.Dispose(true);
        }
    }

    /// <summary>
    /// Creates one row per parameter inside panelParams: a name label, a value box with a limits
    /// tooltip and a dominance box. It reads tract directly, so tract must already be set when the
    /// constructor runs.
    /// </summary>
    private unsafe void initControls()
    {
        labParamName = new Label[NUMBER_OF_PARAMETERS];
        txtParamDomi = new TextBox[NUMBER_OF_PARAMETERS];
        txtParamValue = new TextBox[NUMBER_OF_PARAMETERS];

        components = new System.ComponentModel.Container();
        // components is created here rather than in InitializeComponent; it owns the tooltip and
        // is released in Dispose.
        toolTip = new ToolTip(components);

        // The tooltip appears 200 ms after hovering and stays for up to 10 s.
        toolTip.AutomaticDelay = 0;
        toolTip.InitialDelay = 200;
        toolTip.AutoPopDelay = 10000;
        toolTip.ReshowDelay = 0;

        int y = 0;
        int p = 0;

        // p is the byte offset of record i within the parameter array.
        for (int i = 0; i < NUMBER_OF_PARAMETERS; i++, p += PARAM_SIZE)
        {
            double* param = (double*)((byte*)tract + PARAM_OFFSET + p);

            labParamName[i] = new Label();
            labParamName[i].Location = new Point(0, y + 4);
            labParamName[i].AutoSize = true;
            // The name is read as a null-terminated 8-bit string at PARAM_NAME_OFFSET inside the
            // record.
            labParamName[i].Text = new String((sbyte*)tract + (long)(PARAM_OFFSET + p + PARAM_NAME_OFFSET));
            
            txtParamValue[i] = new TextBox();
            txtParamValue[i].Location = new Point(130, y);
            txtParamValue[i].Size = new Size(40, 20);
            txtParamValue[i].Text = "0";
            txtParamValue[i].LostFocus += new EventHandler(
                this.txtParamValue_LostFocus);

            // Tooltip texts are fixed here from doubles 1 to 3, so later changes to the limits do
            // not show until the dialog is rebuilt.
            String toolTipText = String.Format(MainWin.numberFormat, "Min: {0:0.00}  Max: {1:0.00}  Neutral: {2:0.00}",
                param[1], param[2], param[3]);
            toolTip.SetToolTip(txtParamValue[i], toolTipText);

            txtParamDomi[i] = new TextBox();
            txtParamDomi[i].Location = new Point(190, y);
            txtParamDomi[i].Size = new Size(40, 20);
            txtParamDomi[i].Text = "";
            txtParamDomi[i].TextChanged += new EventHandler(
                this.txtParamDomi_TextChanged);
            txtParamDomi[i].LostFocus += new EventHandler(
                this.txtParamDomi_LostFocus);

            this.panelParams.Controls.Add(labParamName[i]);
            this.panelParams.Controls.Add(txtParamValue[i]);
            this.panelParams.Controls.Add(txtParamDomi[i]);

            // Rows are 25 pixels apart, with 5 extra after rows 17 and 21, giving three groups
            // (0-17, 18-21, 22-24); row 18 sits at 18 * 25 + 5 = 455.
            y += 25;
            if (i == 17 || i == 21)
                y += 5;
        }
    }

    /// <summary>
    /// Refreshes the labels, title, list box and rows, then the check boxes from the static
    /// settings.
    /// </summary>
    private unsafe void setControls()
    {
        int p = 0;
        for (int i = 0; i < NUMBER_OF_PARAMETERS; i++, p += PARAM_SIZE)
            labParamName[i].Text = new String((sbyte*)tract + (long)(PARAM_OFFSET + p + PARAM_NAME_OFFSET));

        outputDialogHeader();
        fillPhoneList();
        outputPhonemeParams(getSelectedPhoneme());

        // Assigning Checked fires the CheckedChanged handlers when the value differs, so a stored
        // sort = true applies sorting and refills the list here.
        chkAutoSave.Checked = autoSave;
        chkSort.Checked = sort;
    }

    /// <summary>
    /// Save is enabled only once a file name is known; without one, only Save as can choose it.
    /// </summary>
    private void outputDialogHeader()
    {
        if (fileName == "")
            this.Text = "Phone list: No file loaded";
        else
            this.Text = "Phone list: " + fileName;
        btnSave.Enabled = fileName != "";
    }

    /// <summary> Returns the slot of the phone selected in the list box, or -1 if none is. </summary>
    private unsafe int getSelectedPhoneme()
    {
        if (lstPhonemes.SelectedIndex == -1) return -1;
        // List box order can differ from slot order (for example when sorted), so the slot is
        // found by name.
        return VocalTractView.findPhone(list, (string)lstPhonemes.SelectedItem);
    }

    /// <summary>
    /// Shows a slot's values with two decimals and its dominances as whole numbers; a selection
    /// outside 0 to 255 clears and disables every box. Writing a dominance box fires
    /// txtParamDomi_TextChanged, which stores the shown integer back into the selected slot, so a
    /// stored 55.7 is shown and then stored as 55.
    /// </summary>
    private unsafe void outputPhonemeParams(int selection)
    {
        int i;

        if (selection >= 0 && selection < NUMBER_OF_PHONES)
        {
            // Byte offsets 24 and 224 are the value and dominance arrays of the entry.
            byte* phone = (byte*)list + selection * PHONE_SIZE;
            double* values = (double*)(phone + 24);
            double* domi = (double*)(phone + 224);
            for (i = 0; i < NUMBER_OF_PARAMETERS; i++)
            {
                txtParamValue[i].Enabled = true;
                txtParamValue[i].Text = String.Format(MainWin.numberFormat, "{0:0.00}", values[i]);

                txtParamDomi[i].Enabled = true;
                txtParamDomi[i].Text = ((int)domi[i]).ToString();
            }
        }
        else
        {
            for (i = 0; i < NUMBER_OF_PARAMETERS; i++)
            {
                txtParamValue[i].Text = "";
                txtParamDomi[i].Text = "";
                txtParamValue[i].Enabled = false;
                txtParamDomi[i].Enabled = false;
            }
        }
    }

    /// <summary>
    /// Highlights a used slot's name and shows its rows. A free slot (flag byte 0) changes nothing,
    /// while an empty list box or an out-of-range slot clears the rows.
    /// </summary>
    private unsafe void selectPhoneme(int selection)
    {
        if (lstPhonemes.Items.Count > 0 && selection >= 0 && selection < NUMBER_OF_PHONES)
        {
            int p = selection * PHONE_SIZE;
            if (((byte*)list)[p] != 0)
            {
                // Assigning a different index raises SelectedIndexChanged, which re-enters this
                // method through getSelectedPhoneme before the outputPhonemeParams call below
                // runs.
                int index = lstPhonemes.Items.IndexOf(new String(p + (sbyte*)list + 2));
                if (index != -1)
                    lstPhonemes.SelectedIndex = index;

                outputPhonemeParams(selection);
            }
        }
        else
            outputPhonemeParams(-1);
    }

    /// <summary>
    /// Rebuilds the list box from every used slot, so it must follow any change to names or used
    /// flags; clearing the items also resets the list box selection to none.
    /// </summary>
    private unsafe void fillPhoneList()
    {
        lstPhonemes.SuspendLayout();
        lstPhonemes.Items.Clear();

        int p;
        // p walks the byte offsets 0, 424, 848 and so on up to 255 * 424.
        for (p = 0; p < PHONE_SIZE * NUMBER_OF_PHONES; p += PHONE_SIZE)
        {
            if (((byte*)list)[p] != 0) lstPhonemes.Items.Add(new String((sbyte*)list + (long)p + 2));
        }

        lstPhonemes.ResumeLayout();
    }

    private void releaseInstance()
    {
        PhoneDialog.instance = null;
    }

    /// <summary> Displays the dialog. </summary>
    /// <param name="owner"> The parent form. </param>
    public static unsafe void display(Control owner)
    {
        // The pointers are copied before construction because initControls and setControls read
        // them; a second call only shows the existing modeless window.
        if (PhoneDialog.instance == null)
        {
            tract = VocalTractView.vocalTract;
            list = VocalTractView.phoneList;

            instance = new PhoneDialog();
            instance.Show(owner);
        }

        // This also re-shows an instance hidden through setVisibility.
        instance.Visible = true;
    }

    /// <summary> Sets the visibility of this dialog. </summary>
    /// <param name="vis"> If true, the dialog box is visible. </param>
    public static void setVisibility(bool vis)
    {
        // Does nothing while no dialog exists.
        if (instance != null) instance.Visible = vis;
    }

    private void chkAutoSave_CheckedChanged(object sender, EventArgs e)
    {
        PhoneDialog.autoSave = this.chkAutoSave.Checked;
    }

    /// <summary>
    /// Runs Module1.ComputeTransitionTable on the table and tract after confirmation, synchronously
    /// on the UI thread, then reports the elapsed time.
    /// </summary>
    private unsafe void btnConsDeg_Click(object sender, EventArgs e)
    {
        string message =
                "This function determines the realization degrees of consonantal\n" +
                "gestures for a full constriction in different vowel contextes.\n" +
                "This may take a little time (30 seconds up to 2 minutes).\n" +
                "Do you want to proceed?";

        if (MessageBox.Show(message, "Question", MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
            // TickCount counts milliseconds, and the integer division truncates, so 95,800 ms is
            // reported as 95 s.
            int t = Environment.TickCount;
            Module1.ComputeTransitionTable(list, tract);
            t = (Environment.TickCount - t) / 1000; // is now in seconds

            MessageBox.Show("The calculations took " + t.ToString() + " s.", "Finished!");
        }
    }

    /// <summary>
    /// Loads the table and tract data from the chosen XML file, then rebuilds the list and clears
    /// the rows, because the old selection no longer refers to the loaded data.
    /// </summary>
    private unsafe void btnLoad_Click(object sender, EventArgs e)
    {
        openFileDialog.FileName = fileName;
        openFileDialog.Filter = "Phonemes (*.xml)|*.xml";
        openFileDialog.Title = "Load phonemes";
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            // fileName is updated before the load call, so the title shows the new file whatever
            // the load does.
            fileName = openFileDialog.FileName;
            VocalTractView.loadSpeakerData(fileName, tract, list, true, true);
            fillPhoneList();
            selectPhoneme(-1);
            outputDialogHeader();
        }
    }

    /// <summary>
    /// With a known file it overwrites it and reports the result; with none it behaves like Save
    /// as. The button is disabled without a file, but PhonemeDialog_FormClosing calls this handler
    /// directly, so the first branch is reached on close.
    /// </summary>
    private unsafe void btnSave_Click(object sender, EventArgs e)
    {
        if (fileName == "")
        {
            saveFileDialog.FileName = fileName;
            saveFileDialog.Filter = "Phonemes (*.xml)|*.xml";
            saveFileDialog.Title = "Save phonemes";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // fileName changes only when saving succeeds, so a failed first save leaves the
                // dialog with no file.
                if (VocalTractView.saveSpeakerData(saveFileDialog.FileName, tract, list, true, true))
                    fileName = saveFileDialog.FileName;
                else
                    MessageBox.Show("The list could not be saved!", "Error!");
                outputDialogHeader();
            }
        }
        else
        {
            if (VocalTractView.saveSpeakerData(fileName, tract, list, true, true))
                MessageBox.Show("The list was saved successfully!");
            else
                MessageBox.Show("The list could not be saved!", "Error!");

            outputDialogHeader();
        }
    }

    /// <summary>
    /// Always asks for a name; on failure the previous fileName stays.
    /// </summary>
    private unsafe void btnSaveAs_Click(object sender, EventArgs e)
    {
        saveFileDialog.FileName = fileName;
        saveFileDialog.Filter = "Phonemes (*.xml)|*.xml";
        saveFileDialog.Title = "Save phonemes";
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            if (VocalTractView.saveSpeakerData(saveFileDialog.FileName, tract, list, true, true))
                fileName = saveFileDialog.FileName;
            else
                MessageBox.Show("The list could not be saved!", "Error!");
            outputDialogHeader();
        }
    }

    /// <summary>
    /// sort is static and persists across dialog instances; Sorted is set before refilling so the
    /// new items come out in alphabetical order.
    /// </summary>
    private void chkSort_CheckedChanged(object sender, EventArgs e)
    {
        sort = chkSort.Checked;
        lstPhonemes.Sorted = chkSort.Checked;
        fillPhoneList();
    }

    /// <summary>
    /// Adds the current vocal tract shape, with full dominance, as a new phone in a free slot; its
    /// name is asked for first.
    /// </summary>
    private unsafe void btnAdd_Click(object sender, EventArgs e)
    {
        // FindFreePhoneSlot returning -1 means no slot is free, which is checked before the name
        // is asked for.
        int selection = Module1.FindFreePhoneSlot(list);
        if (selection == -1)
        {
            MessageBox.Show("The phone list is full!", "Attention!");
            return;
        }

        inputLineDialog.Text = "Enter a name";
        inputLineDialog.setLabel("Please enter a name for the new phone!");
        inputLineDialog.setInput("");
        if (inputLineDialog.ShowDialog() == DialogResult.OK)
        {
            if (inputLineDialog.getInput() != "")
            {
                // Marks the slot used, writes the name, then copies double 0 of each tract record
                // into the values and sets each dominance to 100. The dominance index is the value
                // index plus 25: for slot 2, parameter 0 goes to double 109 and its dominance to
                // double 134. An empty name leaves the slot free.
                int p = selection * PHONE_SIZE;
                ((byte*)list)[p] = 1;
                Module1.StringToNativeANSI(inputLineDialog.getInput(), (sbyte*)list + (long)p + 2, 16);
                for (int i = 0, j = p + 24; i < NUMBER_OF_PARAMETERS; i++, j += sizeof(double))
                {
                    ((double*)list)[j / sizeof(double)] = *(double*)((byte*)tract + PARAM_OFFSET + i * PARAM_SIZE);
                    ((double*)list)[j / sizeof(double) + NUMBER_OF_PARAMETERS] = 100;
                }
                fillPhoneList();
                selectPhoneme(selection);
            }
            else
                MessageBox.Show("The new name must not be empty!", "Attention!");
        }
    }

    /// <summary>
    /// Overwrites only the values of the selected slot with the tract's doubles; the name, used
    /// flag and dominances stay.
    /// </summary>
    private unsafe void btnReplace_Click(object sender, EventArgs e)
    {
        int selection = getSelectedPhoneme();
        if (selection == -1)
        {
            MessageBox.Show("You must choose the phone to be replaced with the current vocal tract shape!", "Attention!");
        }
        else
        {
            int p = selection * PHONE_SIZE;
            if (MessageBox.Show("Are you sure you want to replace the parameters of the phone '" + new String(p + (sbyte*)list + 2) + "'?",
                    "Question", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // j is the byte offset of value i, and j / 8 makes it a double index; 424 and 24
                // are multiples of 8, so the division is exact.
                for (int i = 0, j = p + 24; i < NUMBER_OF_PARAMETERS; i++, j += sizeof(double))
                {
                    ((double*)list)[j / sizeof(double)] = *(double*)((byte*)tract + PARAM_OFFSET + i * PARAM_SIZE);
                }
                outputPhonemeParams(selection);
            }
        }
    }

    /// <summary>
    /// Clearing the used flag is the whole deletion.
    /// </summary>
    private unsafe void btnDelete_Click(object sender, EventArgs e)
    {
        int selection = getSelectedPhoneme();
        if (selection == -1)
        {
            MessageBox.Show("You must select a phone in order to delete it!", "Attention!");
        }
        else
        {
            // The name and numbers stay in memory, but fillPhoneList and selectPhoneme skip the
            // slot from then on.
            int p = selection * PHONE_SIZE;
            ((byte*)list)[p] = 0;
            fillPhoneList();
            selectPhoneme(-1);
        }
    }

    /// <summary>
    /// Renaming rewrites only the name, so the slot keeps its values and dominances; an empty name
    /// is rejected and the old one kept.
    /// </summary>
    private unsafe void btnRename_Click(object sender, EventArgs e)
    {
        int selection = getSelectedPhoneme();
        if (selection != -1)
        {
            inputLineDialog.Text = "Enter a name";
            inputLineDialog.setLabel("Please enter a name for the phone!");
            int p = selection * PHONE_SIZE;
            // The current name is read from the slot to prefill the input.
            inputLineDialog.setInput(new String((sbyte*)list + (long)p + 2));
            if (inputLineDialog.ShowDialog() == DialogResult.OK)
            {
                if (inputLineDialog.getInput() != "")
                {
                    // string to native ANSI
                    Module1.StringToNativeANSI(inputLineDialog.getInput(), (sbyte*)list + (long)p + 2, 16);
                    fillPhoneList();
                    selectPhoneme(selection);
                }
                else
                    MessageBox.Show("The new name must not be empty!", "Attention!");
            }
        }
        else
            MessageBox.Show("A phone must be selected!", "Attention!");
    }

    /// <summary>
    /// Copies the selected slot's values into double 0 of each tract record; dominances are not
    /// copied. With no selection nothing happens.
    /// </summary>
    private unsafe void btnSelect_Click(object sender, EventArgs e)
    {
        int i, j;
        int selection = getSelectedPhoneme();
        if (selection != -1)
        {
            for (i = 0, j = selection * PHONE_SIZE + 24; i < NUMBER_OF_PARAMETERS; i++, j += sizeof(double))
            {
                *(double*)((byte*)tract + PARAM_OFFSET + i * PARAM_SIZE) = ((double*)list)[j / sizeof(double)];
            }
            // The tract is recomputed from the new values before the main frame's controls and all
            // views are refreshed.
            Module1.calculateTVParams(tract);
            VocalTractMainFrame.getInstance().setControls();
            MainWin.paintAll();
        }
    }

    /// <summary>
    /// Stores the dominance as soon as the text parses as an integer. Index 53 * slot + param + 28
    /// is byte 224 + 8 * param of the entry.
    /// </summary>
    private unsafe void txtParamDomi_TextChanged(object sender, System.EventArgs e)
    {
        int i;
        int param = -1;
        int n;
        int selection;

        TextBox input = (System.Windows.Forms.TextBox)sender;

        i = 0;
        // Finds the row of the box that raised the event by reference.
        foreach (TextBox txt in txtParamDomi)
        {
            if (txt == input) param = i;
            ++i;
        }

        if (param == -1) return;    // input text box that fired the event was not found.

        selection = getSelectedPhoneme();

        if (selection < 0 || selection >= NUMBER_OF_PHONES) return;    // no phoneme selected

        try
        {
            // Clamped to 0 to 100, so 150 is stored as 100 and -3 as 0. Empty or non-numeric text
            // throws inside the try and leaves the stored value unchanged.
            n = int.Parse(input.Text);
            if (n < 0) n = 0;
            else if (n > 100) n = 100;
            ((double*)list)[53 * selection + param + 28] = n;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Same parsing and clamping as txtParamDomi_TextChanged, then the box is rewritten from the
    /// stored value.
    /// </summary>
    private unsafe void txtParamDomi_LostFocus(object sender, System.EventArgs e)
    {
        int i;
        int param = -1;
        int n;
        int selection;

        TextBox input = (System.Windows.Forms.TextBox)sender;

        i = 0;
        foreach (TextBox txt in txtParamDomi)
        {
            if (txt == input) param = i;
            ++i;
        }

        if (param == -1) return;    // input text box that fired the event was not found.

        selection = getSelectedPhoneme();

        if (selection < 0 || selection >= NUMBER_OF_PHONES) return;    // no phoneme selected

        try
        {
            n = int.Parse(input.Text);
            if (n < 0) n = 0;
            else if (n > 100) n = 100;
            ((double*)list)[53 * selection + param + 28] = n;
        }
        catch (Exception)
        {
        }

        // Read back after the try whether or not parsing succeeded, so text that failed to parse
        // reverts to the last stored dominance.
        n = (int)(((double*)list)[53 * selection + param + 28]);
        input.Text = n.ToString();
    }

    /// <summary>
    /// Value boxes are stored only when focus leaves; they have no TextChanged handler.
    /// </summary>
    private unsafe void txtParamValue_LostFocus(object sender, System.EventArgs e)
    {
        int i = 0;
        int par = -1;
        int selection;
        double n;

        TextBox input = (System.Windows.Forms.TextBox)sender;
        foreach (TextBox txt in txtParamValue)
        {
            if (txt == input) par = i;
            ++i;
        }

        if (par == -1) return;    // input text box that fired the event was not found.

        selection = getSelectedPhoneme();

        if (selection < 0 || selection >= NUMBER_OF_PHONES) return;    // no phoneme selected

        try
        {
            n = double.Parse(input.Text, MainWin.numberFormat);
            // The entry is clamped to the record's minimum (double 1) and maximum (double 2), so
            // with a maximum of 3 the input 5 is stored as 3.
            double* param = (double*)((byte*)tract + PARAM_OFFSET + PARAM_SIZE * par);
            if (n < param[1]) n = param[1];
            if (n > param[2]) n = param[2];
            ((double*)list)[53 * selection + par + 3] = n;
        }
        catch (Exception)
        {
        }

        // Double 53 * slot + par + 3 is byte 24 + 8 * par of the entry. Reformatting from the
        // stored value shows clamping and reverts unparsable text.
        n = ((double*)list)[53 * selection + par + 3];
        input.Text = String.Format(MainWin.numberFormat, "{0:0.00}", n);
    }

    /// <summary>
    /// The Delete key removes the selected phone with the same checks as the Delete button.
    /// </summary>
    private void lstPhonemes_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete) btnDelete_Click(sender, e);
    }

    /// <summary>
    /// Re-resolves the slot by name and shows its rows.
    /// </summary>
    private void lstPhonemes_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        selectPhoneme(getSelectedPhoneme());
    }

    /// <summary>
    /// Shows the clicked phone and applies it to the vocal tract the same way btnSelect_Click does.
    /// </summary>
    private unsafe void lstPhonemes_DoubleClick(object sender, System.EventArgs e)
    {
        int i, j;
        int selection = getSelectedPhoneme();
        selectPhoneme(selection);

        if (selection == -1) return;

        for (i = 0, j = selection * PHONE_SIZE + 24; i < NUMBER_OF_PARAMETERS; i++, j += sizeof(double))
        {
            *(double*)((byte*)tract + PARAM_OFFSET + i * PARAM_SIZE) = ((double*)list)[j / sizeof(double)];
        }

        Module1.calculateTVParams(tract);
        VocalTractMainFrame.getInstance().setControls();
        MainWin.paintAll();
    }

    /// <summary>
    /// With autoSave on, closing saves through btnSave_Click, which opens a save dialog when no
    /// file is known. Closing goes ahead even if the save fails.
    /// </summary>
    private void PhonemeDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (PhoneDialog.autoSave) this.btnSave_Click(sender, e);
    }

    /// <summary>
    /// Builds the fixed controls. btnSave starts disabled, and panelParams starts empty because
    /// initControls adds the parameter rows afterwards.
    /// </summary>
    private void InitializeComponent()
    {
            this.chkAutoSave = new System.Windows.Forms.CheckBox();
            this.chkSort = new System.Windows.Forms.CheckBox();
            this.btnConsDeg = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.lstPhonemes = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelParams = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // chkAutoSave
            // 
            this.chkAutoSave.AutoSize = true;
            this.chkAutoSave.Location = new System.Drawing.Point(12, 12);
            this.chkAutoSave.Name = "chkAutoSave";
            this.chkAutoSave.Size = new System.Drawing.Size(219, 17);
            this.chkAutoSave.TabIndex = 0;
            this.chkAutoSave.Text = "Save automatically when dialog is closed";
            this.chkAutoSave.UseVisualStyleBackColor = true;
            this.chkAutoSave.CheckedChanged += new System.EventHandler(this.chkAutoSave_CheckedChanged);
            // 
            // chkSort
            // 
            this.chkSort.AutoSize = true;
            this.chkSort.Location = new System.Drawing.Point(255, 41);
            this.chkSort.Name = "chkSort";
            this.chkSort.Size = new System.Drawing.Size(60, 17);
            this.chkSort.TabIndex = 1;
            this.chkSort.Text = "Sort list";
            this.chkSort.UseVisualStyleBackColor = true;
            this.chkSort.CheckedChanged += new System.EventHandler(this.chkSort_CheckedChanged);
            // 
            // btnConsDeg
            // 
            this.btnConsDeg.Location = new System.Drawing.Point(285, 8);
            this.btnConsDeg.Name = "btnConsDeg";
            this.btnConsDeg.Size = new System.Drawing.Size(75, 23);
            this.btnConsDeg.TabIndex = 2;
            this.btnConsDeg.Text = "Cons. deg.";
            this.btnConsDeg.UseVisualStyleBackColor = true;
            this.btnConsDeg.Click += new System.EventHandler(this.btnConsDeg_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(12, 35);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(75, 23);
            this.btnLoad.TabIndex = 3;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(93, 35);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(174, 35);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(75, 23);
            this.btnSaveAs.TabIndex = 5;
            this.btnSaveAs.Text = "Save as...";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new System.Drawing.Point(78, 743);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(60, 23);
            this.btnReplace.TabIndex = 7;
            this.btnReplace.Text = "Replace";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(144, 743);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(60, 23);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnRename
            // 
            this.btnRename.Location = new System.Drawing.Point(210, 743);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(60, 23);
            this.btnRename.TabIndex = 9;
            this.btnRename.Text = "Rename";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(300, 743);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(60, 23);
            this.btnSelect.TabIndex = 10;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // lstPhonemes
            // 
            this.lstPhonemes.FormattingEnabled = true;
            this.lstPhonemes.Location = new System.Drawing.Point(12, 64);
            this.lstPhonemes.Name = "lstPhonemes";
            this.lstPhonemes.Size = new System.Drawing.Size(108, 667);
            this.lstPhonemes.TabIndex = 11;
            this.lstPhonemes.DoubleClick += new System.EventHandler(this.lstPhonemes_DoubleClick);
            this.lstPhonemes.SelectedIndexChanged += new System.EventHandler(this.lstPhonemes_SelectedIndexChanged);
            this.lstPhonemes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstPhonemes_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(126, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Parameter";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(250, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Value";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(290, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Domi. (0-100)";
            // 
            // panelParams
            // 
            this.panelParams.Location = new System.Drawing.Point(126, 89);
            this.panelParams.Name = "panelParams";
            this.panelParams.Size = new System.Drawing.Size(234, 642);
            this.panelParams.TabIndex = 15;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 743);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 23);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // PhoneDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 778);
            this.Controls.Add(this.panelParams);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstPhonemes);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnConsDeg);
            this.Controls.Add(this.chkSort);
            this.Controls.Add(this.chkAutoSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PhoneDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Phone list";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PhonemeDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    /// <summary> Disposes the dialog. </summary>
    protected override void Dispose(bool disposing)
    {
        // releaseInstance clears the static instance so display builds a new dialog next time.
        if (disposing)
        {
            try
            {
                releaseInstance();
                components.Dispose();
            }
            finally
            {
                // Runs even if disposing components throws, so the base form is always released.
                base.Dispose(true);
            }
        }
        else // not disposing
        {
            base.Dispose(false);
        }
    }

    #endregion
}
