public partial class AnatomyDialog : System.Windows.Forms.Form {
    /// <summary>
    /// The single open dialog, or null when there is none. display builds a new one while it is
    /// null, and Dispose sets it back to null.
    /// </summary>
    private static AnatomyDialog instance;
    /// <summary>
    /// The tract that adaptSelectedPhone writes phone values into. display sets it before the
    /// dialog is built, so it is ready for the first load.
    /// </summary>
    private static unsafe VocalTract* tract;
    /// <summary>
    /// A native block of 256 entries spaced 424 bytes apart, owned by this class for the whole
    /// process. loadPhoneList fills it, and adaptSelectedPhone and lstPhonemes_DropDown read it.
    /// </summary>
    private static unsafe PhoneList* phoneList;
    /// <summary>
    /// True while setControls pushes values into the controls. The change handlers that this raises
    /// see the flag and return without running synthesis again.
    /// </summary>
    private static bool updateControls;
    /// <summary>
    /// Parallel arrays indexed by parameter number, created and placed by initControls.
    /// </summary>
    private System.Windows.Forms.Label[] labParamName;
    private System.Windows.Forms.Label[] labParamValue;
    private System.Windows.Forms.HScrollBar[] scrParamValue;
    private System.Windows.Forms.GroupBox groupHighLevelParams;
    private System.Windows.Forms.GroupBox groupLowLevelParams;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.HScrollBar scrAge;
    private System.Windows.Forms.RadioButton radFemale;
    private System.Windows.Forms.RadioButton radMale;
    private System.Windows.Forms.Label labAge;
    private System.Windows.Forms.Button btnReset;
    private System.Windows.Forms.ComboBox lstPhonemes;
    private System.ComponentModel.Container components;
    /// <summary>
    /// If building or filling the controls throws, the finally block disposes the half-built form
    /// before the exception leaves the constructor.
    /// </summary>
    private AnatomyDialog() {
        bool completed;

        completed = false;

        try {
            this.InitializeComponent();
            this.initControls();
            this.setControls();

            completed = true;
        }
        finally {
            if (!completed) {
                base.Dispose(true);
            }
        }
    }

    private unsafe void setControls() {
        // Setting Value and Checked below raises the change handlers; this flag makes them return
        // at once.
        AnatomyDialog.updateControls = true;

        int value;
        int p;

        // Only the shown age is clamped to the bar's range; the stored age in months is left as it
        // is.
        value = AdaptationView.age_month;
        if (value < this.scrAge.Minimum) {
            value = this.scrAge.Minimum;
        }

        if (value > this.scrAge.Maximum) {
            value = this.scrAge.Maximum;
        }

        this.scrAge.Value = value;

        int years;
        int months;

        // For example, 224 months gives 18 years (224 / 12) and 8 months (224 - 216).
        years = value / 12;
        months = value - years * 12;

        this.labAge.Text = years.ToString() + " year(s) and " + months.ToString() + " month";

        if (AdaptationView.isMale) {
            this.radMale.Checked = true;
        }
        else {
            this.radFemale.Checked = true;
        }

        // Runs on the shared array before it is read, so the bars and labels show whatever values
        // this call leaves there.
        NativeCode.RestrictAnatomyParams(AdaptationView.anatomyParams);

        p = 0;
        do {
            double param;

            // The parameters are consecutive doubles, 8 bytes each, indexed by p.
            param = *(double*)((byte*)AdaptationView.anatomyParams + p * 8);

            // Bars count in hundredths, so 1.234 becomes 123. Clamping affects only the bar, so
            // the label can still show a value outside the bar's range.
            value = (int)System.Math.Round(param * 100.0);
            if (value < this.scrParamValue[p].Minimum) {
                value = this.scrParamValue[p].Minimum;
            }

            if (value > this.scrParamValue[p].Maximum) {
                value = this.scrParamValue[p].Maximum;
            }

            this.scrParamValue[p].Value = value;

            string labelText;

            // Only the angle parameter gets a degree sign; every other parameter is shown in
            // centimetres.
            if (p == NativeCode.ANGLE_PARAM) {
                labelText = string.Format(MainWin.numberFormat, "{0:0.00}°", param);
            }
            else {
                labelText = string.Format(MainWin.numberFormat, "{0:0.00} cm", param);
            }

            this.labParamValue[p].Text = labelText;

            p = p + 1;
        }

        while (p < NativeCode.NUM_ANATOMY_PARAMS);

        AnatomyDialog.updateControls = false;
    }

    /// <summary>
    /// Loads the speaker file into the dialog's own tract and phone list. It then fills the combo
    /// box by calling the drop-down handler directly, so the box has items before display selects
    /// one. instance must already be set.
    /// </summary>
    private static unsafe bool loadPhoneList(string fileName) {
        bool loaded = VocalTractView.loadSpeakerData(fileName, AnatomyDialog.tract, AnatomyDialog.phoneList, false, true);
        AnatomyDialog.instance.lstPhonemes_DropDown(AnatomyDialog.instance.lstPhonemes, System.EventArgs.Empty);
        return loaded;
    }

    /// <summary>
    /// One row for each of the 14 low-level parameters: its name, a bar in hundredths over the
    /// parameter's range and its value.
    /// </summary>
    private void initControls() {
        this.labParamName = new System.Windows.Forms.Label[NativeCode.NUM_ANATOMY_PARAMS];
        this.labParamValue = new System.Windows.Forms.Label[NativeCode.NUM_ANATOMY_PARAMS];
        this.scrParamValue = new System.Windows.Forms.HScrollBar[NativeCode.NUM_ANATOMY_PARAMS];

        // Rows are 45 pixels apart, starting at y = 18, and each bar sits 16 pixels below its
        // labels.
        for (int p = 0; p < NativeCode.NUM_ANATOMY_PARAMS; p++) {
            int y = 18 + p * 45;

            this.labParamName[p] = new System.Windows.Forms.Label();
            this.labParamName[p].Location = new System.Drawing.Point(11, y);
            this.labParamName[p].AutoSize = true;
            this.labParamName[p].Text = NativeCode.anatomyNames[p];

            this.labParamValue[p] = new System.Windows.Forms.Label();
            this.labParamValue[p].Location = new System.Drawing.Point(180, y);
            this.labParamValue[p].AutoSize = true;
            this.labParamValue[p].Text = "0";

            this.scrParamValue[p] = new System.Windows.Forms.HScrollBar();
            this.scrParamValue[p].Location = new System.Drawing.Point(14, y + 16);
            this.scrParamValue[p].Size = new System.Drawing.Size(243, 20);
            // With LargeChange at 1 the user can reach Maximum, because a scroll bar's highest
            // reachable value is Maximum - LargeChange + 1.
            this.scrParamValue[p].LargeChange = 1;
            // The range is in hundredths and the cast truncates, so a minimum of 0.505 gives 50.
            this.scrParamValue[p].Minimum = (int)(NativeCode.anatomyMin[p] * 100.0);
            this.scrParamValue[p].Maximum = (int)(NativeCode.anatomyMax[p] * 100.0);
            this.scrParamValue[p].ValueChanged += new System.EventHandler(this.scrParam_ValueChanged);

            this.groupLowLevelParams.Controls.Add(this.labParamName[p]);
            this.groupLowLevelParams.Controls.Add(this.labParamValue[p]);
            this.groupLowLevelParams.Controls.Add(this.scrParamValue[p]);
        }
    }

    /// <summary>
    /// Sets the phone chosen in the combo box, taken from the dialog's own phone list, on the tract
    /// and recomputes the tract's sections.
    /// </summary>
    private static unsafe void adaptSelectedPhone() {
        // Leaves the tract unchanged when nothing is selected or the name is not in the list.
        string name = (string)AnatomyDialog.instance.lstPhonemes.SelectedItem;
        if (name == null) {
            return;
        }

        int index = VocalTractView.findPhone(AnatomyDialog.phoneList, name);
        if (index == -1) {
            return;
        }

        // An entry starts at index * 424 bytes and its doubles start 24 bytes into it; index 2
        // gives byte 872.
        double* values = (double*)((byte*)AnatomyDialog.phoneList + index * 424 + 24);
        for (int i = 0; i < VocalTract.NUM_PARAMS; i++) {
            *(double*)((byte*)AnatomyDialog.tract + VocalTract.PARAM_OFFSET + i * VocalTract.PARAM_SIZE) = values[i];
        }

        // Runs only after every value has been copied, so the sections are computed from the
        // complete new set.
        Module1.calculateTVParams(AnatomyDialog.tract);
    }

    /// <summary> Back to the starting speaker: an adult man saying "a:". </summary>
    public unsafe void btnReset_Click(System.Object sender, System.EventArgs e) {
        // scrAge.Maximum is the oldest age the bar allows, 224 months.
        AdaptationView.age_month = this.scrAge.Maximum;
        AdaptationView.isMale = true;
        NativeCode.AnatomyParamsTemplate(AdaptationView.anatomyParams, AdaptationView.age_month, AdaptationView.isMale);
        NativeCode.AnatomyParamsSynthesis(AdaptationView.anatomyParams, AdaptationView.vocalTract);

        // Setting SelectedItem from code does not raise SelectionChangeCommitted, so the phone is
        // applied explicitly on the next line.
        this.lstPhonemes.SelectedItem = "a:";
        adaptSelectedPhone();
        // Runs last, after synthesis and phone adaptation, so the controls show the final values.
        this.setControls();

        MainWin.paintAll();
    }

    /// <summary>
    /// Lets the next display call build a fresh dialog.
    /// </summary>
    private void releaseInstance() {
        AnatomyDialog.instance = null;
    }

    public static unsafe void display(System.Windows.Forms.Control owner) {
        // Only the first call, or the first call after the dialog is disposed, builds the dialog
        // and loads the list; later calls just show the existing dialog.
        if (AnatomyDialog.instance == null) {
            AnatomyDialog.tract = VocalTractView.vocalTract;

            AnatomyDialog.instance = new AnatomyDialog();
            AnatomyDialog.instance.Show(owner);

            // The load runs after instance is assigned because loadPhoneList uses it. "a:" is
            // selected only if loading succeeded.
            if (AnatomyDialog.loadPhoneList("JD1.xml")) {
                AnatomyDialog.instance.lstPhonemes.SelectedItem = "a:";
                adaptSelectedPhone();
            }
        }

        AnatomyDialog.instance.Visible = true;
    }

    /// <summary>
    /// Does nothing when no dialog exists. The U1 marshaling passes the flag as one byte to native
    /// callers.
    /// </summary>
    public static void setVisibility([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool vis) {
        if (AnatomyDialog.instance != null) {
            AnatomyDialog.instance.Visible = vis;
        }
    }

    public unsafe void scrParam_ValueChanged(System.Object sender, System.EventArgs args) {
        if (!AnatomyDialog.updateControls) {
            int p;

            System.Windows.Forms.HScrollBar scroll;
            uint index;

            scroll = (System.Windows.Forms.HScrollBar)sender;

            // uint.MaxValue means no match was found; every bar is compared with the sender.
            index = uint.MaxValue;
            p = 0;
            do {
                if (scroll == this.scrParamValue[p]) {
                    index = (uint)p;
                }

                p = p + 1;
            }
            while (p < NativeCode.NUM_ANATOMY_PARAMS);

            // The bar value is turned back into a parameter, so 123 becomes 1.23.
            if (index != uint.MaxValue) {
                *(double*)((byte*)AdaptationView.anatomyParams + index * 8) = scroll.Value / 100.0;

                // This handler runs synthesis, phone adaptation and setControls in that order.
                // setControls can move bars, and the flag stops that from re-entering this
                // handler.
                NativeCode.AnatomyParamsSynthesis(AdaptationView.anatomyParams, AdaptationView.vocalTract);
                adaptSelectedPhone();
                this.setControls();

                MainWin.paintAll();
            }
        }
    }

    public unsafe void scrAge_ValueChanged(System.Object sender, System.EventArgs e) {
        if (!AnatomyDialog.updateControls) {
            AdaptationView.age_month = this.scrAge.Value;

            // The template call takes the new age together with the current sex. A sex change and
            // Reset use the same sequence.
            NativeCode.AnatomyParamsTemplate(AdaptationView.anatomyParams, AdaptationView.age_month, AdaptationView.isMale);
            NativeCode.AnatomyParamsSynthesis(AdaptationView.anatomyParams, AdaptationView.vocalTract);
            adaptSelectedPhone();
            this.setControls();

            MainWin.paintAll();
        }
    }

    public unsafe void radSex_CheckedChanged(System.Object sender, System.EventArgs e) {
        if (!AnatomyDialog.updateControls) {
            System.Windows.Forms.RadioButton button = (System.Windows.Forms.RadioButton)sender;
            // CheckedChanged also fires for the button that loses its check. Only the newly
            // checked button acts, so a switch runs the update once.
            if (button.Checked) {
                if (button == this.radMale) {
                    AdaptationView.isMale = true;
                }
                else if (button == this.radFemale) {
                    AdaptationView.isMale = false;
                }

                NativeCode.AnatomyParamsTemplate(AdaptationView.anatomyParams, AdaptationView.age_month, AdaptationView.isMale);
                NativeCode.AnatomyParamsSynthesis(AdaptationView.anatomyParams, AdaptationView.vocalTract);

                adaptSelectedPhone();
                this.setControls();

                MainWin.paintAll();
            }
        }
    }

    public void btnClose_Click(System.Object sender, System.EventArgs e) {
        // Escape does the same, because btnClose is the CancelButton. Closing a modeless form
        // disposes it, and Dispose clears instance.
        this.Close();
    }

    public unsafe void lstPhonemes_DropDown(System.Object sender, System.EventArgs e) {
        // The items are rebuilt each time the list opens, so they reflect the current contents of
        // the phone list.
        if (!AnatomyDialog.updateControls) {
            System.Windows.Forms.ComboBox combo;
            string selectedName;
            PhoneList* ptr;
            uint remaining;
            PhoneList* list;

            combo = (System.Windows.Forms.ComboBox)sender;
            selectedName = (string)combo.SelectedItem;

            list = AnatomyDialog.phoneList;

            combo.Items.Clear();

            ptr = list;
            // All 256 entries are scanned. An entry counts only if its first byte is nonzero, and
            // its name is read as a zero-terminated byte string starting at offset 2.
            remaining = 256;
            do {
                if (*(byte*)ptr != 0) {
                    combo.Items.Add(new string((sbyte*)((byte*)ptr + 2)));
                }

                ptr = (PhoneList*)((byte*)ptr + 424);
                remaining = remaining - 1;
            }
            while (remaining > 0);

            // Restores the selection that Clear removed. The box is Sorted, so items appear
            // alphabetically whatever their order in the list.
            combo.SelectedItem = selectedName;
        }
    }

    /// <summary>
    /// Only user choices raise this event. It runs the same synthesis, phone, controls and repaint
    /// sequence as the other handlers.
    /// </summary>
    public unsafe void lstPhonemes_SelectionChangeCommitted(System.Object sender, System.EventArgs e) {
        NativeCode.AnatomyParamsSynthesis(AdaptationView.anatomyParams, AdaptationView.vocalTract);

        adaptSelectedPhone();
        this.setControls();

        MainWin.paintAll();
    }

    /// <summary>
    /// The age bar runs from the default minimum of 0 up to 224 months. The phone box only lets the
    /// user pick listed items.
    /// </summary>
    private void InitializeComponent() {
        this.groupHighLevelParams = new System.Windows.Forms.GroupBox();
        this.radFemale = new System.Windows.Forms.RadioButton();
        this.radMale = new System.Windows.Forms.RadioButton();
        this.labAge = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.scrAge = new System.Windows.Forms.HScrollBar();
        this.groupLowLevelParams = new System.Windows.Forms.GroupBox();
        this.btnClose = new System.Windows.Forms.Button();
        this.btnReset = new System.Windows.Forms.Button();
        this.lstPhonemes = new System.Windows.Forms.ComboBox();
        this.groupHighLevelParams.SuspendLayout();

        this.SuspendLayout();

        this.groupHighLevelParams.Controls.Add(this.radFemale);
        this.groupHighLevelParams.Controls.Add(this.radMale);
        this.groupHighLevelParams.Controls.Add(this.labAge);
        this.groupHighLevelParams.Controls.Add(this.label1);
        this.groupHighLevelParams.Controls.Add(this.scrAge);

        this.groupHighLevelParams.Location = new System.Drawing.Point(12, 12);
        this.groupHighLevelParams.Name = "groupHighLevelParams";
        this.groupHighLevelParams.Size = new System.Drawing.Size(270, 99);
        this.groupHighLevelParams.TabIndex = 0;
        this.groupHighLevelParams.TabStop = false;
        this.groupHighLevelParams.Text = "High level parameters";

        this.radFemale.AutoSize = true;
        this.radFemale.Location = new System.Drawing.Point(68, 75);
        this.radFemale.Name = "radFemale";
        this.radFemale.Size = new System.Drawing.Size(59, 17);
        this.radFemale.TabIndex = 4;
        this.radFemale.TabStop = true;
        this.radFemale.Text = "Female";
        this.radFemale.UseVisualStyleBackColor = true;
        this.radFemale.CheckedChanged += new System.EventHandler(this.radSex_CheckedChanged);

        this.radMale.AutoSize = true;
        this.radMale.Location = new System.Drawing.Point(14, 75);
        this.radMale.Name = "radMale";
        this.radMale.Size = new System.Drawing.Size(48, 17);
        this.radMale.TabIndex = 3;
        this.radMale.TabStop = true;
        this.radMale.Text = "Male";
        this.radMale.UseVisualStyleBackColor = true;
        this.radMale.CheckedChanged += new System.EventHandler(this.radSex_CheckedChanged);

        this.labAge.AutoSize = true;
        this.labAge.Location = new System.Drawing.Point(46, 22);
        this.labAge.Name = "labAge";
        this.labAge.Size = new System.Drawing.Size(13, 13);
        this.labAge.TabIndex = 2;
        this.labAge.Text = "0";

        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(11, 22);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(29, 13);
        this.label1.TabIndex = 1;
        this.label1.Text = "Age:";

        this.scrAge.LargeChange = 1;
        this.scrAge.Location = new System.Drawing.Point(14, 44);
        this.scrAge.Maximum = 224;
        this.scrAge.Name = "scrAge";
        this.scrAge.Size = new System.Drawing.Size(243, 20);
        this.scrAge.TabIndex = 0;
        this.scrAge.ValueChanged += new System.EventHandler(this.scrAge_ValueChanged);

        this.groupLowLevelParams.Location = new System.Drawing.Point(12, 117);
        this.groupLowLevelParams.Name = "groupLowLevelParams";
        this.groupLowLevelParams.Size = new System.Drawing.Size(273, 652);
        this.groupLowLevelParams.TabIndex = 1;
        this.groupLowLevelParams.TabStop = false;
        this.groupLowLevelParams.Text = "Low level parameters";

        this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnClose.Location = new System.Drawing.Point(210, 775);
        this.btnClose.Name = "btnClose";
        this.btnClose.Size = new System.Drawing.Size(75, 23);
        this.btnClose.TabIndex = 3;
        this.btnClose.Text = "Close";
        this.btnClose.UseVisualStyleBackColor = true;
        this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

        this.btnReset.Location = new System.Drawing.Point(114, 775);
        this.btnReset.Name = "btnReset";
        this.btnReset.Size = new System.Drawing.Size(75, 23);
        this.btnReset.TabIndex = 4;
        this.btnReset.Text = "Reset";
        this.btnReset.UseVisualStyleBackColor = true;
        this.btnReset.Click += new System.EventHandler(this.btnReset_Click);

        this.lstPhonemes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.lstPhonemes.FormattingEnabled = true;
        this.lstPhonemes.Location = new System.Drawing.Point(12, 775);
        this.lstPhonemes.Name = "lstPhonemes";
        this.lstPhonemes.Size = new System.Drawing.Size(96, 21);
        this.lstPhonemes.Sorted = true;
        this.lstPhonemes.TabIndex = 5;

        this.lstPhonemes.SelectionChangeCommitted += new System.EventHandler(this.lstPhonemes_SelectionChangeCommitted);
        this.lstPhonemes.DropDown += new System.EventHandler(this.lstPhonemes_DropDown);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        this.CancelButton = this.btnClose;
        this.ClientSize = new System.Drawing.Size(297, 810);

        this.Controls.Add(this.lstPhonemes);
        this.Controls.Add(this.btnReset);
        this.Controls.Add(this.btnClose);
        this.Controls.Add(this.groupLowLevelParams);
        this.Controls.Add(this.groupHighLevelParams);

        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AnatomyDialog";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Anatomy parameters";

        this.groupHighLevelParams.ResumeLayout(false);
        this.groupHighLevelParams.PerformLayout();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// releaseInstance runs inside try, so base disposal still happens if it throws.
    /// </summary>
    protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        if (disposing) {
            try {
                this.releaseInstance();
            }
            finally {
                base.Dispose(true);
            }
        }
        else {
            base.Dispose(false);
        }
    }

    /// <summary>
    /// Runs once, before any static member is used. It allocates the phone list and marks each of
    /// its 256 entries unused by zeroing the first byte, which is the byte lstPhonemes_DropDown
    /// tests. A failed allocation leaves the list null.
    /// </summary>
    static unsafe AnatomyDialog() {
        bool completed;

        AnatomyDialog.instance = null;
        AnatomyDialog.tract = null;

        AnatomyDialog.phoneList = (PhoneList*)NativeCode.Allocate(PhoneList.SIZE);

        completed = false;

        try {
            if (AnatomyDialog.phoneList != null) {
                PhoneList* ptr;
                uint remaining;
                PhoneList* list;
                PhoneList* initialized;

                list = AnatomyDialog.phoneList;

                ptr = list;
                remaining = 256;
                do {
                    *(sbyte*)ptr = 0;
                    ptr = (PhoneList*)((byte*)ptr + 424);
                    remaining = remaining - 1;
                }
                while (remaining > 0);

                initialized = list;

                completed = true;

                AnatomyDialog.phoneList = initialized;
            }
            else {
                PhoneList* empty;

                empty = null;

                completed = true;

                AnatomyDialog.phoneList = empty;
            }
        }
        finally {
            // If setup did not finish, the block is handed back to native code.
            if (!completed) {
                NativeCode.Free((void*)AnatomyDialog.phoneList);
            }
        }

        AnatomyDialog.updateControls = false;
    }
}
