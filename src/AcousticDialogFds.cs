/*
 * Implements a single-instance, modeless dialog that shows and edits the acoustic option flags and
 * the radiation model of a TlModel struct, reached through a raw pointer taken from
 * VocalTractView. display() loads the struct into the check boxes and radio buttons while
 * updateControls is set, so the change handlers do not write back during loading. After that, each
 * user change writes one struct field and repaints through MainWin.paintAll. Disposing the form
 * clears the static instance, so the next display() builds a new dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;


public class AcousticDialogFds : Form
{
    /// <summary>
    /// The one open dialog, or null when none exists; set by display() and cleared by
    /// releaseInstance() during disposal.
    /// </summary>
    private static AcousticDialogFds instance= null;
    /// <summary>
    /// Set only in display(); every handler dereferences it without a null check, so it must point
    /// to a live struct while the dialog can raise events.
    /// </summary>
    private static unsafe TlModel* tlModel= null;
    /// <summary>
    /// True only while display() copies model values into the controls; handlers test it so that
    /// loading does not write back to the model or trigger repaints.
    /// </summary>
    private static bool updateControls= false;

    private AcousticDialogFds()
	: base()
    {
        InitializeComponent();
    }


    /// <summary>
    /// Called from Dispose(true) so that display() creates a fresh form instead of reusing a
    /// disposed one.
    /// </summary>
    private void releaseInstance()
    {
        instance= null;
    }


    public static unsafe void display(Control owner)
    {
        // The pointer is re-read on every call, so the dialog follows whichever model
        // VocalTractView currently holds.
        tlModel= VocalTractView.tlModel;
        updateControls= true;
        // Only the first call creates and shows the form; later calls reuse it and just refresh
        // the controls.
        if (instance == null)
        {
            instance= new AcousticDialogFds();
            instance.Show(owner);
        }

        instance.chkBoundaryLayer.Checked= tlModel->boundaryLayer;
        instance.chkHeatConduction.Checked= tlModel->heatConduction;
        instance.chkAbsorbingWalls.Checked= tlModel->softWalls;
        instance.chkFlowResistance.Checked= tlModel->hagenResistance;
        instance.chkNoseSinuses.Checked= tlModel->hasNasalSinuses;
        instance.chkPiriformFossa.Checked= tlModel->hasPiriformFossa;
        instance.chkSmallSignalResistances.Checked= tlModel->hasTransnasalPlexus;
        instance.chkLumpedElements.Checked= tlModel->hasLumpedElements;

        // Values outside 0 to 3 leave the radio buttons as they were. For example, 2 checks
        // radPistonInWall, and the group box unchecks the other three.
        switch (tlModel->radiationModel)
        {
            case 0: { instance.radRadiationZero.Checked= true; break; }
            case 1: { instance.radPistonInSphere.Checked= true; break; }
            case 2: { instance.radPistonInWall.Checked= true; break; }
            case 3: { instance.radRLCircuit.Checked= true; break; }
        }

        // Cleared before the form is shown, so user edits from here on reach the model.
        updateControls= false;
        instance.Visible= true;
    }


    /// <summary>
    /// Does nothing when no dialog exists, so it is harmless before the first display().
    /// </summary>
    public static void setVisibility(bool vis)
    {
        if (instance != null)
            instance.Visible= vis;
    }


    private unsafe void chkBoundaryLayer_CheckedChanged(object sender, EventArgs e)
    {
        // All the check box handlers follow this pattern: copy one Checked value into its matching
        // struct field, then repaint.
        if (!updateControls)
        {
           tlModel->boundaryLayer= instance.chkBoundaryLayer.Checked;
           MainWin.paintAll();
        }
    }


    private unsafe void chkHeatConduction_CheckedChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
           tlModel->heatConduction= instance.chkHeatConduction.Checked;
           MainWin.paintAll();
        }
    }


    private unsafe void chkAbsorbingWalls_CheckedChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
           tlModel->softWalls= instance.chkAbsorbingWalls.Checked;
           MainWin.paintAll();
        }
    }


    private unsafe void chkFlowResistance_CheckedChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
           tlModel->hagenResistance= instance.chkFlowResistance.Checked;
           MainWin.paintAll();
        }
    }


    private unsafe void chkNoseSinuses_CheckedChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
           tlModel->hasNasalSinuses= instance.chkNoseSinuses.Checked;
           MainWin.paintAll();
        }
    }


    private unsafe void chkPiriformFossa_CheckedChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
           tlModel->hasPiriformFossa= instance.chkPiriformFossa.Checked;
           MainWin.paintAll();
        }
    }


    private unsafe void chkSmallSignalResistances_CheckedChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
           tlModel->hasTransnasalPlexus= instance.chkSmallSignalResistances.Checked;
           MainWin.paintAll();
        }
    }


    private unsafe void chkLumpedElements_CheckedChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
           tlModel->hasLumpedElements= instance.chkLumpedElements.Checked;
           MainWin.paintAll();
        }
    }


    void btnConstants_Click(object sender, EventArgs e)
    {
        // The values are literals in the same order as the placeholders {0} to {5} below; none are
        // read from tlModel.
        object[] args= {
            350.0, 1.86e-05, 1.14, 
            0.025, 1.4, 
            1030.0};

        // Formatting uses MainWin.numberFormat, so the decimal separator follows that format
        // rather than the current culture.
        MessageBox.Show(
            String.Format(MainWin.numberFormat, 
                "Speed of sound = {0:0.00} m/s\n" +
                "Viscosity coefficient = {1} N-s/m^2\n" +
                "Air density = {2} kg/m^3\n" +
                "Coefficient of heat conduction = {3} W/m-K\n" +
                "Adiabatic constant = {4:0.00}\n" +
                "Specific heat = {5:0.00} J/kg-K", 
                args),
            "Constants");            
    }


    /// <summary>
    /// A shared handler for all four radiation radio buttons; the sender tells which one changed.
    /// </summary>
    private unsafe void radRadiation_CheckChanged(object sender, EventArgs e)
    {
        if (!updateControls)
        {
            RadioButton rad= (RadioButton) sender;

            // Selecting a button also raises CheckedChanged on the one being unchecked. This test
            // ignores that second event, so the model is written and repainted once per selection.
            if (rad.Checked)
            {
                // The mapping must stay the same as the switch in display(), or reopening the
                // dialog would show a different choice from the stored one.
                if (rad == instance.radRadiationZero)
                    tlModel->radiationModel= 0;
                else if (rad == instance.radPistonInSphere)
                    tlModel->radiationModel= 1;
                else if (rad == instance.radPistonInWall)
                    tlModel->radiationModel= 2;
                else if (rad == instance.radRLCircuit)
                    tlModel->radiationModel= 3;
                MainWin.paintAll();
            }
        }
    }


    // ==============================================================
    // Windows Form Designer generated code
    // ==============================================================


    #region InitializeComponent

    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.CheckBox chkBoundaryLayer;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.RadioButton radRLCircuit;
    private System.Windows.Forms.RadioButton radPistonInWall;
    private System.Windows.Forms.RadioButton radPistonInSphere;
    private System.Windows.Forms.RadioButton radRadiationZero;
    private System.Windows.Forms.CheckBox chkFlowResistance;
    private System.Windows.Forms.CheckBox chkAbsorbingWalls;
    private System.Windows.Forms.CheckBox chkHeatConduction;
    private System.Windows.Forms.CheckBox chkLumpedElements;
    private System.Windows.Forms.CheckBox chkSmallSignalResistances;
    private System.Windows.Forms.CheckBox chkPiriformFossa;
    private System.Windows.Forms.CheckBox chkNoseSinuses;
    private System.Windows.Forms.Button btnConstants;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Only the explicit-dispose path clears the static instance; the finalizer path only
        // passes false to the base.
        if (disposing)
        {
            releaseInstance();
            base.Dispose(true);
        }
        else
            base.Dispose(false);
    }


    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.radRLCircuit = new System.Windows.Forms.RadioButton();
        this.radPistonInWall = new System.Windows.Forms.RadioButton();
        this.radPistonInSphere = new System.Windows.Forms.RadioButton();
        this.radRadiationZero = new System.Windows.Forms.RadioButton();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.chkFlowResistance = new System.Windows.Forms.CheckBox();
        this.chkAbsorbingWalls = new System.Windows.Forms.CheckBox();
        this.chkHeatConduction = new System.Windows.Forms.CheckBox();
        this.chkBoundaryLayer = new System.Windows.Forms.CheckBox();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.btnConstants = new System.Windows.Forms.Button();
        this.chkLumpedElements = new System.Windows.Forms.CheckBox();
        this.chkSmallSignalResistances = new System.Windows.Forms.CheckBox();
        this.chkPiriformFossa = new System.Windows.Forms.CheckBox();
        this.chkNoseSinuses = new System.Windows.Forms.CheckBox();
        this.groupBox1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.radRLCircuit);
        this.groupBox1.Controls.Add(this.radPistonInWall);
        this.groupBox1.Controls.Add(this.radPistonInSphere);
        this.groupBox1.Controls.Add(this.radRadiationZero);
        this.groupBox1.Location = new System.Drawing.Point(12, 12);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(197, 117);
        this.groupBox1.TabIndex = 0;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Radiation impedance";
        // 
        // radRLCircuit
        // 
        this.radRLCircuit.AutoSize = true;
        this.radRLCircuit.Location = new System.Drawing.Point(6, 88);
        this.radRLCircuit.Name = "radRLCircuit";
        this.radRLCircuit.Size = new System.Drawing.Size(143, 17);
        this.radRLCircuit.TabIndex = 3;
        this.radRLCircuit.TabStop = true;
        this.radRLCircuit.Text = "Parallel circuit of R and L";
        this.radRLCircuit.UseVisualStyleBackColor = true;
        this.radRLCircuit.CheckedChanged += new System.EventHandler(this.radRadiation_CheckChanged);
        // 
        // radPistonInWall
        // 
        this.radPistonInWall.AutoSize = true;
        this.radPistonInWall.Location = new System.Drawing.Point(6, 65);
        this.radPistonInWall.Name = "radPistonInWall";
        this.radPistonInWall.Size = new System.Drawing.Size(86, 17);
        this.radPistonInWall.TabIndex = 2;
        this.radPistonInWall.TabStop = true;
        this.radPistonInWall.Text = "Piston in wall";
        this.radPistonInWall.UseVisualStyleBackColor = true;
        this.radPistonInWall.CheckedChanged += new System.EventHandler(this.radRadiation_CheckChanged);
        // 
        // radPistonInSphere
        // 
        this.radPistonInSphere.AutoSize = true;
        this.radPistonInSphere.Location = new System.Drawing.Point(6, 42);
        this.radPistonInSphere.Name = "radPistonInSphere";
        this.radPistonInSphere.Size = new System.Drawing.Size(170, 17);
        this.radPistonInSphere.TabIndex = 1;
        this.radPistonInSphere.TabStop = true;
        this.radPistonInSphere.Text = "Piston in sphere (Wakita, Fant)";
        this.radPistonInSphere.UseVisualStyleBackColor = true;
        this.radPistonInSphere.CheckedChanged += new System.EventHandler(this.radRadiation_CheckChanged);
        // 
        // radRadiationZero
        // 
        this.radRadiationZero.AutoSize = true;
        this.radRadiationZero.Location = new System.Drawing.Point(6, 19);
        this.radRadiationZero.Name = "radRadiationZero";
        this.radRadiationZero.Size = new System.Drawing.Size(129, 17);
        this.radRadiationZero.TabIndex = 0;
        this.radRadiationZero.TabStop = true;
        this.radRadiationZero.Text = "=0 (ideal soft opening)";
        this.radRadiationZero.UseVisualStyleBackColor = true;
        this.radRadiationZero.CheckedChanged += new System.EventHandler(this.radRadiation_CheckChanged);
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.chkFlowResistance);
        this.groupBox2.Controls.Add(this.chkAbsorbingWalls);
        this.groupBox2.Controls.Add(this.chkHeatConduction);
        this.groupBox2.Controls.Add(this.chkBoundaryLayer);
        this.groupBox2.Location = new System.Drawing.Point(215, 12);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(182, 117);
        this.groupBox2.TabIndex = 1;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Energy losses";
        // 
        // chkFlowResistance
        // 
        this.chkFlowResistance.AutoSize = true;
        this.chkFlowResistance.Location = new System.Drawing.Point(6, 89);
        this.chkFlowResistance.Name = "chkFlowResistance";
        this.chkFlowResistance.Size = new System.Drawing.Size(156, 17);
        this.chkFlowResistance.TabIndex = 3;
        this.chkFlowResistance.Text = "Hagen-Poiseuille resistance";
        this.chkFlowResistance.UseVisualStyleBackColor = true;
        this.chkFlowResistance.CheckedChanged += new System.EventHandler(this.chkFlowResistance_CheckedChanged);
        // 
        // chkAbsorbingWalls
        // 
        this.chkAbsorbingWalls.AutoSize = true;
        this.chkAbsorbingWalls.Location = new System.Drawing.Point(6, 65);
        this.chkAbsorbingWalls.Name = "chkAbsorbingWalls";
        this.chkAbsorbingWalls.Size = new System.Drawing.Size(121, 17);
        this.chkAbsorbingWalls.TabIndex = 2;
        this.chkAbsorbingWalls.Text = "Absorbing/soft walls";
        this.chkAbsorbingWalls.UseVisualStyleBackColor = true;
        this.chkAbsorbingWalls.CheckedChanged += new System.EventHandler(this.chkAbsorbingWalls_CheckedChanged);
        // 
        // chkHeatConduction
        // 
        this.chkHeatConduction.AutoSize = true;
        this.chkHeatConduction.Location = new System.Drawing.Point(6, 42);
        this.chkHeatConduction.Name = "chkHeatConduction";
        this.chkHeatConduction.Size = new System.Drawing.Size(137, 17);
        this.chkHeatConduction.TabIndex = 1;
        this.chkHeatConduction.Text = "Heat conduction losses";
        this.chkHeatConduction.UseVisualStyleBackColor = true;
        this.chkHeatConduction.CheckedChanged += new System.EventHandler(this.chkHeatConduction_CheckedChanged);
        // 
        // chkBoundaryLayer
        // 
        this.chkBoundaryLayer.AutoSize = true;
        this.chkBoundaryLayer.Location = new System.Drawing.Point(6, 19);
        this.chkBoundaryLayer.Name = "chkBoundaryLayer";
        this.chkBoundaryLayer.Size = new System.Drawing.Size(152, 17);
        this.chkBoundaryLayer.TabIndex = 0;
        this.chkBoundaryLayer.Text = "Boundary layer resistances";
        this.chkBoundaryLayer.UseVisualStyleBackColor = true;
        this.chkBoundaryLayer.CheckedChanged += new System.EventHandler(this.chkBoundaryLayer_CheckedChanged);
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.btnConstants);
        this.groupBox3.Controls.Add(this.chkLumpedElements);
        this.groupBox3.Controls.Add(this.chkSmallSignalResistances);
        this.groupBox3.Controls.Add(this.chkPiriformFossa);
        this.groupBox3.Controls.Add(this.chkNoseSinuses);
        this.groupBox3.Location = new System.Drawing.Point(12, 135);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(385, 92);
        this.groupBox3.TabIndex = 2;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Additional options";
        // 
        // btnConstants
        // 
        this.btnConstants.Location = new System.Drawing.Point(192, 42);
        this.btnConstants.Name = "btnConstants";
        this.btnConstants.Size = new System.Drawing.Size(75, 23);
        this.btnConstants.TabIndex = 4;
        this.btnConstants.Text = "Constants";
        this.btnConstants.UseVisualStyleBackColor = true;
        this.btnConstants.Click += new System.EventHandler(this.btnConstants_Click);
        // 
        // chkLumpedElements
        // 
        this.chkLumpedElements.AutoSize = true;
        this.chkLumpedElements.Location = new System.Drawing.Point(192, 19);
        this.chkLumpedElements.Name = "chkLumpedElements";
        this.chkLumpedElements.Size = new System.Drawing.Size(172, 17);
        this.chkLumpedElements.TabIndex = 3;
        this.chkLumpedElements.Text = "Lumped elements in T-sections";
        this.chkLumpedElements.UseVisualStyleBackColor = true;
        this.chkLumpedElements.CheckedChanged += new System.EventHandler(this.chkLumpedElements_CheckedChanged);
        // 
        // chkSmallSignalResistances
        // 
        this.chkSmallSignalResistances.AutoSize = true;
        this.chkSmallSignalResistances.Location = new System.Drawing.Point(6, 65);
        this.chkSmallSignalResistances.Name = "chkSmallSignalResistances";
        this.chkSmallSignalResistances.Size = new System.Drawing.Size(162, 17);
        this.chkSmallSignalResistances.TabIndex = 2;
        this.chkSmallSignalResistances.Text = "Extra small signal resistances";
        this.chkSmallSignalResistances.UseVisualStyleBackColor = true;
        this.chkSmallSignalResistances.CheckedChanged += new System.EventHandler(this.chkSmallSignalResistances_CheckedChanged);
        // 
        // chkPiriformFossa
        // 
        this.chkPiriformFossa.AutoSize = true;
        this.chkPiriformFossa.Location = new System.Drawing.Point(6, 42);
        this.chkPiriformFossa.Name = "chkPiriformFossa";
        this.chkPiriformFossa.Size = new System.Drawing.Size(88, 17);
        this.chkPiriformFossa.TabIndex = 1;
        this.chkPiriformFossa.Text = "Piriform fossa";
        this.chkPiriformFossa.UseVisualStyleBackColor = true;
        this.chkPiriformFossa.CheckedChanged += new System.EventHandler(this.chkPiriformFossa_CheckedChanged);
        // 
        // chkNoseSinuses
        // 
        this.chkNoseSinuses.AutoSize = true;
        this.chkNoseSinuses.Location = new System.Drawing.Point(6, 19);
        this.chkNoseSinuses.Name = "chkNoseSinuses";
        this.chkNoseSinuses.Size = new System.Drawing.Size(89, 17);
        this.chkNoseSinuses.TabIndex = 0;
        this.chkNoseSinuses.Text = "Nose sinuses";
        this.chkNoseSinuses.UseVisualStyleBackColor = true;
        this.chkNoseSinuses.CheckedChanged += new System.EventHandler(this.chkNoseSinuses_CheckedChanged);
        // 
        // AcousticDialogFds
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(409, 239);
        this.Controls.Add(this.groupBox3);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.groupBox1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "AcousticDialogFds";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Acoustic options for the frequency domain simulation";
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion


    #endregion
}
