/*
 * Shows a fixed-size dialog with a grid of phonation parameters: one name label, one value label
 * and one text box per parameter. Only one instance exists at a time; display creates and shows it
 * on first use, and Dispose clears it so the next call builds a new one. The parameter names are
 * read through the unmanaged VocalTract pointer held by VocalTractView. The controls are built in
 * two steps: InitializeComponent first creates panelParams and the row captions, then initControls
 * adds the generated per-parameter controls to that panel.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;


// Pho config dialog (C#)

public class PhoConfigDialog : Form
{

  private Label[] labParamName;   // Labels holding the names of the parameters
  private Label[] labParamValue;  // Labels holding the values of the parameters
  private TextBox[] txtParamDomi; // Textboxes holding the intended time constants (when using a time function with exponential domi-behavior)

  /// <summary>
  /// Set by display on first use and reset to null by Dispose, so a closed dialog is rebuilt on the
  /// next display call.
  /// </summary>
  private static PhoConfigDialog instance = null;

  private ComboBox lstOption;
  private Button btnReplace;
  private Button btnSaveAll;
  private Button btnToScreen;
  private Panel panelParams;
  private Label labDomi2;
  private Label labValue2;
  private Label labName2;
  private Label labDomi1;
  private Label labValue1;
  private Label labName1;

  private System.ComponentModel.Container components;

#region Singleton pattern

  /// <summary>
  /// If building the controls throws, the half-built form is disposed and the exception is
  /// rethrown. instance stays null because display assigns it only after the constructor returns.
  /// </summary>
  unsafe private PhoConfigDialog()
  {
    try
    {
      InitializeComponent();

      initControls();
    }
    catch
    {
      base.Dispose(true);
      throw;
    }
  }

#endregion
  
  unsafe private void initControls()
  {
    VocalTract* vt = VocalTractView.vocalTract;

    // Create labels and textboxes
    labParamName = new Label[VocalTract.NUM_PARAMS];
    labParamValue = new Label[VocalTract.NUM_PARAMS];
    txtParamDomi = new TextBox[VocalTract.NUM_PARAMS];

    for(int i = 0; i < VocalTract.NUM_PARAMS; i++)
    {
      int x, y;
      // Parameters are laid out 13 per row, 50 px apart, with rows 100 px apart. For example, i =
      // 14 gives x = 1*50+55 = 105 and y = 1*100+6 = 106, the second slot of the second row.
      x = ((i % 13) * 50) + 55;
      y = ((i / 13) * 100) + 6;
      
      labParamName[i] = new Label();
      labParamName[i].Location = new Point(x, y + 4);
      labParamName[i].AutoSize = true;
      // new string(char*) reads from the first element of the fixed name buffer up to the first
      // null character, so each name must be null-terminated inside its buffer.
      labParamName[i].Text = new string(&vt->phonation.param[i].name.e0);

      labParamValue[i] = new Label();
      labParamValue[i].Location = new System.Drawing.Point(x,y + 34);
      labParamValue[i].AutoSize = true;
      labParamValue[i].Text = "0";

      txtParamDomi[i] = new TextBox();
      txtParamDomi[i].Location = new System.Drawing.Point(x,y + 60);
      txtParamDomi[i].Size = new System.Drawing.Size(45,20);
      txtParamDomi[i].Text = "";

      // Positions are relative to panelParams. The offsets +4, +34 and +60 put a row-two control
      // at y 110, 140 and 166, next to the Name, Value and Domi. captions at 110, 140 and 170.
      this.panelParams.Controls.Add(this.labParamName[i]);
      this.panelParams.Controls.Add(this.labParamValue[i]);
      this.panelParams.Controls.Add(this.txtParamDomi[i]);
    }
  }

  private void setControls()
  {
  }
  
  private void releaseInstance()
  {
    instance = null;
  }

#region Open, close and manage the dialog

  // the make method - singleton pattern

  public static void display(Control owner)
  {
    // Only the first call creates and shows the form with its owner; later calls just make the
    // existing form visible again.
    if(instance == null)
    {
      instance = new PhoConfigDialog();
      instance.Show(owner);
    }

    instance.Visible = true;
  }

  public static void setVisibility(bool vis)
  {
    if(instance != null)
    {
      instance.Visible = vis;
    }
  }

#endregion // Open, close and manage the dialog
  
  // METHOD FOR INITIALIZING THE CONTROLS:
  void InitializeComponent()
  {
    this.lstOption = new System.Windows.Forms.ComboBox();
    this.btnReplace = new System.Windows.Forms.Button();
    this.btnSaveAll = new System.Windows.Forms.Button();
    this.btnToScreen = new System.Windows.Forms.Button();
    this.panelParams = new System.Windows.Forms.Panel();
    this.labDomi2 = new System.Windows.Forms.Label();
    this.labValue2 = new System.Windows.Forms.Label();
    this.labName2 = new System.Windows.Forms.Label();
    this.labDomi1 = new System.Windows.Forms.Label();
    this.labValue1 = new System.Windows.Forms.Label();
    this.labName1 = new System.Windows.Forms.Label();
    this.panelParams.SuspendLayout();
    this.SuspendLayout();
    //
    // lstOption
    //
    this.lstOption.FormattingEnabled = true;
    this.lstOption.Location = new System.Drawing.Point(12, 12);
    this.lstOption.Name = "lstOption";
    this.lstOption.Size = new System.Drawing.Size(135, 21);
    this.lstOption.TabIndex = 0;
    //
    // btnReplace
    //
    this.btnReplace.Location = new System.Drawing.Point(182, 12);
    this.btnReplace.Name = "btnReplace";
    this.btnReplace.Size = new System.Drawing.Size(75, 23);
    this.btnReplace.TabIndex = 1;
    this.btnReplace.Text = "Replace";
    this.btnReplace.UseVisualStyleBackColor = true;
    //
    // btnSaveAll
    //
    this.btnSaveAll.Location = new System.Drawing.Point(263, 12);
    this.btnSaveAll.Name = "btnSaveAll";
    this.btnSaveAll.Size = new System.Drawing.Size(75, 23);
    this.btnSaveAll.TabIndex = 2;
    this.btnSaveAll.Text = "Save all";
    this.btnSaveAll.UseVisualStyleBackColor = true;
    //
    // btnToScreen
    //
    this.btnToScreen.Location = new System.Drawing.Point(344, 12);
    this.btnToScreen.Name = "btnToScreen";
    this.btnToScreen.Size = new System.Drawing.Size(75, 23);
    this.btnToScreen.TabIndex = 3;
    this.btnToScreen.Text = "To screen";
    this.btnToScreen.UseVisualStyleBackColor = true;
    //
    // panelParams
    //
    this.panelParams.Controls.Add(this.labDomi2);
    this.panelParams.Controls.Add(this.labValue2);
    this.panelParams.Controls.Add(this.labName2);
    this.panelParams.Controls.Add(this.labDomi1);
    this.panelParams.Controls.Add(this.labValue1);
    this.panelParams.Controls.Add(this.labName1);
    this.panelParams.Location = new System.Drawing.Point(12, 41);
    this.panelParams.Name = "panelParams";
    this.panelParams.Size = new System.Drawing.Size(717, 194);
    this.panelParams.TabIndex = 4;
    //
    // labDomi2
    //
    this.labDomi2.AutoSize = true;
    this.labDomi2.Location = new System.Drawing.Point(3, 170);
    this.labDomi2.Name = "labDomi2";
    this.labDomi2.Size = new System.Drawing.Size(34, 13);
    this.labDomi2.TabIndex = 5;
    this.labDomi2.Text = "Domi.";
    //
    // labValue2
    //
    this.labValue2.AutoSize = true;
    this.labValue2.Location = new System.Drawing.Point(3, 140);
    this.labValue2.Name = "labValue2";
    this.labValue2.Size = new System.Drawing.Size(34, 13);
    this.labValue2.TabIndex = 4;
    this.labValue2.Text = "Value";
    //
    // labName2
    //
    this.labName2.AutoSize = true;
    this.labName2.Location = new System.Drawing.Point(3, 110);
    this.labName2.Name = "labName2";
    this.labName2.Size = new System.Drawing.Size(35, 13);
    this.labName2.TabIndex = 3;
    this.labName2.Text = "Name";
    //
    // labDomi1
    //
    this.labDomi1.AutoSize = true;
    this.labDomi1.Location = new System.Drawing.Point(3, 70);
    this.labDomi1.Name = "labDomi1";
    this.labDomi1.Size = new System.Drawing.Size(34, 13);
    this.labDomi1.TabIndex = 2;
    this.labDomi1.Text = "Domi.";
    //
    // labValue1
    //
    this.labValue1.AutoSize = true;
    this.labValue1.Location = new System.Drawing.Point(3, 40);
    this.labValue1.Name = "labValue1";
    this.labValue1.Size = new System.Drawing.Size(34, 13);
    this.labValue1.TabIndex = 1;
    this.labValue1.Text = "Value";
    //
    // labName1
    //
    this.labName1.AutoSize = true;
    this.labName1.Location = new System.Drawing.Point(3, 10);
    this.labName1.Name = "labName1";
    this.labName1.Size = new System.Drawing.Size(35, 13);
    this.labName1.TabIndex = 0;
    this.labName1.Text = "Name";
    //
    // PhoConfigDialog
    //
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(744, 247);
    this.Controls.Add(this.panelParams);
    this.Controls.Add(this.btnToScreen);
    this.Controls.Add(this.btnSaveAll);
    this.Controls.Add(this.btnReplace);
    this.Controls.Add(this.lstOption);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "PhoConfigDialog";
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    this.Text = "Configuration of phonetic parameters";
    this.panelParams.ResumeLayout(false);
    this.panelParams.PerformLayout();
    this.ResumeLayout(false);
  }
  
  /// <summary>
  /// Clearing the singleton comes before base disposal, and the finally block runs base disposal
  /// even if that step throws.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing)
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
    else
    {
      base.Dispose(false);
    }
  }

}
