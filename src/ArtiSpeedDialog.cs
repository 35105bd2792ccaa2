/*
 * Shows and edits six relative speeds, held as consecutive doubles starting 528 bytes into the
 * block that GesModView.gesMod points to, with one row of name, scroll bar and value label per
 * speed. Showing the dialog and pressing Reset both call setControls to copy the stored values
 * onto the bars. Moving a bar writes the bar value times 0.1 back into the block and then
 * redisplays. A static flag keeps the bar moves made by setControls from writing back.
 */
using System;
using System.Windows.Forms;


public partial class ArtiSpeedDialog : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label[] labName;
	private System.Windows.Forms.Label[] labValue;
	private System.Windows.Forms.HScrollBar[] scrValue;
	private System.Windows.Forms.Button btnOK;
	private System.Windows.Forms.Button btnReset;

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	/// <summary>
	/// True only while setControls moves the bars, so scrValue_ValueChanged ignores the
	/// ValueChanged events those moves raise.
	/// </summary>
	private static bool updateControls = false;

	public ArtiSpeedDialog()
	{
		//
		// Required for Windows Form Designer support
		//
		bool initialized = false;
		try
		{
			InitializeComponent();
			initControls();
			initialized = true;
			return;
		}
		finally
		{
			// If InitializeComponent or initControls throws, the half-built form is disposed
			// before the exception leaves the constructor.
			if (!initialized)
			{
				base.Dispose(true);
			}
		}
	}

	private void releaseInstance()
	{
	}

	protected unsafe void setControls()
	{
		int barValue = 0;
		int index = 0;
		GesMod* ptr = GesModView.gesMod;
		// With no block, the bars and labels keep their current state.
		if (ptr != null)
		{
			updateControls = true;
			index = 0;
			ptr = (GesMod*)((byte*)ptr + 528);
			do
			{
				// Bars hold tenths: a stored 5.0 gives 50, which is clamped to 30, while the label
				// still shows the stored 5.0.
				barValue = (int)(*(double*)ptr * 10.0);
				while (barValue < scrValue[index].Minimum)
				{
					barValue = scrValue[index].Minimum;
				}
				while (barValue > scrValue[index].Maximum)
				{
					barValue = scrValue[index].Maximum;
				}
				scrValue[index].Value = barValue;
				labValue[index].Text = string.Format(MainWin.numberFormat, "{0:0.0}", *(double*)ptr);
				index++;
				ptr = (GesMod*)((byte*)ptr + 8);
			}
			while (index < 6);
			updateControls = false;
		}
	}

	private unsafe void scrValue_ValueChanged(object sender, EventArgs e)
	{
		if (!updateControls)
		{
			int num = 0;
			// Stays -1 for a sender that is not one of the six bars.
			int i = -1;
			for (num = 0; num < 6; num++)
			{
				if (sender == scrValue[num])
				{
					i = num;
				}
			}
			// Bar 15 in row 2 stores 1.5 at offset 528 + 16.
			if (i != -1)
			{
				*(double*)((byte*)GesModView.gesMod + 528 + i * 8) = scrValue[i].Value * 0.1;
				setControls();
			}
		}
	}

	/// <summary>
	/// One row for each of the six articulators: its name, a bar in tenths of the relative speed
	/// (0.1 to 3.0) and the value.
	/// </summary>
	private void initControls()
	{
		string[] names = { "Jaw", "Lips", "Tongue tip", "Tongue body", "Velum", "Glottis" };
		labName = new Label[6];
		labValue = new Label[6];
		scrValue = new HScrollBar[6];
		for (int i = 0; i < 6; i++)
		{
			// Rows are 30 pixels apart from y=12, so the sixth row sits at 162, above the buttons
			// at 199.
			int y = 12 + i * 30;
			labName[i] = new Label();
			labName[i].Location = new System.Drawing.Point(12, y + 3);
			labName[i].AutoSize = true;
			labName[i].Text = names[i];
			scrValue[i] = new HScrollBar();
			scrValue[i].Location = new System.Drawing.Point(100, y);
			scrValue[i].Size = new System.Drawing.Size(130, 20);
			// With LargeChange 1 the highest reachable value is the Maximum itself, so the bars
			// span 1 to 30, that is 0.1 to 3.0.
			scrValue[i].LargeChange = 1;
			scrValue[i].Minimum = 1;
			scrValue[i].Maximum = 30;
			scrValue[i].ValueChanged += new EventHandler(scrValue_ValueChanged);
			labValue[i] = new Label();
			labValue[i].Location = new System.Drawing.Point(240, y + 3);
			labValue[i].AutoSize = true;
			Controls.Add(labName[i]);
			Controls.Add(scrValue[i]);
			Controls.Add(labValue[i]);
		}
	}

	/// <summary>
	/// All six speeds back to 1.0.
	/// </summary>
	private unsafe void btnReset_Click(object sender, EventArgs e)
	{
		for (int i = 0; i < 6; i++)
		{
			*(double*)((byte*)GesModView.gesMod + 528 + i * 8) = 1.0;
		}
		// The bars move to 10 and the labels show 1.0, and the flag keeps those moves from writing
		// back.
		setControls();
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		Close();
	}

	private void ArtiSpeedDialog_Shown(object sender, EventArgs e)
	{
		// Values are read at show time rather than in the constructor, so they match the block as
		// it is when the dialog opens.
		setControls();
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		btnOK = new System.Windows.Forms.Button();
		btnReset = new System.Windows.Forms.Button();
		SuspendLayout();
		btnOK.Location = new System.Drawing.Point(12, 199);
		btnOK.Name = "btnOK";
		btnOK.Size = new System.Drawing.Size(75, 23);
		btnOK.TabIndex = 0;
		btnOK.Text = "OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += new System.EventHandler(btnOK_Click);
		btnReset.Location = new System.Drawing.Point(205, 199);
		btnReset.Name = "btnReset";
		btnReset.Size = new System.Drawing.Size(75, 23);
		btnReset.TabIndex = 1;
		btnReset.Text = "Reset";
		btnReset.UseVisualStyleBackColor = true;
		btnReset.Click += new System.EventHandler(btnReset_Click);
		base.AcceptButton = btnOK;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(292, 234);
		base.Controls.Add(btnReset);
		base.Controls.Add(btnOK);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "ArtiSpeedDialog";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		base.Text = "Relative speed of the articulators";
		base.Shown += new System.EventHandler(ArtiSpeedDialog_Shown);
		ResumeLayout(false);
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			try
			{
				return;
			}
			finally
			{
				base.Dispose(disposing: true);
			}
		}
		base.Dispose(disposing: false);
	}
}
