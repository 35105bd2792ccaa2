using System;
using System.Drawing;
using System.Windows.Forms;


public unsafe partial class PulseDialog : Form
{
    //private static stuff 
    private static PulseDialog instance = null;
    private static Boolean updateControls = false;

    //my variables 
    private PaintArea  picPulse;


    //private Components
    private Label label1;
    private Label label2;
    private Label label3;
    private Label label4;
    private Label labOpenQuotient;
    private Label labShapeQuotient;
    private Label labSpectralTilt;
    private Label labF0;
    private HScrollBar scrOpenQuotient;
    private HScrollBar scrShapeQuotient;
    private HScrollBar scrSpectralTilt;
    private HScrollBar scrF0;    
    private System.ComponentModel.Container components = null;


    private PulseDialog()
    {
        bool success = false;
        
        try
        {
            InitializeComponent();

            this.initControls();

            success = true;
        }
        finally
        {
            if (!success)
                base.Dispose(true);
        }
    }

    
    private void initControls()
    {
        SuspendLayout();

        // picture box: display of pulse

        this.picPulse = new PaintArea();
        this.picPulse.Location = new Point(5, this.scrF0.Bottom + 5);
        this.picPulse.Size = new Size(ClientSize.Width - 10, ClientSize.Height - 10 - scrF0.Bottom);
        this.picPulse.Click += new EventHandler(picPulse_Click);
       
        Controls.Add(this.picPulse);

        ResumeLayout();
        
        this.setControls();
    }

    private void setControls()
    {
        double scrollLowerLimit = 0;
        
        PulseDialog.updateControls = true;

        LFPulseParams* v = TDS_View.pulseParams;

        if (v->OQ < 0.2) v->OQ = 0.2;
        if (v->OQ > 0.8) v->OQ = 0.8;

        if (v->SQ < 2) v->SQ = 2;
        if (v->SQ > 5) v->SQ = 5;

        if (v->TL < 0) v->TL = 0;
        if (v->TL > 0.2) v->TL = 0.2;

        if (v->F0 < 60) v->F0 = 60;
        else if (v->F0 > 520) v->F0 = 520;

        scrOpenQuotient.Minimum = 20;
        scrOpenQuotient.Maximum = 80;
        scrOpenQuotient.Value = (int)Math.Round(v->OQ * 100);
        this.labOpenQuotient.Text = String.Format(MainWin.numberFormat, "{0:0.00}", v->OQ);
        this.labOpenQuotient.Refresh();

        scrShapeQuotient.Minimum = 200;
        scrShapeQuotient.Maximum = 500;
        scrShapeQuotient.Value = (int)Math.Round(v->SQ * 100);
        this.labShapeQuotient.Text = String.Format(MainWin.numberFormat, "{0:0.00}", v->SQ);
        this.labShapeQuotient.Refresh();

        scrSpectralTilt.Minimum = (int)(scrollLowerLimit * 100);
        scrSpectralTilt.Maximum = 20;
        scrSpectralTilt.Value = (int)Math.Round(v->TL * 100);
        this.labSpectralTilt.Text = String.Format(MainWin.numberFormat, "{0:0.00}", v->TL);
        this.labSpectralTilt.Refresh();

        scrF0.Minimum = (int)(60f * 100f);
        scrF0.Maximum = 520 * 100;
        scrF0.Value = (int)Math.Round(v->F0 * 100);
        this.labF0.Text = String.Format(MainWin.numberFormat, "{0:0.00}", v->F0);
        this.labF0.Refresh();

        PulseDialog.updateControls = false;
    }

  
    // --------  private member functions -----------------

    private void releaseInstance()
    {
        PulseDialog.instance = null;
    }

    // ---------------- public functions & handelrs -----------

    public static void display(Control owner)
    {
        if (PulseDialog.instance == null)
        {
            PulseDialog.instance = new PulseDialog();
            PulseDialog.instance.Show(owner);
        }
        PulseDialog.instance.Visible = true;
        PulseDialog.instance.paintPulse();
    }

    public static void setVisibility(Boolean vis)
    {
        if (PulseDialog.instance != null)
            PulseDialog.instance.Visible = vis;
    }
    
    public void picPulse_Click(Object @object, EventArgs args)
    {
        TDS_View.showPulseDerivative = !TDS_View.showPulseDerivative;
        paintPulse();
    }

    public void scrOpenQuotient_ValueChanged(Object sender, EventArgs e)
    {
        if (PulseDialog.updateControls)
            return;

        TDS_View.pulseParams->OQ = (Double)scrOpenQuotient.Value / 100;

        this.setControls();
        paintPulse();
        SpectrumFrame.paintSpectrum();
    }

    public void scrSpectralTilt_ValueChanged(Object sender, EventArgs e)
    {
        if (PulseDialog.updateControls)
            return;

        TDS_View.pulseParams->TL = (Double)scrSpectralTilt.Value / 100;

        this.setControls();
        paintPulse();
        SpectrumFrame.paintSpectrum();
    }

    public void scrShapeQuotient_ValueChanged(Object sender, EventArgs e)
    {
        if (PulseDialog.updateControls)
            return;

        TDS_View.pulseParams->SQ = (Double)scrShapeQuotient.Value / 100;

        this.setControls();
        paintPulse();
        SpectrumFrame.paintSpectrum();
    }

    public void scrF0_ValueChanged(Object sender, EventArgs e)
    {
        if (PulseDialog.updateControls)
            return;

        TDS_View.pulseParams->F0 = (double)(scrF0.Value) / 100;

        this.setControls();
        paintPulse();
        SpectrumFrame.paintSpectrum();
    }



    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.labOpenQuotient = new System.Windows.Forms.Label();
        this.labShapeQuotient = new System.Windows.Forms.Label();
        this.labSpectralTilt = new System.Windows.Forms.Label();
        this.labF0 = new System.Windows.Forms.Label();
        this.scrOpenQuotient = new System.Windows.Forms.HScrollBar();
        this.scrShapeQuotient = new System.Windows.Forms.HScrollBar();
        this.scrSpectralTilt = new System.Windows.Forms.HScrollBar();
        this.scrF0 = new System.Windows.Forms.HScrollBar();
        this.SuspendLayout();
        //
        // label1
        //
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(12, 14);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(74, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Open quotient";
        //
        // label2
        //
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(12, 43);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(79, 13);
        this.label2.TabIndex = 1;
        this.label2.Text = "Shape quotient";
        //
        // label3
        //
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(12, 73);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(59, 13);
        this.label3.TabIndex = 2;
        this.label3.Text = "Spectral tilt";
        //
        // label4
        //
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(12, 103);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(19, 13);
        this.label4.TabIndex = 3;
        this.label4.Text = "F0";
        //
        // labOpenQuotient
        //
        this.labOpenQuotient.AutoSize = true;
        this.labOpenQuotient.Location = new System.Drawing.Point(245, 14);
        this.labOpenQuotient.Name = "labOpenQuotient";
        this.labOpenQuotient.Size = new System.Drawing.Size(13, 13);
        this.labOpenQuotient.TabIndex = 4;
        this.labOpenQuotient.Text = "0";
        //
        // labShapeQuotient
        //
        this.labShapeQuotient.AutoSize = true;
        this.labShapeQuotient.Location = new System.Drawing.Point(245, 43);
        this.labShapeQuotient.Name = "labShapeQuotient";
        this.labShapeQuotient.Size = new System.Drawing.Size(13, 13);
        this.labShapeQuotient.TabIndex = 5;
        this.labShapeQuotient.Text = "0";
        //
        // labSpectralTilt
        //
        this.labSpectralTilt.AutoSize = true;
        this.labSpectralTilt.Location = new System.Drawing.Point(245, 73);
        this.labSpectralTilt.Name = "labSpectralTilt";
        this.labSpectralTilt.Size = new System.Drawing.Size(13, 13);
        this.labSpectralTilt.TabIndex = 6;
        this.labSpectralTilt.Text = "0";
        //
        // labF0
        //
        this.labF0.AutoSize = true;
        this.labF0.Location = new System.Drawing.Point(245, 103);
        this.labF0.Name = "labF0";
        this.labF0.Size = new System.Drawing.Size(13, 13);
        this.labF0.TabIndex = 7;
        this.labF0.Text = "0";
        // 
        // scrollbars
        //
        this.scrOpenQuotient.LargeChange = 1;
        this.scrOpenQuotient.Location = new System.Drawing.Point(102, 10);
        this.scrOpenQuotient.Name = "scrOpenQuotient";
        this.scrOpenQuotient.Size = new System.Drawing.Size(140, 20);
        this.scrOpenQuotient.TabIndex = 8;
        this.scrOpenQuotient.ValueChanged += this.scrOpenQuotient_ValueChanged;

        this.scrShapeQuotient.LargeChange = 1;
        this.scrShapeQuotient.Location = new System.Drawing.Point(102, 40);
        this.scrShapeQuotient.Name = "scrShapeQuotient";
        this.scrShapeQuotient.Size = new System.Drawing.Size(140, 20);
        this.scrShapeQuotient.TabIndex = 9;
        this.scrShapeQuotient.ValueChanged += this.scrShapeQuotient_ValueChanged;

        this.scrSpectralTilt.LargeChange = 1;
        this.scrSpectralTilt.Location = new System.Drawing.Point(102, 70);
        this.scrSpectralTilt.Name = "scrSpectralTilt";
        this.scrSpectralTilt.Size = new System.Drawing.Size(140, 20);
        this.scrSpectralTilt.TabIndex = 10;
        this.scrSpectralTilt.ValueChanged += this.scrSpectralTilt_ValueChanged;

        this.scrF0.LargeChange = 1;
        this.scrF0.Location = new System.Drawing.Point(102, 100);
        this.scrF0.Name = "scrF0";
        this.scrF0.Size = new System.Drawing.Size(140, 20);
        this.scrF0.TabIndex = 11;
        this.scrF0.ValueChanged += this.scrF0_ValueChanged;


        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 364);
        this.Controls.Add(this.scrF0);
        this.Controls.Add(this.scrSpectralTilt);
        this.Controls.Add(this.scrShapeQuotient);
        this.Controls.Add(this.scrOpenQuotient);
        this.Controls.Add(this.labF0);
        this.Controls.Add(this.labSpectralTilt);
        this.Controls.Add(this.labShapeQuotient);
        this.Controls.Add(this.labOpenQuotient);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PulseDialog";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Excitation parameters";
        this.ResumeLayout(false);
        this.PerformLayout();

    }


    protected override void Dispose(bool v)
    {
        if (v)
        {

            try
            {
                releaseInstance();
            }
            finally
            {

                base.Dispose(true);
            }
        }
        else base.Dispose(false);
    }

 
}
