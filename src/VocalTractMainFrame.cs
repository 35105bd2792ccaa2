using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The Vocal tract page of the main window: the 25 parameters of the tract with their current
/// values, and the picture of the tract.
/// </summary>
internal class VocalTractMainFrame : Panel
{
    private static VocalTractMainFrame instance = null;

    private Label[] labParam;
    private OpenGlPicture picVocalTract;

    internal static VocalTractMainFrame getInstance()
    {
        if (instance == null) instance = new VocalTractMainFrame();
        return instance;
    }

    private unsafe VocalTractMainFrame()
    {
        labParam = new Label[VocalTract.NUM_PARAMS];
        for (int i = 0; i < VocalTract.NUM_PARAMS; i++)
        {
            labParam[i] = new Label();
            labParam[i].Location = new Point(8, 8 + i * 20);
            labParam[i].Size = new Size(150, 18);
            Controls.Add(labParam[i]);
        }

        picVocalTract = new OpenGlPicture();
        picVocalTract.Location = new Point(170, 8);
        picVocalTract.Size = new Size(500, 500);
        picVocalTract.Paint += delegate { VocalTractView.vocalTractVis.display(true); };
        Controls.Add(picVocalTract);

        VocalTractView.vocalTractVis = new VocalTractVis(VocalTractView.vocalTract, picVocalTract);
    }

    /// <summary> Shows the names and current values of the 25 parameters. </summary>
    internal unsafe void setControls()
    {
        TractParam* param = VocalTractView.vocalTract->phonation.param;
        for (int i = 0; i < VocalTract.NUM_PARAMS; i++)
            labParam[i].Text = new string(&param[i].name.e0) + ": " + param[i].value.ToString("0.00", MainWin.numberFormat);
    }
}
