/*
 * Modeless Windows Forms dialog that edits one shared TransformParams object holding the short
 * time transformation settings: transform kind, window length and shape, time step, signal track
 * and optional low-pass filtering. display stores the params in a static field and creates the
 * single dialog instance, whose constructor reads them. Each control event writes one setting into
 * the params and then calls setControls, which copies every setting back into the controls,
 * recomputes the transformed signal and curve in SignalView, and repaints the main window. The two
 * calculation buttons run a spectrogram or average spectrum over the range between the left and
 * right marks. Disposing the form clears the static instance, so the next display builds a new
 * one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

/// <summary>
/// Only one dialog exists at a time: display creates a new form only while the static instance is
/// null, and Dispose sets it back to null.
/// </summary>
public class RealSpectrumDialog : System.Windows.Forms.Form {
	/// <summary>
	/// Needs RealSpectrumDialog.@params to be set first, because setControls reads it; display
	/// assigns it before calling this constructor.
	/// </summary>
	private RealSpectrumDialog()
	// display the short time transformation / spectrogram dialog box.
	{
		// Stays false if InitializeComponent or setControls throws, so the finally block disposes
		// the partly built form.
		bool success = false;
		try 
		{
			this.controlUpdate = false; 
			this.InitializeComponent();
			this.setControls();
			success = true;
		}
		finally 
		{
			if (!success) 
			{
				base.Dispose(true);
			}
		}
		return;
	}
	
	/// <summary>
	/// Sets controlUpdate while it writes Checked and Value, because those writes raise the same
	/// events the user's clicks raise; every handler returns early during that time, which prevents
	/// recursion.
	/// </summary>
	private void setControls()
	{
		this.controlUpdate = true;
		// Type codes 0 to 7 map to the eight transform buttons; any other value leaves the current
		// check unchanged.
		switch (RealSpectrumDialog.@params.type) 
		{
			case 0:
				this.radNormalSpectrum.Checked = true;
				break;
			case 1:
				this.radSmoothedSpectrum.Checked = true;
				break;
			case 2:
				this.radLPCSpectrum.Checked = true;
				break;
			case 3:
				this.radACF.Checked = true;
				break;
			case 4:
				this.radModifiedACF.Checked = true;
				break;
			case 5:
				this.radCepstrum.Checked = true;
				break;
			case 6:
				this.radTrans1.Checked = true;
				break;
			case 7:
				this.radTrans2.Checked = true;
				break;
		}
		// The lifter scroll bar is active only for the smoothed spectrum (type 1). Minimum and
		// Maximum are set before Value because HScrollBar throws ArgumentOutOfRangeException for a
		// value outside its range.
		if (RealSpectrumDialog.@params.type == 1) 
		{
			this.scrLifterSize.Enabled = true;
			this.scrLifterSize.Minimum = 1;
			this.scrLifterSize.Maximum = 100;
			this.scrLifterSize.Value = RealSpectrumDialog.@params.lifterSize_pt;
		}
		else 
		{
			this.scrLifterSize.Enabled = false;
		}
		this.labLifterSize.Text = RealSpectrumDialog.@params.lifterSize_pt.ToString() + " pt";
		// The pole buttons are active only for the LPC spectrum (type 2).
		if (RealSpectrumDialog.@params.type == 2) 
		{
			this.btnLPCPolesMinus.Enabled = true;
			this.btnLPCPolesPlus.Enabled = true;
		}
		else 
		{
			this.btnLPCPolesMinus.Enabled = false;
			this.btnLPCPolesPlus.Enabled = false;
		}
		this.labLPCPoles.Text = RealSpectrumDialog.@params.numLPCPoles.ToString();
		this.scrWindowLength.Minimum = 1;
		this.scrWindowLength.Maximum = 1024;
		this.scrWindowLength.Value = RealSpectrumDialog.@params.windowLength_pt;
		// Converts points to milliseconds at a fixed 22050 Hz, e.g. 512 pt * 1000 / 22050 = 23.22
		// ms. The invariant number format always prints a '.' as decimal point, and "#.##" drops
		// the leading zero, so 1 pt shows as ".05 ms".
		this.labWindowLength.Text = String.Format( RealSpectrumDialog.numberFormat,
			"{0} pt = {1:#.##} ms", RealSpectrumDialog.@params.windowLength_pt, 
				(double) (RealSpectrumDialog.@params.windowLength_pt) * 1000.0 / 22050.0 );
		
		// The frame length is a power of two taken from the params, e.g. exponent 10 gives 1024 pt
		// = 46.44 ms.
		int frameLength_pt = 1 << RealSpectrumDialog.@params.getFrameLengthExponent();
		this.labFrameLength.Text = String.Format( RealSpectrumDialog.numberFormat, 
			"{0} pt = {1:#.##} ms", frameLength_pt, (double)( frameLength_pt ) * 1000.0 / 22050.0 );
		
		this.scrTimeStep.Minimum = 1;
		this.scrTimeStep.Maximum = 512;
		this.scrTimeStep.Value = RealSpectrumDialog.@params.timeStep_pt;
		this.scrTimeStep.Text = String.Format( RealSpectrumDialog.numberFormat,
			"{0} pt = {1:#.##} ms", RealSpectrumDialog.@params.timeStep_pt, 
				(double) (RealSpectrumDialog.@params.timeStep_pt) * 1000.0 / 22050.0 );

		this.labTimeStep.Text = String.Format( RealSpectrumDialog.numberFormat,
			"{0} pt = {1:#.##} ms", RealSpectrumDialog.@params.timeStep_pt,
				(double) (RealSpectrumDialog.@params.timeStep_pt) * 1000.0 / 22050.0 );
		switch (RealSpectrumDialog.@params.windowShape) 
		{
			case 0:
				this.radRectangularWindow.Checked = true;
				break;
			case 1:
				this.radHammingWindow.Checked = true;
				break;
			case 2:
				this.radGaussianWindow.Checked = true;
				break;
		}
		switch (RealSpectrumDialog.@params.track) 
		{
			case 0:
				this.radMainTrack.Checked = true;
				break;
			case 1:
				this.radEGGTrack.Checked = true;
				break;
			case 2:
				this.radExtraTrack.Checked = true;
				break;
		}
		this.chkApplyLowpass.Checked = RealSpectrumDialog.@params.applyLowpassFilter;
		this.labCutoffFrequency.Text = RealSpectrumDialog.@params.cutoffFreq.ToString() + " Hz";
		// The cutoff bar covers 50 to 10000 Hz and is active only while low-pass filtering is on.
		// The cast truncates a fractional cutoff, e.g. 440.7 becomes 440.
		if (RealSpectrumDialog.@params.applyLowpassFilter) 
		{
			this.scrCutoffFrequency.Enabled = true;
			this.scrCutoffFrequency.Minimum = 50;
			this.scrCutoffFrequency.Maximum = 10000;
			this.scrCutoffFrequency.Value = (int) RealSpectrumDialog.@params.cutoffFreq;
		}
		else 
		{
			this.scrCutoffFrequency.Enabled = false;
		}
		// Cleared before the recalculation below so that later user input reaches the handlers
		// again.
		this.controlUpdate = false;

		// Recomputes at the first mark with the current settings; since every handler ends in
		// setControls, each edit redraws the result right away.
		SignalView.calcTransformedSignal( SignalView.mark_pt[ 0 ], @params );
		SignalView.calcTransformedCurve( @params );
		SignalView.signalMainFrame.setControls();
		MainWin.paintAll();
		
		return;
	}

	/// <summary>
	/// Called from Dispose so that display creates a fresh form after this one is closed.
	/// </summary>
	private void resetInstance()
	{
		// callback function used to reset class variables when
		// this form closes.
		RealSpectrumDialog.instance = null;
		return;
	}

	/// <summary>
	/// A null p does nothing. An existing instance is reused and only made visible; its controls
	/// take the new params at the next setControls call.
	/// </summary>
	public static void display( System.Windows.Forms.Control owner, 
		TransformParams p ) 
	{
		// display the dialog and set the owner window.
		if ( p != null) 
		{
			RealSpectrumDialog.@params = p;
			if ( RealSpectrumDialog.instance == null ) 
			{
				RealSpectrumDialog.instance = new RealSpectrumDialog();
				RealSpectrumDialog.instance.Show((IWin32Window)owner);
			}
			RealSpectrumDialog.instance.Visible = true;
		}
		return;
	}

	/// <summary>
	/// Does nothing while no dialog exists.
	/// </summary>
	public static void setVisibility( bool vis ) 
	{
		if ( RealSpectrumDialog.instance != null ) 
		{
			RealSpectrumDialog.instance.Visible = vis;
		}
		return;
	}
	/// <summary>
	/// Maps the sender to a type code; a sender that matches none of the eight buttons leaves the
	/// type unchanged, but setControls still runs.
	/// </summary>
	private void transformType_CheckedChanged( object sender, System.EventArgs e )
		// CheckedChanged-event handler for radio buttons selecting the transfomation type.
	{
		if ( !this.controlUpdate ) 
		{
			RadioButton button = (RadioButton) sender;
			if ( button == this.radNormalSpectrum ) 
			{
				RealSpectrumDialog.@params.type = 0;
			}
			else 
			{
				if ( button == this.radSmoothedSpectrum )
				{
					RealSpectrumDialog.@params.type = 1;
				}
				else 
				{
					if ( button == this.radLPCSpectrum ) 
					{
						RealSpectrumDialog.@params.type = 2;
					}
					else 
					{
						if ( button == this.radACF ) 
						{
							RealSpectrumDialog.@params.type = 3;
						}
						else 
						{
							if ( button == this.radModifiedACF ) 
							{
								RealSpectrumDialog.@params.type = 4;
							}
							else 
							{
								if ( button == this.radCepstrum ) 
								{
									RealSpectrumDialog.@params.type = 5;
								}
								else 
								{
									if ( button == this.radTrans1 ) 
									{
										RealSpectrumDialog.@params.type = 6;
									}
									else 
									{
										if ( button == this.radTrans2 ) 
										{
											RealSpectrumDialog.@params.type = 7;
										}
									}
								}
							}
						}
					}
				}
			}
			this.setControls();
		}
		return;
	}

	private void windowShape_CheckedChanged( object sender, System.EventArgs e )
		// CheckedChanged-event handler for radio buttons selecting the window shape.
	{
		if ( !this.controlUpdate ) 
		{
			RadioButton button = (RadioButton) sender;
			if ( button == this.radRectangularWindow ) 
			{
				RealSpectrumDialog.@params.windowShape = 0;
			}
			else 
			{
				if ( button == this.radHammingWindow ) 
				{
					RealSpectrumDialog.@params.windowShape = 1;
				}
				else 
				{
					if ( button == this.radGaussianWindow ) 
					{
						RealSpectrumDialog.@params.windowShape = 2;
					}
				}
			}
			this.setControls();
		}
		return;
	}

	private void signalTrack_CheckedChanged( object sender, System.EventArgs e )
		// CheckedChanged-event handler for radio buttons selecting the signal track.
	{
		if ( !this.controlUpdate ) 
		{
			RadioButton button = (RadioButton) sender;
			if ( button == this.radMainTrack ) 
			{
				RealSpectrumDialog.@params.track = 0;
			}
			else 
			{
				if ( button == this.radEGGTrack ) 
				{
					RealSpectrumDialog.@params.track = 1;
				}
				else 
				{
					if ( button == this.radExtraTrack ) 
					{
						RealSpectrumDialog.@params.track = 2;
					}
				}
			}
			this.setControls();
		}
		return;
	}

	private void scrLifterSize_ValueChanged( object sender, System.EventArgs e )
		// ValueChanged-event handler for lifter size scroll bar.
	{
		if ( !this.controlUpdate ) 
		{
			RealSpectrumDialog.@params.lifterSize_pt = this.scrLifterSize.Value;
			this.setControls();
		}
		return;
	}

	/// <summary>
	/// The pole count never goes below 1; at 1 the click only refreshes.
	/// </summary>
	private void btnLPCPolesMinus_Click( object sender, System.EventArgs e )
		// Click-event handler for button to decrease number of LPC poles.
	{
		if ( !this.controlUpdate ) 
		{
			int numPoles = RealSpectrumDialog.@params.numLPCPoles;
			if ( numPoles > 1 ) 
			{
				RealSpectrumDialog.@params.numLPCPoles = numPoles - 1;
			}
			this.setControls();
		}
		return;
	}

	/// <summary>
	/// The pole count never goes above 20.
	/// </summary>
	private void btnLPCPolesPlus_Click( object sender, System.EventArgs e )
		// Click-event handler for button to increase number of LPC poles.
	{
		if ( !this.controlUpdate )
		{
			int numPoles = RealSpectrumDialog.@params.numLPCPoles;
			if ( numPoles < 20 ) 
			{
				RealSpectrumDialog.@params.numLPCPoles = numPoles + 1;
			}
			this.setControls();
		}
		return;
	}

	private void scrWindowLength_ValueChanged( object sender, System.EventArgs e )
		// ValueChanged-event handler for window length scroll bar.
	{
		if ( !this.controlUpdate ) 
		{
			RealSpectrumDialog.@params.windowLength_pt = this.scrWindowLength.Value;
			this.setControls();
		}
		return;
	}

	private void scrTimeStep_ValueChanged( object sender, System.EventArgs e )
		// ValueChanged-event handler for time step scroll bar.
	{
		if ( !this.controlUpdate ) 
		{
			RealSpectrumDialog.@params.timeStep_pt = this.scrTimeStep.Value;
			this.setControls();
		}
		return;
	}

	private void chkApplyLowpass_CheckedChanged( object sender, System.EventArgs e )
		// CheckChanged-event handler for apply lowpass filter check box.
	{
		if ( !this.controlUpdate ) 
		{
			RealSpectrumDialog.@params.applyLowpassFilter = this.chkApplyLowpass.Checked;
			this.setControls();
		}
		return;
	}

	private void scrCutoffFrequency_ValueChanged( object sender, System.EventArgs e )
		// ValueChanged-event handler for cutoff frequency scroll bar.
	{
		if ( !this.controlUpdate ) 
		{
			RealSpectrumDialog.@params.cutoffFreq = ( double ) this.scrCutoffFrequency.Value;
			this.setControls();
		}
		return;
	}

	/// <summary>
	/// Uses the range that starts at the left mark, with length right mark minus left mark. The
	/// current params are then passed to op_Assign on SignalView.sonagramTransformParams.
	/// </summary>
	private void btnCalcSonagram_Click( object sender, System.EventArgs e )
		// Click-event handler for button to calculate sonagram.
	{
		SignalView.calcSonagram( RealSpectrumDialog.@params, 
			SignalView.getLeftMark(), SignalView.getRightMark() - SignalView.getLeftMark() );
		SignalView.sonagramTransformParams.op_Assign( RealSpectrumDialog.@params );
		this.setControls();
		MainWin.paintAll();
		return;
	}

	private void btnCalcAverageSpectrum_Click( object sender, System.EventArgs e )
		// Click-event handler for button to calculate average spectrum.
	{
		SignalView.calcAverageSpectrum( RealSpectrumDialog.@params, 
			SignalView.getLeftMark(), SignalView.getRightMark() - SignalView.getLeftMark() );
		this.setControls();
		MainWin.paintAll();
		return;
	}

	/// <summary>
	/// For a form opened with Show, Close also disposes it, which runs Dispose and clears the
	/// static instance.
	/// </summary>
	private void btnCancel_Click( object sender, System.EventArgs e )
	{
		this.Close();

		return;
	}
	private void InitializeComponent()
	{
		this.groupBox1 = new GroupBox();
		this.btnLPCPolesPlus = new System.Windows.Forms.Button();
		this.btnLPCPolesMinus = new System.Windows.Forms.Button();
		this.scrLifterSize = new System.Windows.Forms.HScrollBar();
		this.labLPCPoles = new System.Windows.Forms.Label();
		this.label10 = new System.Windows.Forms.Label();
		this.labLifterSize = new System.Windows.Forms.Label();
		this.label8 = new System.Windows.Forms.Label();
		this.radTrans2 = new System.Windows.Forms.RadioButton();
		this.radTrans1 = new System.Windows.Forms.RadioButton();
		this.radCepstrum = new System.Windows.Forms.RadioButton();
		this.radModifiedACF = new System.Windows.Forms.RadioButton();
		this.radACF = new System.Windows.Forms.RadioButton();
		this.radLPCSpectrum = new System.Windows.Forms.RadioButton();
		this.radSmoothedSpectrum = new System.Windows.Forms.RadioButton();
		this.radNormalSpectrum = new System.Windows.Forms.RadioButton();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.labFrameLength = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.scrTimeStep = new System.Windows.Forms.HScrollBar();
		this.scrWindowLength = new System.Windows.Forms.HScrollBar();
		this.radGaussianWindow = new System.Windows.Forms.RadioButton();
		this.radHammingWindow = new System.Windows.Forms.RadioButton();
		this.radRectangularWindow = new System.Windows.Forms.RadioButton();
		this.labTimeStep = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.labWindowLength = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.label1 = new System.Windows.Forms.Label();
		this.groupBox3 = new System.Windows.Forms.GroupBox();
		this.radExtraTrack = new System.Windows.Forms.RadioButton();
		this.radEGGTrack = new System.Windows.Forms.RadioButton();
		this.radMainTrack = new System.Windows.Forms.RadioButton();
		this.groupBox4 = new System.Windows.Forms.GroupBox();
		this.scrCutoffFrequency = new System.Windows.Forms.HScrollBar();
		this.labCutoffFrequency = new System.Windows.Forms.Label();
		this.label6 = new System.Windows.Forms.Label();
		this.chkApplyLowpass = new System.Windows.Forms.CheckBox();
		this.btnCalcSonagram = new System.Windows.Forms.Button();
		this.btnCancel = new System.Windows.Forms.Button();
		this.btnCalcAverageSpectrum = new System.Windows.Forms.Button();
		this.groupBox1.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.groupBox3.SuspendLayout();
		this.groupBox4.SuspendLayout();
		this.SuspendLayout();
		// 
		// groupBox1
		// 
		this.groupBox1.Controls.Add( this.btnLPCPolesPlus );
		this.groupBox1.Controls.Add( this.btnLPCPolesMinus );
		this.groupBox1.Controls.Add( this.scrLifterSize );
		this.groupBox1.Controls.Add( this.labLPCPoles );
		this.groupBox1.Controls.Add( this.label10 );
		this.groupBox1.Controls.Add( this.labLifterSize );
		this.groupBox1.Controls.Add( this.label8 );
		this.groupBox1.Controls.Add( this.radTrans2 );
		this.groupBox1.Controls.Add( this.radTrans1 );
		this.groupBox1.Controls.Add( this.radCepstrum );
		this.groupBox1.Controls.Add( this.radModifiedACF );
		this.groupBox1.Controls.Add( this.radACF );
		this.groupBox1.Controls.Add( this.radLPCSpectrum );
		this.groupBox1.Controls.Add( this.radSmoothedSpectrum );
		this.groupBox1.Controls.Add( this.radNormalSpectrum );
		this.groupBox1.Location = new System.Drawing.Point(12, 12);
		this.groupBox1.Name =  "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size( 453, 230 );
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Kind of short time transformation";
		// 
		// btnLPCPolesPlus
		// 
		this.btnLPCPolesPlus.Location = new System.Drawing.Point( 421, 62 );
		this.btnLPCPolesPlus.Name =  "btnLPCPolesPlus";
		this.btnLPCPolesPlus.Size = new System.Drawing.Size( 23, 23 );
		this.btnLPCPolesPlus.TabIndex = 14;
		this.btnLPCPolesPlus.Text = "+";
		this.btnLPCPolesPlus.UseVisualStyleBackColor = true;
		this.btnLPCPolesPlus.Click += new System.EventHandler( this.btnLPCPolesPlus_Click );
		// 
		// btnLPCPolesMinus
		// 
		this.btnLPCPolesMinus.Location = new System.Drawing.Point( 364, 62 );
		this.btnLPCPolesMinus.Name =  "btnLPCPolesMinus";
		this.btnLPCPolesMinus.Size = new System.Drawing.Size( 23, 23 );
		this.btnLPCPolesMinus.TabIndex = 13;
		this.btnLPCPolesMinus.Text = "-";
		this.btnLPCPolesMinus.UseVisualStyleBackColor = true;
		this.btnLPCPolesMinus.Click += new System.EventHandler( this.btnLPCPolesMinus_Click );
		// 
		// scrLifterSize
		// 
		this.scrLifterSize.Location = new System.Drawing.Point( 341, 42 );
		this.scrLifterSize.Name =  "scrLifterSize";
		this.scrLifterSize.Size = new System.Drawing.Size( 103, 16 );
		this.scrLifterSize.TabIndex = 12;
		this.scrLifterSize.ValueChanged += new System.EventHandler( this.scrLifterSize_ValueChanged );
		// 
		// labLPCPoles
		// 
		this.labLPCPoles.AutoSize = true;
		this.labLPCPoles.Location = new System.Drawing.Point( 393, 67 );
		this.labLPCPoles.Name =  "labLPCPoles";
		this.labLPCPoles.Size = new System.Drawing.Size( 13, 13 );
		this.labLPCPoles.TabIndex = 11;
		this.labLPCPoles.Text = "0";
		// 
		// label10
		// 
		this.label10.AutoSize = true;
		this.label10.Location = new System.Drawing.Point( 244, 67 );
		this.label10.Name =  "label10";
		this.label10.Size = new System.Drawing.Size( 87, 13 );
		this.label10.TabIndex = 10;
		this.label10.Text = "Number of poles:";
		// 
		// labLifterSize
		// 
		this.labLifterSize.AutoSize = true;
		this.labLifterSize.Location = new System.Drawing.Point( 304, 44 );
		this.labLifterSize.Name =  "labLifterSize";
		this.labLifterSize.Size = new System.Drawing.Size( 25, 13 );
		this.labLifterSize.TabIndex = 9;
		this.labLifterSize.Text = "0 pt";
		// 
		// label8
		// 
		this.label8.AutoSize = true;
		this.label8.Location = new System.Drawing.Point( 244, 44 );
		this.label8.Name =  "label8";
		this.label8.Size = new System.Drawing.Size( 54, 13 );
		this.label8.TabIndex = 8;
		this.label8.Text = "Lifter size:";
		// 
		// radTrans2
		// 
		this.radTrans2.AutoSize = true;
		this.radTrans2.Location = new System.Drawing.Point( 6, 194 );
		this.radTrans2.Name =  "radTrans2";
		this.radTrans2.Size = new System.Drawing.Size( 122, 17 );
		this.radTrans2.TabIndex = 7;
		this.radTrans2.TabStop = true;
		this.radTrans2.Text = "Special transform #2";
		this.radTrans2.UseVisualStyleBackColor = true;
		this.radTrans2.CheckedChanged += new System.EventHandler( this.transformType_CheckedChanged );
		// 
		// radTrans1
		// 
		this.radTrans1.AutoSize = true;
		this.radTrans1.Location = new System.Drawing.Point( 6, 171 );
		this.radTrans1.Name =  "radTrans1";
		this.radTrans1.Size = new System.Drawing.Size( 122, 17 );
		this.radTrans1.TabIndex = 6;
		this.radTrans1.TabStop = true;
		this.radTrans1.Text = "Special transform #1";
		this.radTrans1.UseVisualStyleBackColor = true;
		this.radTrans1.CheckedChanged += new System.EventHandler( this.transformType_CheckedChanged );
		// 
		// radCepstrum
		// 
		this.radCepstrum.AutoSize = true;
		this.radCepstrum.Location = new System.Drawing.Point( 6, 134 );
		this.radCepstrum.Name =  "radCepstrum";
		this.radCepstrum.Size = new System.Drawing.Size( 69, 17 );
		this.radCepstrum.TabIndex = 5;
		this.radCepstrum.TabStop = true;
		this.radCepstrum.Text = "Cepstrum";
		this.radCepstrum.UseVisualStyleBackColor = true;
		this.radCepstrum.CheckedChanged += new System.EventHandler( this.transformType_CheckedChanged );
		// 
		// radModifiedACF
		// 
		this.radModifiedACF.AutoSize = true;
		this.radModifiedACF.Location = new System.Drawing.Point( 6, 111 );
		this.radModifiedACF.Name =  "radModifiedACF";
		this.radModifiedACF.Size = new System.Drawing.Size( 138, 17 );
		this.radModifiedACF.TabIndex = 4;
		this.radModifiedACF.TabStop = true;
		this.radModifiedACF.Text = "Modified autocorrelation";
		this.radModifiedACF.UseVisualStyleBackColor = true;
		this.radModifiedACF.CheckedChanged += new System.EventHandler( this.transformType_CheckedChanged );
		// 
		// radACF
		// 
		this.radACF.AutoSize = true;
		this.radACF.Location = new System.Drawing.Point( 6, 88 );
		this.radACF.Name =  "radACF";
		this.radACF.Size = new System.Drawing.Size( 96, 17 );
		this.radACF.TabIndex = 3;
		this.radACF.TabStop = true;
		this.radACF.Text = "Autocorrelation";
		this.radACF.UseVisualStyleBackColor = true;
		this.radACF.CheckedChanged += new System.EventHandler( this.transformType_CheckedChanged );
		// 
		// radLPCSpectrum
		// 
		this.radLPCSpectrum.AutoSize = true;
		this.radLPCSpectrum.Location = new System.Drawing.Point( 6, 65 );
		this.radLPCSpectrum.Name =  "radLPCSpectrum";
		this.radLPCSpectrum.Size = new System.Drawing.Size( 91, 17 );
		this.radLPCSpectrum.TabIndex = 2;
		this.radLPCSpectrum.TabStop = true;
		this.radLPCSpectrum.Text = "LPC spectrum";
		this.radLPCSpectrum.UseVisualStyleBackColor = true;
		this.radLPCSpectrum.CheckedChanged += new System.EventHandler( this.transformType_CheckedChanged );
		// 
		// radSmoothedSpectrum
		// 
		this.radSmoothedSpectrum.AutoSize = true;
		this.radSmoothedSpectrum.Location = new System.Drawing.Point( 6, 42 );
		this.radSmoothedSpectrum.Name =  "radSmoothedSpectrum";
		this.radSmoothedSpectrum.Size = new System.Drawing.Size( 216, 17 );
		this.radSmoothedSpectrum.TabIndex = 1;
		this.radSmoothedSpectrum.TabStop = true;
		this.radSmoothedSpectrum.Text = "Smoothed spectrum (cepstral smoothing)";
		this.radSmoothedSpectrum.UseVisualStyleBackColor = true;
		this.radSmoothedSpectrum.CheckedChanged += new System.EventHandler( this.transformType_CheckedChanged );
		// 
		// radNormalSpectrum
		// 
		this.radNormalSpectrum.AutoSize = true;
		this.radNormalSpectrum.Location = new System.Drawing.Point( 6, 19 );
		this.radNormalSpectrum.Name =  "radNormalSpectrum";
		this.radNormalSpectrum.Size = new System.Drawing.Size( 117, 17 );
		this.radNormalSpectrum.TabIndex = 0;
		this.radNormalSpectrum.TabStop = true;
		this.radNormalSpectrum.Text = "Amplitude spectrum";
		this.radNormalSpectrum.UseVisualStyleBackColor = true;
		this.radNormalSpectrum.CheckedChanged += new System.EventHandler( this.transformType_CheckedChanged );
		// 
		// groupBox2
		// 
		this.groupBox2.Controls.Add( this.labFrameLength );
		this.groupBox2.Controls.Add( this.label3 );
		this.groupBox2.Controls.Add( this.scrTimeStep );
		this.groupBox2.Controls.Add( this.scrWindowLength );
		this.groupBox2.Controls.Add( this.radGaussianWindow );
		this.groupBox2.Controls.Add( this.radHammingWindow );
		this.groupBox2.Controls.Add( this.radRectangularWindow );
		this.groupBox2.Controls.Add( this.labTimeStep );
		this.groupBox2.Controls.Add( this.label4 );
		this.groupBox2.Controls.Add( this.labWindowLength );
		this.groupBox2.Controls.Add( this.label2 );
		this.groupBox2.Controls.Add( this.label1 );
		this.groupBox2.Location = new System.Drawing.Point( 12, 248 );
		this.groupBox2.Name =  "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size( 453, 169 );
		this.groupBox2.TabIndex = 1;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Frame/window options";
		// 
		// labFrameLength
		// 
		this.labFrameLength.AutoSize = true;
		this.labFrameLength.Location = new System.Drawing.Point( 88, 42 );
		this.labFrameLength.Name =  "labFrameLength";
		this.labFrameLength.Size = new System.Drawing.Size( 13, 13 );
		this.labFrameLength.TabIndex = 11;
		this.labFrameLength.Text = "0";
		// 
		// label3
		// 
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point( 6, 42 );
		this.label3.Name =  "label3";
		this.label3.Size = new System.Drawing.Size( 71, 13 );
		this.label3.TabIndex = 10;
		this.label3.Text = "Frame length:";
		// 
		// scrTimeStep
		// 
		this.scrTimeStep.Location = new System.Drawing.Point( 9, 121 );
		this.scrTimeStep.Name =  "scrTimeStep";
		this.scrTimeStep.Size = new System.Drawing.Size( 250, 20 );
		this.scrTimeStep.TabIndex = 9;
		this.scrTimeStep.ValueChanged += new System.EventHandler( this.scrTimeStep_ValueChanged );
		// 
		// scrWindowLength
		// 
		this.scrWindowLength.Location = new System.Drawing.Point( 9, 65 );
		this.scrWindowLength.Name =  "scrWindowLength";
		this.scrWindowLength.Size = new System.Drawing.Size( 250, 20 );
		this.scrWindowLength.TabIndex = 8;
		this.scrWindowLength.ValueChanged += new System.EventHandler( this.scrWindowLength_ValueChanged );
		// 
		// radGaussianWindow
		// 
		this.radGaussianWindow.AutoSize = true;
		this.radGaussianWindow.Location = new System.Drawing.Point( 354, 88 );
		this.radGaussianWindow.Name =  "radGaussianWindow";
		this.radGaussianWindow.Size = new System.Drawing.Size( 69, 17 );
		this.radGaussianWindow.TabIndex = 7;
		this.radGaussianWindow.TabStop = true;
		this.radGaussianWindow.Text = "Gaussian";
		this.radGaussianWindow.UseVisualStyleBackColor = true;
		this.radGaussianWindow.CheckedChanged += new System.EventHandler( this.windowShape_CheckedChanged );
		// 
		// radHammingWindow
		// 
		this.radHammingWindow.AutoSize = true;
		this.radHammingWindow.Location = new System.Drawing.Point( 354, 65 );
		this.radHammingWindow.Name =  "radHammingWindow";
		this.radHammingWindow.Size = new System.Drawing.Size( 69, 17 );
		this.radHammingWindow.TabIndex = 6;
		this.radHammingWindow.TabStop = true;
		this.radHammingWindow.Text = "Hamming";
		this.radHammingWindow.UseVisualStyleBackColor = true;
		this.radHammingWindow.CheckedChanged += new System.EventHandler( this.windowShape_CheckedChanged );
		// 
		// radRectangularWindow
		// 
		this.radRectangularWindow.AutoSize = true;
		this.radRectangularWindow.Location = new System.Drawing.Point( 354, 42 );
		this.radRectangularWindow.Name =  "radRectangularWindow";
		this.radRectangularWindow.Size = new System.Drawing.Size( 83, 17 );
		this.radRectangularWindow.TabIndex = 5;
		this.radRectangularWindow.TabStop = true;
		this.radRectangularWindow.Text = "Rectangular";
		this.radRectangularWindow.UseVisualStyleBackColor = true;
		this.radRectangularWindow.CheckedChanged += new System.EventHandler( this.windowShape_CheckedChanged );
		// 
		// labTimeStep
		// 
		this.labTimeStep.AutoSize = true;
		this.labTimeStep.Location = new System.Drawing.Point( 68, 103 );
		this.labTimeStep.Name =  "labTimeStep";
		this.labTimeStep.Size = new System.Drawing.Size( 13, 13 );
		this.labTimeStep.TabIndex = 4;
		this.labTimeStep.Text = "0";
		// 
		// label4
		// 
		this.label4.AutoSize = true;
		this.label4.Location = new System.Drawing.Point( 6, 103 );
		this.label4.Name =  "label4";
		this.label4.Size = new System.Drawing.Size( 56, 13 );
		this.label4.TabIndex = 3;
		this.label4.Text = "Time step:";
		// 
		// labWindowLength
		// 
		this.labWindowLength.AutoSize = true;
		this.labWindowLength.Location = new System.Drawing.Point( 88, 21 );
		this.labWindowLength.Name =  "labWindowLength";
		this.labWindowLength.Size = new System.Drawing.Size( 13, 13 );
		this.labWindowLength.TabIndex = 2;
		this.labWindowLength.Text = "0";
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point( 351, 21 );
		this.label2.Name =  "label2";
		this.label2.Size = new System.Drawing.Size( 81, 13 );
		this.label2.TabIndex = 1;
		this.label2.Text = "Window shape:";
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point( 6, 21 );
		this.label1.Name =  "label1";
		this.label1.Size = new System.Drawing.Size( 81, 13 );
		this.label1.TabIndex = 0;
		this.label1.Text = "Window length:";
		// 
		// groupBox3
		// 
		this.groupBox3.Controls.Add( this.radExtraTrack );
		this.groupBox3.Controls.Add( this.radEGGTrack );
		this.groupBox3.Controls.Add( this.radMainTrack );
		this.groupBox3.Location = new System.Drawing.Point( 12, 423 );
		this.groupBox3.Name =  "groupBox3";
		this.groupBox3.Size = new System.Drawing.Size( 128, 95 );
		this.groupBox3.TabIndex = 2;
		this.groupBox3.TabStop = false;
		this.groupBox3.Text = "Track";
		// 
		// radExtraTrack
		// 
		this.radExtraTrack.AutoSize = true;
		this.radExtraTrack.Location = new System.Drawing.Point( 6, 65 );
		this.radExtraTrack.Name =  "radExtraTrack";
		this.radExtraTrack.Size = new System.Drawing.Size( 76, 17 );
		this.radExtraTrack.TabIndex = 2;
		this.radExtraTrack.TabStop = true;
		this.radExtraTrack.Text = "Extra track";
		this.radExtraTrack.UseVisualStyleBackColor = true;
		this.radExtraTrack.CheckedChanged += new System.EventHandler( this.signalTrack_CheckedChanged );
		// 
		// radEGGTrack
		// 
		this.radEGGTrack.AutoSize = true;
		this.radEGGTrack.Location = new System.Drawing.Point( 6, 42 );
		this.radEGGTrack.Name =  "radEGGTrack";
		this.radEGGTrack.Size = new System.Drawing.Size( 75, 17 );
		this.radEGGTrack.TabIndex = 1;
		this.radEGGTrack.TabStop = true;
		this.radEGGTrack.Text = "EGG track";
		this.radEGGTrack.UseVisualStyleBackColor = true;
		this.radEGGTrack.CheckedChanged += new System.EventHandler( this.signalTrack_CheckedChanged );
		// 
		// radMainTrack
		// 
		this.radMainTrack.AutoSize = true;
		this.radMainTrack.Location = new System.Drawing.Point( 6, 19 );
		this.radMainTrack.Name =  "radMainTrack";
		this.radMainTrack.Size = new System.Drawing.Size( 75, 17 );
		this.radMainTrack.TabIndex = 0;
		this.radMainTrack.TabStop = true;
		this.radMainTrack.Text = "Main track";
		this.radMainTrack.UseVisualStyleBackColor = true;
		this.radMainTrack.CheckedChanged += new System.EventHandler( this.signalTrack_CheckedChanged );
		// 
		// groupBox4
		// 
		this.groupBox4.Controls.Add( this.scrCutoffFrequency );
		this.groupBox4.Controls.Add( this.labCutoffFrequency );
		this.groupBox4.Controls.Add( this.label6 );
		this.groupBox4.Controls.Add( this.chkApplyLowpass );
		this.groupBox4.Location = new System.Drawing.Point( 146, 423 );
		this.groupBox4.Name =  "groupBox4";
		this.groupBox4.Size = new System.Drawing.Size( 319, 95 );
		this.groupBox4.TabIndex = 3;
		this.groupBox4.TabStop = false;
		this.groupBox4.Text = "Filtering";
		// 
		// scrCutoffFrequency
		// 
		this.scrCutoffFrequency.Location = new System.Drawing.Point( 8, 66 );
		this.scrCutoffFrequency.Name =  "scrCutoffFrequency";
		this.scrCutoffFrequency.Size = new System.Drawing.Size( 270, 20 );
		this.scrCutoffFrequency.TabIndex = 3;
		this.scrCutoffFrequency.ValueChanged += new System.EventHandler( this.scrCutoffFrequency_ValueChanged );
		// 
		// labCutoffFrequency
		// 
		this.labCutoffFrequency.AutoSize = true;
		this.labCutoffFrequency.Location = new System.Drawing.Point( 100, 44 );
		this.labCutoffFrequency.Name =  "labCutoffFrequency";
		this.labCutoffFrequency.Size = new System.Drawing.Size( 13, 13 );
		this.labCutoffFrequency.TabIndex = 2;
		this.labCutoffFrequency.Text = "0";
		// 
		// label6
		// 
		this.label6.AutoSize = true;
		this.label6.Location = new System.Drawing.Point( 6, 44 );
		this.label6.Name =  "label6";
		this.label6.Size = new System.Drawing.Size( 88, 13 );
		this.label6.TabIndex = 1;
		this.label6.Text = "Cutoff frequency:";
		// 
		// chkApplyLowpass
		// 
		this.chkApplyLowpass.AutoSize = true;
		this.chkApplyLowpass.Location = new System.Drawing.Point( 9, 19 );
		this.chkApplyLowpass.Name =  "chkApplyLowpass";
		this.chkApplyLowpass.Size = new System.Drawing.Size( 155, 17 );
		this.chkApplyLowpass.TabIndex = 0;
		this.chkApplyLowpass.Text = "Apply prior low-pass filtering";
		this.chkApplyLowpass.UseVisualStyleBackColor = true;
		this.chkApplyLowpass.CheckedChanged += new System.EventHandler( this.chkApplyLowpass_CheckedChanged );
		// 
		// btnCalcSonagram
		// 
		this.btnCalcSonagram.Location = new System.Drawing.Point( 12, 524 );
		this.btnCalcSonagram.Name =  "btnCalcSonagram";
		this.btnCalcSonagram.Size = new System.Drawing.Size( 150, 23 );
		this.btnCalcSonagram.TabIndex = 4;
		this.btnCalcSonagram.Text = "Calc. spectrogram";
		this.btnCalcSonagram.UseVisualStyleBackColor = true;
		this.btnCalcSonagram.Click += new System.EventHandler( this.btnCalcSonagram_Click );
		// 
		// btnCancel
		// 
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Location = new System.Drawing.Point( 366, 524 );
		this.btnCancel.Name =  "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size( 99, 23 );
		this.btnCancel.TabIndex = 5;
		this.btnCancel.Text = "Cancel";
		this.btnCancel.UseVisualStyleBackColor = true;
		this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
		// 
		// btnCalcAverageSpectrum
		// 
		this.btnCalcAverageSpectrum.Location = new System.Drawing.Point( 168, 524 );
		this.btnCalcAverageSpectrum.Name =  "btnCalcAverageSpectrum";
		this.btnCalcAverageSpectrum.Size = new System.Drawing.Size( 150, 23 );
		this.btnCalcAverageSpectrum.TabIndex = 6;
		this.btnCalcAverageSpectrum.Text = "Calc. average spectrum";
		this.btnCalcAverageSpectrum.UseVisualStyleBackColor = true;
		this.btnCalcAverageSpectrum.Click += new System.EventHandler( this.btnCalcAverageSpectrum_Click );
		// 
		// RealSpectrumDialog
		// 
		this.AcceptButton = this.btnCalcSonagram;
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.btnCancel;
		this.ClientSize = new System.Drawing.Size( 477, 559 );
		this.Controls.Add( this.btnCalcAverageSpectrum );
		this.Controls.Add( this.btnCancel );
		this.Controls.Add( this.btnCalcSonagram );
		this.Controls.Add( this.groupBox4 );
		this.Controls.Add( this.groupBox3 );
		this.Controls.Add( this.groupBox2 );
		this.Controls.Add( this.groupBox1 );
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name =  "RealSpectrumDialog";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Calculate short time transformation/spectrogram";
		this.groupBox1.ResumeLayout( false );
		this.groupBox1.PerformLayout();
		this.groupBox2.ResumeLayout( false );
		this.groupBox2.PerformLayout();
		this.groupBox3.ResumeLayout( false );
		this.groupBox3.PerformLayout();
		this.groupBox4.ResumeLayout( false );
		this.groupBox4.PerformLayout();
		this.ResumeLayout( false );

	}
	/// <summary>
	/// resetInstance runs inside try so that base.Dispose(true) still runs if it throws.
	/// </summary>
	protected override void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] bool disposing )
	{	
		if ( disposing )
		{
			try 
			{
				this.resetInstance();
			}
			finally 
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
		return;
	}
	/// <summary>
	/// True only while setControls is writing to the controls; event handlers ignore events raised
	/// during that time.
	/// </summary>
	private bool controlUpdate;
	private Button btnCalcAverageSpectrum;
	private GroupBox groupBox1;
	private RadioButton radTrans1;
	private RadioButton radCepstrum;
	private RadioButton radModifiedACF;
	private RadioButton radACF;
	private RadioButton radLPCSpectrum;
	private RadioButton radSmoothedSpectrum;
	private RadioButton radNormalSpectrum;
	private RadioButton radTrans2;
	private GroupBox groupBox2;
	private GroupBox groupBox3;
	private GroupBox groupBox4;
	private Label labTimeStep;
	private Label label4;
	private Label labWindowLength;
	private Label label2;
	private Label label1;
	private HScrollBar scrTimeStep;
	private HScrollBar scrWindowLength;
	private RadioButton radGaussianWindow;
	private RadioButton radHammingWindow;
	private RadioButton radRectangularWindow;
	private RadioButton radExtraTrack;
	private RadioButton radEGGTrack;
	private RadioButton radMainTrack;
	private Label labCutoffFrequency;
	private Label label6;
	private CheckBox chkApplyLowpass;
	private HScrollBar scrCutoffFrequency;
	private Label labLPCPoles;
	private Label label10;
	private Label labLifterSize;
	private Label label8;
	private Button btnCalcSonagram;
	private Button btnCancel;
	private Button btnLPCPolesPlus;
	private Button btnLPCPolesMinus;
	private HScrollBar scrLifterSize;
	private Label labFrameLength;
	private Label label3;
	private System.ComponentModel.Container components;
	/// <summary>
	/// The one open dialog, or null when none is open.
	/// </summary>
	private static RealSpectrumDialog instance = null;
	/// <summary>
	/// Shared settings object; edits go straight into the object passed to display.
	/// </summary>
	private static TransformParams @params = null;
	/// <summary>
	/// Invariant format, so the millisecond labels use '.' whatever the user's culture.
	/// </summary>
	private static NumberFormatInfo numberFormat = CultureInfo.InvariantCulture.NumberFormat;
}
