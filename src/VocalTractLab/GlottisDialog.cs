/*
 * Shows a dialog for editing six rest-value parameters of a glottis model held in unmanaged
 * memory, and mirrors them into the glottis of TDS_View.tdsModel. Trackbar moves are mapped back
 * to parameter values in param_ValueChanged. That handler then calls setControls, which clamps the
 * values, copies them to the model glottis, recomputes its geometry and refreshes the trackbars,
 * value labels, area text and main window. The static updateControls flag keeps those programmatic
 * trackbar updates from re-entering the handler. Only one dialog exists at a time: display creates
 * it on demand, and Dispose clears the reference so the next call builds a new one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VocalTractLab
{
    public partial class GlottisDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Allocated once by the static constructor and shared by every dialog instance; it is null
        /// if init threw. Only its rest values are copied into the model glottis by setControls and
        /// the time-step button.
        /// </summary>
        public static unsafe VocalTractLab.Glottis* glottis;
        /// <summary>
        /// Index i in this array and in labParams matches parameters[i] of the glottis;
        /// initControls fills both, and setControls and param_ValueChanged rely on that order.
        /// </summary>
        private TrackBar[ ] trackParams;
        private Label[ ] labParams;
        private PaintArea picGlottis;

        /// <summary>
        /// True while setControls writes trackbar values, so param_ValueChanged ignores the
        /// ValueChanged events those writes raise instead of reading the quantized 0..1000
        /// positions back into the parameters.
        /// </summary>
        private static bool updateControls = false;

        // Singleton
        private static GlottisDialog instance = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnTimeStep;
        private System.Windows.Forms.Label labParam0;
        private System.Windows.Forms.Label labParam1;
        private System.Windows.Forms.Label labParam2;
        private System.Windows.Forms.Label labParam3;
        private System.Windows.Forms.Label labParam4;
        private System.Windows.Forms.Label labParam5;
        private System.Windows.Forms.TrackBar trackParam0;
        private System.Windows.Forms.TrackBar trackParam1;
        private System.Windows.Forms.TrackBar trackParam2;
        private System.Windows.Forms.TrackBar trackParam3;
        private System.Windows.Forms.TrackBar trackParam4;
        private System.Windows.Forms.TrackBar trackParam5;
        private System.Windows.Forms.TextBox txtGlottisData;
        private System.Windows.Forms.Panel panelGlottis;

        private System.ComponentModel.Container components = null;
        #region CodeGenerierung
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnTimeStep = new System.Windows.Forms.Button();
            this.labParam0 = new System.Windows.Forms.Label();
            this.labParam1 = new System.Windows.Forms.Label();
            this.labParam2 = new System.Windows.Forms.Label();
            this.labParam3 = new System.Windows.Forms.Label();
            this.labParam4 = new System.Windows.Forms.Label();
            this.labParam5 = new System.Windows.Forms.Label();
            this.txtGlottisData = new System.Windows.Forms.TextBox();
            this.panelGlottis = new System.Windows.Forms.Panel();
            this.trackParam0 = new System.Windows.Forms.TrackBar();
            this.trackParam1 = new System.Windows.Forms.TrackBar();
            this.trackParam2 = new System.Windows.Forms.TrackBar();
            this.trackParam3 = new System.Windows.Forms.TrackBar();
            this.trackParam4 = new System.Windows.Forms.TrackBar();
            this.trackParam5 = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trackParam0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackParam1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackParam2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackParam3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackParam4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackParam5)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 204);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "F0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 244);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Pressure";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 284);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Top displac.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 324);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Bottom displac.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 364);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Ary area";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 404);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Phase lag";
            // 
            // btnTimeStep
            // 
            this.btnTimeStep.Location = new System.Drawing.Point(130, 448);
            this.btnTimeStep.Name = "btnTimeStep";
            this.btnTimeStep.Size = new System.Drawing.Size(75, 23);
            this.btnTimeStep.TabIndex = 6;
            this.btnTimeStep.Text = "Time step";
            this.btnTimeStep.UseVisualStyleBackColor = true;
            this.btnTimeStep.Click += new System.EventHandler(this.btnTimeStep_Click);
            // 
            // labParam0
            // 
            this.labParam0.AutoSize = true;
            this.labParam0.Location = new System.Drawing.Point(257, 204);
            this.labParam0.Name = "labParam0";
            this.labParam0.Size = new System.Drawing.Size(13, 13);
            this.labParam0.TabIndex = 7;
            this.labParam0.Text = "0";
            // 
            // labParam1
            // 
            this.labParam1.AutoSize = true;
            this.labParam1.Location = new System.Drawing.Point(257, 244);
            this.labParam1.Name = "labParam1";
            this.labParam1.Size = new System.Drawing.Size(13, 13);
            this.labParam1.TabIndex = 8;
            this.labParam1.Text = "0";
            // 
            // labParam2
            // 
            this.labParam2.AutoSize = true;
            this.labParam2.Location = new System.Drawing.Point(257, 284);
            this.labParam2.Name = "labParam2";
            this.labParam2.Size = new System.Drawing.Size(13, 13);
            this.labParam2.TabIndex = 9;
            this.labParam2.Text = "0";
            // 
            // labParam3
            // 
            this.labParam3.AutoSize = true;
            this.labParam3.Location = new System.Drawing.Point(257, 324);
            this.labParam3.Name = "labParam3";
            this.labParam3.Size = new System.Drawing.Size(13, 13);
            this.labParam3.TabIndex = 10;
            this.labParam3.Text = "0";
            // 
            // labParam4
            // 
            this.labParam4.AutoSize = true;
            this.labParam4.Location = new System.Drawing.Point(257, 364);
            this.labParam4.Name = "labParam4";
            this.labParam4.Size = new System.Drawing.Size(13, 13);
            this.labParam4.TabIndex = 11;
            this.labParam4.Text = "0";
            // 
            // labParam5
            // 
            this.labParam5.AutoSize = true;
            this.labParam5.Location = new System.Drawing.Point(257, 404);
            this.labParam5.Name = "labParam5";
            this.labParam5.Size = new System.Drawing.Size(13, 13);
            this.labParam5.TabIndex = 12;
            this.labParam5.Text = "0";
            // 
            // txtGlottisData
            // 
            this.txtGlottisData.Location = new System.Drawing.Point(12, 147);
            this.txtGlottisData.Multiline = true;
            this.txtGlottisData.Name = "txtGlottisData";
            this.txtGlottisData.ReadOnly = true;
            this.txtGlottisData.Size = new System.Drawing.Size(299, 42);
            this.txtGlottisData.TabIndex = 19;
            this.txtGlottisData.WordWrap = false;
            // 
            // panelGlottis
            // 
            this.panelGlottis.Location = new System.Drawing.Point(12, 12);
            this.panelGlottis.Name = "panelGlottis";
            this.panelGlottis.Size = new System.Drawing.Size(299, 129);
            this.panelGlottis.TabIndex = 20;
            // 
            // trackParam0
            // 
            this.trackParam0.Location = new System.Drawing.Point(96, 200);
            this.trackParam0.Name = "trackParam0";
            this.trackParam0.Size = new System.Drawing.Size(150, 42);
            this.trackParam0.TabIndex = 21;
            this.trackParam0.TickFrequency = 100;
            this.trackParam0.ValueChanged += new System.EventHandler(this.param_ValueChanged);
            // 
            // trackParam1
            // 
            this.trackParam1.Location = new System.Drawing.Point(96, 240);
            this.trackParam1.Name = "trackParam1";
            this.trackParam1.Size = new System.Drawing.Size(150, 42);
            this.trackParam1.TabIndex = 22;
            this.trackParam1.TickFrequency = 100;
            this.trackParam1.ValueChanged += new System.EventHandler(this.param_ValueChanged);
            // 
            // trackParam2
            // 
            this.trackParam2.Location = new System.Drawing.Point(96, 280);
            this.trackParam2.Name = "trackParam2";
            this.trackParam2.Size = new System.Drawing.Size(150, 42);
            this.trackParam2.TabIndex = 23;
            this.trackParam2.TickFrequency = 100;
            this.trackParam2.ValueChanged += new System.EventHandler(this.param_ValueChanged);
            // 
            // trackParam3
            // 
            this.trackParam3.Location = new System.Drawing.Point(96, 320);
            this.trackParam3.Name = "trackParam3";
            this.trackParam3.Size = new System.Drawing.Size(150, 42);
            this.trackParam3.TabIndex = 24;
            this.trackParam3.TickFrequency = 100;
            this.trackParam3.ValueChanged += new System.EventHandler(this.param_ValueChanged);
            // 
            // trackParam4
            // 
            this.trackParam4.Location = new System.Drawing.Point(96, 360);
            this.trackParam4.Name = "trackParam4";
            this.trackParam4.Size = new System.Drawing.Size(150, 42);
            this.trackParam4.TabIndex = 25;
            this.trackParam4.TickFrequency = 100;
            this.trackParam4.ValueChanged += new System.EventHandler(this.param_ValueChanged);
            // 
            // trackParam5
            // 
            this.trackParam5.Location = new System.Drawing.Point(96, 400);
            this.trackParam5.Name = "trackParam5";
            this.trackParam5.Size = new System.Drawing.Size(150, 42);
            this.trackParam5.TabIndex = 26;
            this.trackParam5.TickFrequency = 100;
            this.trackParam5.ValueChanged += new System.EventHandler(this.param_ValueChanged);
            // 
            // GlottisDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 483);
            this.Controls.Add(this.trackParam5);
            this.Controls.Add(this.trackParam4);
            this.Controls.Add(this.trackParam3);
            this.Controls.Add(this.trackParam2);
            this.Controls.Add(this.trackParam1);
            this.Controls.Add(this.trackParam0);
            this.Controls.Add(this.panelGlottis);
            this.Controls.Add(this.txtGlottisData);
            this.Controls.Add(this.labParam5);
            this.Controls.Add(this.labParam4);
            this.Controls.Add(this.labParam3);
            this.Controls.Add(this.labParam2);
            this.Controls.Add(this.labParam1);
            this.Controls.Add(this.labParam0);
            this.Controls.Add(this.btnTimeStep);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GlottisDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Glottis model";
            ((System.ComponentModel.ISupportInitialize)(this.trackParam0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackParam1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackParam2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackParam3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackParam4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackParam5)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        static unsafe GlottisDialog()
        {
            instance = null;
            // The block lives outside the managed heap, so its address never moves and needs no
            // pinning. If init throws, the finally block frees it and leaves glottis null, and the
            // exception still leaves the type initializer.
            glottis = (Glottis*)Marshal.AllocHGlobal(sizeof(Glottis));

            bool success = false;
            try
            {
                glottis->init();
                success = true;
            }
            finally
            {
                if (success == false)
                {
                    Marshal.FreeHGlobal((IntPtr)glottis);
                    glottis = null;
                }
            }

            updateControls = false;
        }

        private GlottisDialog()
        {
            bool success = false;

            try
            {
                this.InitializeComponent();
                this.initControls();

                success = true;
            }
            finally
            {
                // Releases any controls already created when InitializeComponent or initControls
                // throws; Dispose(true) also clears instance.
                if (success == false) Dispose();
            }
        }

        /// <summary>
        /// Init the controls for the glottis in the GUI.
        /// </summary>
        private void initControls()
        {
            this.trackParams = new TrackBar[] { this.trackParam0, this.trackParam1, this.trackParam2, 
                            this.trackParam3, this.trackParam4, this.trackParam5 };
            this.labParams = new Label[] { this.labParam0, this.labParam1, this.labParam2, 
                            this.labParam3, this.labParam4, this.labParam5 };

            // The drawing surface is added at runtime and docked to fill panelGlottis, so it
            // always takes the panel's size.
            this.picGlottis = new PaintArea();
            this.picGlottis.Dock = DockStyle.Fill;
            this.panelGlottis.Controls.Add(this.picGlottis);
        }

        /// <summary>
        /// Limits the parameters to their ranges and updates the controls.
        /// </summary>
        private unsafe void setControls()
        {
            int i;

            Glottis* pGlottis = glottis;
            // Set before any trackbar is touched, so every ValueChanged raised in this method is
            // ignored until the flag is cleared at the end.
            updateControls = true;

            // Enforce the parameter limits.
            for (i = 0; i < 6; i++)
            {
                // Clamping happens before the copy, so this method never hands the model glottis a
                // rest value outside [minimum, maximum].
                if (pGlottis->parameters[i].restValue < pGlottis->parameters[i].minimum)
                    pGlottis->parameters[i].restValue = pGlottis->parameters[i].minimum;
                if (pGlottis->parameters[i].restValue > pGlottis->parameters[i].maximum)
                    pGlottis->parameters[i].restValue = pGlottis->parameters[i].maximum;

                TDS_View.tdsModel->theGlottis.parameters[i].restValue = pGlottis->parameters[i].restValue;
            }

            // Geometry is recomputed only after all six values are copied; the area text below
            // reads glottisArea and parallelChinkArea from this result.
            TDS_View.tdsModel->theGlottis.calcGeometry(0.0, 0.0);

            double value, minimum, maximum;
            TrackBar tBar;

            for (int x = 0; x < 6; x++)
            {
                tBar = this.trackParams[x];
                tBar.Minimum = 0;
                tBar.Maximum = 1000;
                value = pGlottis->parameters[x].restValue;
                minimum = pGlottis->parameters[x].minimum;
                maximum = pGlottis->parameters[x].maximum;
                // Maps the rest value linearly onto 0..1000: with minimum 50, maximum 550 and rest
                // value 150, the position is (150-50)*1000/500 = 200. The int cast truncates
                // toward zero.
                tBar.Value = (int)((value - minimum) * 1000.0 / (maximum - minimum));
                switch (x)
                {
                    // Indices 0 and 1 show truncated integers; 2 and 3 are scaled by 1000 for mm
                    // and 4 by 1e6 for mm^2; any other index shows the raw value with two
                    // decimals.
                    case 0:
                        this.labParams[x].Text = ((int)pGlottis->parameters[0].restValue).ToString() + " Hz";
                        break;
                    case 1:
                        this.labParams[x].Text = ((int)pGlottis->parameters[1].restValue).ToString() + " Pa";
                        break;
                    case 2:
                    case 3:
                        this.labParams[x].Text = string.Format(MainWin.numberFormat, "{0:0.00} mm", value * 1000.0);
                        break;
                    case 4:
                        this.labParams[x].Text = string.Format(MainWin.numberFormat, "{0:0.0} mm^2", pGlottis->parameters[4].restValue * 1e6);
                        break;
                    default:
                        this.labParams[x].Text = string.Format(MainWin.numberFormat, "{0:0.00}", value);
                        break;
                }
            }

            // Index 1 of the area arrays is reported as the top (t.) and index 0 as the bottom
            // (b.), both scaled by 1e6 to mm^2.
            this.txtGlottisData.Text = string.Format(MainWin.numberFormat, "Glottis t.: {0:0.00} mm^2 \t Parallel chink t.: {1:0.00} mm^2\r\n" +
                        "Glottis b.: {2:0.00} mm^2 \t Parallel chink b.: {3:0.00} mm^2",
                        TDS_View.tdsModel->theGlottis.glottisArea[1] * 1e6, TDS_View.tdsModel->theGlottis.parallelChinkArea[1] * 1e6,
                        TDS_View.tdsModel->theGlottis.glottisArea[0] * 1e6, TDS_View.tdsModel->theGlottis.parallelChinkArea[0] * 1e6);

            this.txtGlottisData.Refresh();

            MainWin.paintAll();

            updateControls = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the singleton makes the next display call build a fresh dialog rather
                // than reuse a disposed one.
                instance = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the dialog window.
        /// </summary>
        public static void display(Control owner)
        {
            // If necessary create a new dialog instance
            if (instance == null)
            {
                // Show runs only when the dialog is created; later calls just refresh the
                // controls, repaint and make the existing window visible again.
                instance = new GlottisDialog();
                instance.Show(owner);
            }

            // Init controls
            GlottisDialog.instance.setControls();
            paintGlottis();
            GlottisDialog.instance.Visible = true;
        }

        /// <summary>
        /// Sets the visibility of the dialog to true or false.
        /// </summary>
        public static void setVisibility(bool vis)
        {
            if (instance != null)
                GlottisDialog.instance.Visible = vis;
        }

        /// <summary>
        /// Checks whether the GlottisDialog window is currently opened.
        /// </summary>
        public static bool isVisible()
        {
            if (GlottisDialog.instance == null) return false;
            return GlottisDialog.instance.Visible;
        }

        private unsafe void param_ValueChanged(object sender, System.EventArgs e)
        {
            if (updateControls == true) return;

            TrackBar tBar = (TrackBar)sender;
            // Stays -1 if the sender is not one of the six trackbars, in which case nothing is
            // changed.
            int index = -1;
            for (int i = 0; i < 6; i++)
            {
                if (this.trackParams[i] == tBar)
                {
                    index = i;
                }
            }

            double newValue, delta, baseValue;

            if (index != -1)
            {
                baseValue = tBar.Value;
                // Inverse of the mapping in setControls: position 200 with minimum 50 and maximum
                // 550 gives 50 + 500*200/1000 = 150. setControls then clamps, copies and redraws.
                delta = (glottis->parameters[index].maximum - glottis->parameters[index].minimum) * baseValue / 1000.0;
                newValue = glottis->parameters[index].minimum + delta;
                glottis->parameters[index].restValue = newValue;
                this.setControls();
            }
        }

        private unsafe void btnTimeStep_Click(object sender, EventArgs e)
        {
            // The do-while runs the body 16 times: it decrements after each pass and stops when
            // steps reaches 0.
            uint steps = 16;
            Glottis* tdsGlottis = &TDS_View.tdsModel->theGlottis;

            do
            {
                // Only the parameter at index 1 is copied before each step; the other rest values
                // in the model glottis stay as setControls last set them.
                tdsGlottis->parameters[1].restValue = glottis->parameters[1].restValue;
                tdsGlottis->calcGeometry(0.0, 0.0002);
                paintGlottis();
                this.txtGlottisData.Text = string.Format(MainWin.numberFormat, "Glottis t.: {0:0.00} mm^2 \t Parallel chink t.: {1:0.00} mm^2\r\n" +
                       "Glottis b.: {2:0.00} mm^2 \t Parallel chink b.: {3:0.00} mm^2",
                       TDS_View.tdsModel->theGlottis.glottisArea[1] * 1e6, TDS_View.tdsModel->theGlottis.parallelChinkArea[1] * 1e6,
                       TDS_View.tdsModel->theGlottis.glottisArea[0] * 1e6, TDS_View.tdsModel->theGlottis.parallelChinkArea[0] * 1e6);

                // Refresh and Sleep run on the UI thread, so the loop blocks the dialog for at
                // least 16 × 50 ms = 800 ms; Refresh forces each step's text to be drawn before
                // the pause.
                this.txtGlottisData.Refresh();
                System.Threading.Thread.Sleep(50);
            } while (--steps > 0);
        }
    }
}
