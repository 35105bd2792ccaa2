/*
 * Shows a single dialog with a 3-D OpenGL view of the vocal tract and an area below it for the
 * glottis. The dialog's VocalTractVis, the last mouse position and the singleton instance are
 * static. They are created when the dialog is built and cleared in releaseInstance when it is
 * disposed. Painting copies the render mode and both-sides flag from VocalTractView's own
 * visualizer, so this view renders the same way as that one. A left-button drag inside the picture
 * rotates the model around two axes, and every mouse move triggers a repaint.
 */
using System.Windows.Forms;
using System.Drawing;


// Vocal tract dialog (C#)

public partial class VocalTractDialog : Form
{
  // Singleton pattern:
  private static VocalTractDialog instance = null;  // The only instance of this class..

  // Visualization of the vocal tract:
  private static VocalTractVis vocalTractVis = null;

  // The only two controls:
  private OpenGlPicture picVocalTract;
  /// <summary>
  /// Only positioned and added to the form here; no paint handler is attached to it.
  /// </summary>
  private PaintArea picGlottis;

  private static int lastMX = 0;
  private static int lastMY = 0;

  private static bool updateControls = false;

  private System.ComponentModel.Container components;

  #region Singleton pattern

  /// <summary>
  /// If building the controls throws, the half-built form is disposed and the exception is
  /// rethrown, so display never keeps a broken instance.
  /// </summary>
  public VocalTractDialog()
  {
    try
    {
      InitializeComponent();
      // initControls must run before initVars, because VocalTractVis is constructed with
      // picVocalTract.
      initControls();
      initVars();
    }
    catch
    {
      base.Dispose(true);
      throw;
    }
  }

  #endregion

  // Creates the picture controls and adds them to the dialog.
  public void initControls()
  {
    picVocalTract = new OpenGlPicture();
    picVocalTract.Location = new System.Drawing.Point(5,5);
    picVocalTract.Size = new System.Drawing.Size(400,400);
    this.picVocalTract.Paint += new PaintEventHandler(this.picVocalTract_Paint);
    this.picVocalTract.MouseDown += new MouseEventHandler(this.picVocalTract_MouseDown);
    this.picVocalTract.MouseMove += new MouseEventHandler(this.picVocalTract_MouseMove);

    picGlottis = new PaintArea();
    picGlottis.Location = new System.Drawing.Point(5, 410);
    picGlottis.Size = new System.Drawing.Size(400, 90);
    
    this.Controls.Add(picVocalTract);
    this.Controls.Add(picGlottis);
  }

  public unsafe void initVars()
  {
    // A missing vocal tract is only reported in a message box; construction of the visualizer
    // continues anyway.
    if(GesModView.vocalTract == null)
    {
      MessageBox.Show("GesModView::vocalTract == NULL in VocalTractDialog::initVars()!");
    }

    vocalTractVis = new VocalTractVis(GesModView.vocalTract, this.picVocalTract);
    vocalTractVis.showCenterLine = false;
    vocalTractVis.showControlPoints = false;
    vocalTractVis.distance_cm = 16.5;
  }

  /// <summary>
  /// Also disposes the shared visualizer, so a later display call builds a new one through the
  /// constructor.
  /// </summary>
  private void releaseInstance()
  {
    instance = null;

    // Dispose resources
    if (vocalTractVis != null)
    {
      vocalTractVis.Dispose();
    }
    vocalTractVis = null;
  }

#region Open, close and manage the dialog

  // the make method - singleton pattern

  public static void display(Control owner)
  {
    if(instance == null)
    {
      instance = new VocalTractDialog();
      instance.Show(owner);
    }

    // Paints before making the form visible, both on the first call and on every later call.
    paintAll();
    instance.Visible = true;
  }

  public static void close()
  {
    if(instance != null)
    {
      // Closing a modeless form disposes it, which runs Dispose(true) and so releaseInstance.
      instance.Close();
    }
  }

  // Show or hide window
  public static void setVisibility(bool vis)
  {
    if(instance != null)
    {
      instance.Visible = vis;
    }
  }

  public static bool isVisible()
  {
    if(instance == null)
    {
      return false;
    }
    else
    {
      return instance.Visible;
    }
  }

#endregion // Open, close and manage the dialog

#region Methods of the members

  public static void paintVocalTract()
  {
    // The instance check also guards vocalTractVis, because releaseInstance clears both together.
    if (instance != null)
    {
      vocalTractVis.renderMode = VocalTractView.vocalTractVis.renderMode;
      vocalTractVis.renderBothSides = VocalTractView.vocalTractVis.renderBothSides;
      vocalTractVis.display(true);
    }
  }

#endregion

  // ---------- Event handlers ---------- //

  public static void paintAll()
  {
    paintGlottis();
    paintVocalTract();
  }

  private void picVocalTract_Paint(object sender, PaintEventArgs e)
  {
    paintVocalTract();
  }

  private void picVocalTract_MouseDown(object sender, MouseEventArgs e)
  {
    // Stores the drag start so that the first MouseMove measures its offset from here.
    lastMX = e.X;
    lastMY = e.Y;
  }

  private void picVocalTract_MouseMove(object sender, MouseEventArgs e)
  {
    // Drag the vocal tract around the x and y axes.

    int mx = e.X;
    int my = e.Y;
    bool left = e.Button == MouseButtons.Left;
    Rectangle bounds = picVocalTract.ClientRectangle;

    if(left == true && mx >= bounds.Left && mx < bounds.Right && my >= bounds.Top && my < bounds.Bottom)
    {
      // Each pixel of motion turns the model by 0.5 degrees. For example, moving 10 px right adds
      // 5 to yRotation_deg, and moving 10 px down subtracts 5 from zRotation_deg.
      vocalTractVis.zRotation_deg -= (my - lastMY) * 0.5;
      vocalTractVis.yRotation_deg += (mx - lastMX) * 0.5;
    }
    // The last position is updated even when no rotation was applied, so a drag that re-enters the
    // picture does not jump.
    lastMX = mx;
    lastMY = my;
    paintVocalTract();
  }

  // Autogenerated method in C# - depicting the placement of controls in the dialog:
  private void InitializeComponent()
  {
    this.SuspendLayout();
    // 
    // VocalTractDialog
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(413, 505);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "VocalTractDialog";
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = "Vocal tract and glottis";

    this.ResumeLayout(false);
  }

  // Dispose method
  protected override void Dispose(bool disposing)
  {
    // The try/finally makes base disposal run even if disposing the visualizer throws.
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
