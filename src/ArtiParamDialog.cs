/// <summary>
/// A single-instance, non-modal dialog that lays out ten labelled horizontal scroll bars, each with
/// a value label beside it. The static display method builds the form on first use and shows it
/// owned by the given control; later calls only make that same form visible again. setVisibility
/// hides or shows it if it exists. Disposing the form clears the static reference, so the next
/// display builds a new one.
/// </summary>
public class ArtiParamDialog : System.Windows.Forms.Form
{
    // Create static instance of this Dialog
    private static ArtiParamDialog instance = null;
    /// <summary>
    /// Element i is scrParam i, giving index-based access to the ten bars; it stays null until
    /// initControls runs.
    /// </summary>
    private System.Windows.Forms.HScrollBar[] scrParams = null;
    /// <summary>
    /// Element i is labParam i, the value label on the same row as scrParams[i].
    /// </summary>
    private System.Windows.Forms.Label[] labParams = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label labParam0;
    private System.Windows.Forms.Label labParam1;
    private System.Windows.Forms.Label labParam2;
    private System.Windows.Forms.Label labParam3;
    private System.Windows.Forms.Label labParam4;
    private System.Windows.Forms.Label labParam5;
    private System.Windows.Forms.Label labParam6;
    private System.Windows.Forms.Label labParam7;
    private System.Windows.Forms.Label labParam8;
    private System.Windows.Forms.Label labParam9;
    private System.Windows.Forms.HScrollBar scrParam0;
    private System.Windows.Forms.HScrollBar scrParam1;
    private System.Windows.Forms.HScrollBar scrParam2;
    private System.Windows.Forms.HScrollBar scrParam3;
    private System.Windows.Forms.HScrollBar scrParam4;
    private System.Windows.Forms.HScrollBar scrParam5;
    private System.Windows.Forms.HScrollBar scrParam6;
    private System.Windows.Forms.HScrollBar scrParam7;
    private System.Windows.Forms.HScrollBar scrParam8;
    private System.Windows.Forms.HScrollBar scrParam9;
		
    /// <summary>
    /// Private, so display is the only way to get the form.
    /// </summary>
    private ArtiParamDialog()
    {
        try
        {
            InitializeComponent();
            initControls();
        }
        catch 
        {
            // Releases controls already created. The override is bypassed, but instance is not yet
            // assigned at this point, so there is nothing to clear.
            base.Dispose(true);
            throw;
        }
    }
		
     private void initControls()
        {
        // Must follow InitializeComponent, because the scrParam and labParam fields are null until
        // it runs.
        scrParams = new System.Windows.Forms.HScrollBar[10];
        scrParams[0] = scrParam0;
        scrParams[1] = scrParam1;
        scrParams[2] = scrParam2;
        scrParams[3] = scrParam3;
        scrParams[4] = scrParam4;
        scrParams[5] = scrParam5;
        scrParams[6] = scrParam6;
        scrParams[7] = scrParam7;
        scrParams[8] = scrParam8;
        scrParams[9] = scrParam9;
		
        labParams = new System.Windows.Forms.Label[10];
        labParams[0] = labParam0;
        labParams[1] = labParam1;
        labParams[2] = labParam2;
        labParams[3] = labParam3;
        labParams[4] = labParam4;
        labParams[5] = labParam5;
        labParams[6] = labParam6;
        labParams[7] = labParam7;
        labParams[8] = labParam8;
        labParams[9] = labParam9;
        }

    /// Make sure dialog references are removed.
    private void releaseInstance()
    {
        // Without this, display would keep handing out a disposed form after the user closes it.
        instance = null;		
    }
		
    /// Show the single instance of this Dialog, creating it if needed.
    public static void display(System.Windows.Forms.Control owner)
    {
        // First call, or first call after the form was disposed: build it and show it owned by the
        // caller.
        if (instance == null)
        {
            instance = new ArtiParamDialog();
            instance.Show(owner);
        }
        // On later calls this brings back a form that was hidden by setVisibility.
        instance.Visible = true;
    }
		
    /// Set visibility of dialog instance.
    public static void setVisibility(bool vis)
    {
        // If no form exists yet, or it has been disposed, the call does nothing.
        if (instance != null)
            instance.Visible = vis;
    }
		
    #region Windows Form Designer generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.label7 = new System.Windows.Forms.Label();
        this.label8 = new System.Windows.Forms.Label();
        this.label9 = new System.Windows.Forms.Label();
        this.label10 = new System.Windows.Forms.Label();
        this.labParam0 = new System.Windows.Forms.Label();
        this.labParam1 = new System.Windows.Forms.Label();
        this.labParam2 = new System.Windows.Forms.Label();
        this.labParam3 = new System.Windows.Forms.Label();
        this.labParam4 = new System.Windows.Forms.Label();
        this.labParam5 = new System.Windows.Forms.Label();
        this.labParam6 = new System.Windows.Forms.Label();
        this.labParam7 = new System.Windows.Forms.Label();
        this.labParam8 = new System.Windows.Forms.Label();
        this.labParam9 = new System.Windows.Forms.Label();
        this.scrParam0 = new System.Windows.Forms.HScrollBar();
        this.scrParam1 = new System.Windows.Forms.HScrollBar();
        this.scrParam2 = new System.Windows.Forms.HScrollBar();
        this.scrParam3 = new System.Windows.Forms.HScrollBar();
        this.scrParam4 = new System.Windows.Forms.HScrollBar();
        this.scrParam5 = new System.Windows.Forms.HScrollBar();
        this.scrParam6 = new System.Windows.Forms.HScrollBar();
        this.scrParam7 = new System.Windows.Forms.HScrollBar();
        this.scrParam8 = new System.Windows.Forms.HScrollBar();
        this.scrParam9 = new System.Windows.Forms.HScrollBar();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(12, 20);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(76, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Jaw angle (JA)";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(12, 50);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(136, 13);
        this.label2.TabIndex = 1;
        this.label2.Text = "Tongue center angle (TCA)";
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(12, 80);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(128, 13);
        this.label3.TabIndex = 2;
        this.label3.Text = "Tongue center dist. (TCL)";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(12, 110);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(117, 13);
        this.label4.TabIndex = 3;
        this.label4.Text = "Tongue tip angle (TTA)";
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(12, 140);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(109, 13);
        this.label5.TabIndex = 4;
        this.label5.Text = "Tongue tip dist. (TTL)";
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(12, 180);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(76, 13);
        this.label6.TabIndex = 5;
        this.label6.Text = "Lip height (LH)";
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(12, 210);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(92, 13);
        this.label7.TabIndex = 6;
        this.label7.Text = "Lip protrusion (LP)";
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Location = new System.Drawing.Point(12, 240);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(104, 13);
        this.label8.TabIndex = 7;
        this.label8.Text = "Velum position (VEL)";
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new System.Drawing.Point(12, 270);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(68, 13);
        this.label9.TabIndex = 8;
        this.label9.Text = "Hyoid X (HX)";
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.Location = new System.Drawing.Point(12, 300);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(68, 13);
        this.label10.TabIndex = 9;
        this.label10.Text = "Hyoid Y (HY)";
        // 
        // labParam0
        // 
        this.labParam0.AutoSize = true;
        this.labParam0.Location = new System.Drawing.Point(419, 20);
        this.labParam0.Name = "labParam0";
        this.labParam0.Size = new System.Drawing.Size(13, 13);
        this.labParam0.TabIndex = 10;
        this.labParam0.Text = "0";
        // 
        // labParam1
        // 
        this.labParam1.AutoSize = true;
        this.labParam1.Location = new System.Drawing.Point(419, 50);
        this.labParam1.Name = "labParam1";
        this.labParam1.Size = new System.Drawing.Size(13, 13);
        this.labParam1.TabIndex = 11;
        this.labParam1.Text = "0";
        // 
        // labParam2
        // 
        this.labParam2.AutoSize = true;
        this.labParam2.Location = new System.Drawing.Point(419, 80);
        this.labParam2.Name = "labParam2";
        this.labParam2.Size = new System.Drawing.Size(13, 13);
        this.labParam2.TabIndex = 12;
        this.labParam2.Text = "0";
        // 
        // labParam3
        // 
        this.labParam3.AutoSize = true;
        this.labParam3.Location = new System.Drawing.Point(419, 110);
        this.labParam3.Name = "labParam3";
        this.labParam3.Size = new System.Drawing.Size(13, 13);
        this.labParam3.TabIndex = 13;
        this.labParam3.Text = "0";
        // 
        // labParam4
        // 
        this.labParam4.AutoSize = true;
        this.labParam4.Location = new System.Drawing.Point(419, 140);
        this.labParam4.Name = "labParam4";
        this.labParam4.Size = new System.Drawing.Size(13, 13);
        this.labParam4.TabIndex = 14;
        this.labParam4.Text = "0";
        // 
        // labParam5
        // 
        this.labParam5.AutoSize = true;
        this.labParam5.Location = new System.Drawing.Point(419, 180);
        this.labParam5.Name = "labParam5";
        this.labParam5.Size = new System.Drawing.Size(13, 13);
        this.labParam5.TabIndex = 15;
        this.labParam5.Text = "0";
        // 
        // labParam6
        // 
        this.labParam6.AutoSize = true;
        this.labParam6.Location = new System.Drawing.Point(419, 210);
        this.labParam6.Name = "labParam6";
        this.labParam6.Size = new System.Drawing.Size(13, 13);
        this.labParam6.TabIndex = 16;
        this.labParam6.Text = "0";
        // 
        // labParam7
        // 
        this.labParam7.AutoSize = true;
        this.labParam7.Location = new System.Drawing.Point(419, 240);
        this.labParam7.Name = "labParam7";
        this.labParam7.Size = new System.Drawing.Size(13, 13);
        this.labParam7.TabIndex = 17;
        this.labParam7.Text = "0";
        // 
        // labParam8
        // 
        this.labParam8.AutoSize = true;
        this.labParam8.Location = new System.Drawing.Point(419, 270);
        this.labParam8.Name = "labParam8";
        this.labParam8.Size = new System.Drawing.Size(13, 13);
        this.labParam8.TabIndex = 18;
        this.labParam8.Text = "0";
        // 
        // labParam9
        // 
        this.labParam9.AutoSize = true;
        this.labParam9.Location = new System.Drawing.Point(419, 300);
        this.labParam9.Name = "labParam9";
        this.labParam9.Size = new System.Drawing.Size(13, 13);
        this.labParam9.TabIndex = 19;
        this.labParam9.Text = "0";
        // 
        // scrParam0
        // 
        this.scrParam0.Location = new System.Drawing.Point(161, 13);
        this.scrParam0.Name = "scrParam0";
        this.scrParam0.Size = new System.Drawing.Size(250, 20);
        this.scrParam0.TabIndex = 20;
        // 
        // scrParam1
        // 
        this.scrParam1.Location = new System.Drawing.Point(161, 43);
        this.scrParam1.Name = "scrParam1";
        this.scrParam1.Size = new System.Drawing.Size(250, 20);
        this.scrParam1.TabIndex = 21;
        // 
        // scrParam2
        // 
        this.scrParam2.Location = new System.Drawing.Point(161, 73);
        this.scrParam2.Name = "scrParam2";
        this.scrParam2.Size = new System.Drawing.Size(250, 20);
        this.scrParam2.TabIndex = 22;
        // 
        // scrParam3
        // 
        this.scrParam3.Location = new System.Drawing.Point(161, 103);
        this.scrParam3.Name = "scrParam3";
        this.scrParam3.Size = new System.Drawing.Size(250, 20);
        this.scrParam3.TabIndex = 23;
        // 
        // scrParam4
        // 
        this.scrParam4.Location = new System.Drawing.Point(161, 133);
        this.scrParam4.Name = "scrParam4";
        this.scrParam4.Size = new System.Drawing.Size(250, 20);
        this.scrParam4.TabIndex = 24;
        // 
        // scrParam5
        // 
        this.scrParam5.Location = new System.Drawing.Point(161, 173);
        this.scrParam5.Name = "scrParam5";
        this.scrParam5.Size = new System.Drawing.Size(250, 20);
        this.scrParam5.TabIndex = 25;
        // 
        // scrParam6
        // 
        this.scrParam6.Location = new System.Drawing.Point(161, 203);
        this.scrParam6.Name = "scrParam6";
        this.scrParam6.Size = new System.Drawing.Size(250, 20);
        this.scrParam6.TabIndex = 26;
        // 
        // scrParam7
        // 
        this.scrParam7.Location = new System.Drawing.Point(161, 233);
        this.scrParam7.Name = "scrParam7";
        this.scrParam7.Size = new System.Drawing.Size(250, 20);
        this.scrParam7.TabIndex = 27;
        // 
        // scrParam8
        // 
        this.scrParam8.Location = new System.Drawing.Point(161, 263);
        this.scrParam8.Name = "scrParam8";
        this.scrParam8.Size = new System.Drawing.Size(250, 20);
        this.scrParam8.TabIndex = 28;
        // 
        // scrParam9
        // 
        this.scrParam9.Location = new System.Drawing.Point(161, 293);
        this.scrParam9.Name = "scrParam9";
        this.scrParam9.Size = new System.Drawing.Size(250, 20);
        this.scrParam9.TabIndex = 29;
        // 
        // ArtiParamDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(490, 327);
        this.Controls.Add(this.scrParam9);
        this.Controls.Add(this.scrParam8);
        this.Controls.Add(this.scrParam7);
        this.Controls.Add(this.scrParam6);
        this.Controls.Add(this.scrParam5);
        this.Controls.Add(this.scrParam4);
        this.Controls.Add(this.scrParam3);
        this.Controls.Add(this.scrParam2);
        this.Controls.Add(this.scrParam1);
        this.Controls.Add(this.scrParam0);
        this.Controls.Add(this.labParam9);
        this.Controls.Add(this.labParam8);
        this.Controls.Add(this.labParam7);
        this.Controls.Add(this.labParam6);
        this.Controls.Add(this.labParam5);
        this.Controls.Add(this.labParam4);
        this.Controls.Add(this.labParam3);
        this.Controls.Add(this.labParam2);
        this.Controls.Add(this.labParam1);
        this.Controls.Add(this.labParam0);
        this.Controls.Add(this.label10);
        this.Controls.Add(this.label9);
        this.Controls.Add(this.label8);
        this.Controls.Add(this.label7);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ArtiParamDialog";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Articulatory parameters";
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    /// Clean up any resources being used.
    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            // The finally block makes sure the base class still releases the controls even if
            // clearing the reference throws.
            try
            {
                releaseInstance();
            }
            finally
            {
                base.Dispose( true );
            }
        }
        else
        {
            // Finalizer path: only unmanaged cleanup runs, and the static field is left alone.
            base.Dispose( false );
        }
    }
}
