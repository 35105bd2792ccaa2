/*
 * Holds the filter settings in three public fields and mirrors them into radio buttons, a scroll
 * bar and a value label. The constructor builds the controls, then init sets the scroll range and
 * the defaults, then setControls copies the fields into the controls. Each change handler stores
 * one new value in its field and calls setControls to redraw everything. The updateControls flag
 * makes the handlers ignore the events that setControls itself raises. Callers read the fields
 * after the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Dialog that appears when the user wants to filter the audio of the track currently selected. The filter parameters will be specified in this dialog.
/// </summary>
public class FilterDialog : Form
{
    /// <summary>
    /// Public so the caller can read the chosen settings. init writes the same defaults again, so a
    /// change to a default has to be made in both places.
    /// </summary>
    public int numPoles = 4;
    public double cutoffFreq = 5000;
    public bool isLowpass = true;


    /// <summary>
    /// True only while setControls is assigning control values. The handlers then skip their work,
    /// so the programmatic changes cannot overwrite the fields or re-enter setControls.
    /// </summary>
    private bool updateControls = false;

    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.RadioButton radLowpass;
    private System.Windows.Forms.RadioButton radHighpass;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.RadioButton rad6Poles;
    private System.Windows.Forms.RadioButton rad4Poles;
    private System.Windows.Forms.RadioButton rad2Poles;
    private System.Windows.Forms.HScrollBar scrCutoffFreq;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label labCutoffFreq;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label label2;
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Constructor
    /// </summary>
    public FilterDialog()
    {
        // Must come first, because init and setControls use controls that are created here.
        InitializeComponent();

        init();
        setControls();
    }

    /// <summary>
    /// Initialize the filter dialog.
    /// </summary>
    public void init()
    {
        // The range must be set before setControls() assigns scrCutoffFreq.Value. The default
        // maximum of 100 would reject 5000 with an ArgumentOutOfRangeException. Raising the
        // minimum above the value may raise ValueChanged, so this comes before the defaults.
        scrCutoffFreq.Minimum = 10;
        scrCutoffFreq.Maximum = 8000;

        numPoles = 4;
        cutoffFreq = 5000;
        isLowpass = true;

        // Clears the flag in case init is called while setControls is running.
        updateControls = false;
    }

    /// <summary>
    /// Set the values of all controls.
    /// </summary>
    public void setControls()
    {
        updateControls = true;

        if (isLowpass)
            radLowpass.Checked = true;
        else
            radHighpass.Checked = true;

        // A value other than 2, 4 or 6 checks none of the pole buttons and leaves them as they
        // were.
        switch (numPoles)
        {
            case 2:
                rad2Poles.Checked = true;
                break;

            case 4:
                rad4Poles.Checked = true;
                break;

            case 6:
                rad6Poles.Checked = true;
                break;
        }

        // The cast drops the fraction, so 5000.7 shows as 5000. The value must lie in the 10 to
        // 8000 range set in init, or the scroll bar throws ArgumentOutOfRangeException.
        scrCutoffFreq.Value = (int)cutoffFreq;
        labCutoffFreq.Text = string.Format("{0} Hz", (int)cutoffFreq);

        // Reset only after all controls are updated, so every event raised above is ignored.
        updateControls = false;
    }

    /// <summary>
    /// Toggle between low-pass and high-pass filter
    /// </summary>
    private void radHighpass_CheckedChanged(object sender, EventArgs e)
    {
        // Clicking a radio button raises CheckedChanged on that button and on the sibling it
        // unchecks. The guard keeps these events from looping back through setControls.
        if (!updateControls)
        {
            isLowpass = false;
            setControls();
        }
    }

    /// <summary>
    /// Toggle between low-pass and high-pass filter
    /// </summary>
    private void radLowpass_CheckedChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
            isLowpass = true;
            setControls();
        }
    }

    /// <summary>
    /// Adjust the number of poles of the filter function
    /// </summary>
    private void rad2Poles_CheckedChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
            numPoles = 2;
            setControls();
        }
    }

    /// <summary>
    /// Adjust the number of poles of the filter function
    /// </summary>
    private void rad4Poles_CheckedChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
            numPoles = 4;
            setControls();
        }
    }

    /// <summary>
    /// Adjust the number of poles of the filter function
    /// </summary>
    private void rad6Poles_CheckedChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
            numPoles = 6;
            setControls();
        }
    }

    /// <summary>
    /// Adjust the cut-off frequency of the filter function
    /// </summary>
    private void scrCutoffFreq_ValueChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
            // The scroll value is an int, so cutoffFreq always holds a whole number of hertz when
            // it is set here.
            cutoffFreq = scrCutoffFreq.Value;
            setControls();
        }
    }

    /// <summary>
    /// With this, we specify the dialog result before closing the form
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        // Setting DialogResult on a modally shown form closes it. The caller reads the fields
        // after this.
        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// With this, we specify the dialog result before closing the form
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        // btnCancel also carries DialogResult.Cancel from the designer and is the form's
        // CancelButton, so pressing Escape gives the same result.
        this.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Create and arrange all controls of the dialog.
    /// </summary>
    private void InitializeComponent()
    {
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.radLowpass = new System.Windows.Forms.RadioButton();
        this.radHighpass = new System.Windows.Forms.RadioButton();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.rad6Poles = new System.Windows.Forms.RadioButton();
        this.rad4Poles = new System.Windows.Forms.RadioButton();
        this.rad2Poles = new System.Windows.Forms.RadioButton();
        this.scrCutoffFreq = new System.Windows.Forms.HScrollBar();
        this.label1 = new System.Windows.Forms.Label();
        this.labCutoffFreq = new System.Windows.Forms.Label();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.label2 = new System.Windows.Forms.Label();
        this.groupBox1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.radLowpass);
        this.groupBox1.Controls.Add(this.radHighpass);
        this.groupBox1.Location = new System.Drawing.Point(12, 12);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(141, 91);
        this.groupBox1.TabIndex = 0;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Kind of filter";
        // 
        // radLowpass
        // 
        this.radLowpass.AutoSize = true;
        this.radLowpass.Location = new System.Drawing.Point(6, 42);
        this.radLowpass.Name = "radLowpass";
        this.radLowpass.Size = new System.Drawing.Size(70, 17);
        this.radLowpass.TabIndex = 1;
        this.radLowpass.TabStop = true;
        this.radLowpass.Text = "Low-pass";
        this.radLowpass.UseVisualStyleBackColor = true;
        this.radLowpass.CheckedChanged += new System.EventHandler(this.radLowpass_CheckedChanged);
        // 
        // radHighpass
        // 
        this.radHighpass.AutoSize = true;
        this.radHighpass.Location = new System.Drawing.Point(6, 19);
        this.radHighpass.Name = "radHighpass";
        this.radHighpass.Size = new System.Drawing.Size(72, 17);
        this.radHighpass.TabIndex = 0;
        this.radHighpass.TabStop = true;
        this.radHighpass.Text = "High-pass";
        this.radHighpass.UseVisualStyleBackColor = true;
        this.radHighpass.CheckedChanged += new System.EventHandler(this.radHighpass_CheckedChanged);
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.rad6Poles);
        this.groupBox2.Controls.Add(this.rad4Poles);
        this.groupBox2.Controls.Add(this.rad2Poles);
        this.groupBox2.Location = new System.Drawing.Point(159, 12);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(141, 91);
        this.groupBox2.TabIndex = 1;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Number of poles";
        // 
        // rad6Poles
        // 
        this.rad6Poles.AutoSize = true;
        this.rad6Poles.Location = new System.Drawing.Point(6, 65);
        this.rad6Poles.Name = "rad6Poles";
        this.rad6Poles.Size = new System.Drawing.Size(59, 17);
        this.rad6Poles.TabIndex = 2;
        this.rad6Poles.TabStop = true;
        this.rad6Poles.Text = "6 poles";
        this.rad6Poles.UseVisualStyleBackColor = true;
        this.rad6Poles.CheckedChanged += new System.EventHandler(this.rad6Poles_CheckedChanged);
        // 
        // rad4Poles
        // 
        this.rad4Poles.AutoSize = true;
        this.rad4Poles.Location = new System.Drawing.Point(6, 42);
        this.rad4Poles.Name = "rad4Poles";
        this.rad4Poles.Size = new System.Drawing.Size(59, 17);
        this.rad4Poles.TabIndex = 1;
        this.rad4Poles.TabStop = true;
        this.rad4Poles.Text = "4 poles";
        this.rad4Poles.UseVisualStyleBackColor = true;
        this.rad4Poles.CheckedChanged += new System.EventHandler(this.rad4Poles_CheckedChanged);
        // 
        // rad2Poles
        // 
        this.rad2Poles.AutoSize = true;
        this.rad2Poles.Location = new System.Drawing.Point(6, 19);
        this.rad2Poles.Name = "rad2Poles";
        this.rad2Poles.Size = new System.Drawing.Size(59, 17);
        this.rad2Poles.TabIndex = 0;
        this.rad2Poles.TabStop = true;
        this.rad2Poles.Text = "2 poles";
        this.rad2Poles.UseVisualStyleBackColor = true;
        this.rad2Poles.CheckedChanged += new System.EventHandler(this.rad2Poles_CheckedChanged);
        // 
        // scrCutoffFreq
        // 
        this.scrCutoffFreq.Location = new System.Drawing.Point(12, 134);
        this.scrCutoffFreq.Name = "scrCutoffFreq";
        this.scrCutoffFreq.Size = new System.Drawing.Size(180, 20);
        this.scrCutoffFreq.TabIndex = 2;
        this.scrCutoffFreq.ValueChanged += new System.EventHandler(this.scrCutoffFreq_ValueChanged);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(12, 115);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(88, 13);
        this.label1.TabIndex = 3;
        this.label1.Text = "Cutoff frequency:";
        // 
        // labCutoffFreq
        // 
        this.labCutoffFreq.AutoSize = true;
        this.labCutoffFreq.Location = new System.Drawing.Point(201, 138);
        this.labCutoffFreq.Name = "labCutoffFreq";
        this.labCutoffFreq.Size = new System.Drawing.Size(13, 13);
        this.labCutoffFreq.TabIndex = 4;
        this.labCutoffFreq.Text = "0";
        // 
        // btnOK
        // 
        this.btnOK.Location = new System.Drawing.Point(12, 216);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(75, 23);
        this.btnOK.TabIndex = 5;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(225, 216);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 6;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(12, 166);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(288, 47);
        this.label2.TabIndex = 7;
        this.label2.Text = "The result of the filter operation will be placed in the \"extra track\".";
        // 
        // FilterDialog
        // 
        this.AcceptButton = this.btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(312, 251);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.labCutoffFreq);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.scrCutoffFreq);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.groupBox1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FilterDialog";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Filter dialog";
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
