/*
 * Opens the vocal tract dialog, reaches its picture and visualisation object by reflection, and
 * checks that a left drag turns the model and redraws it. The image is sampled at every second
 * pixel over 400 by 400, 40000 points. Over 1000 points must differ from white in the first image,
 * and over 100 must change after the turn.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class VocalTractVisTests
{
    [Fact]
    public void DialogShowsTheTractAndALeftDragTurnsIt()
    {
        VocalTractDialog.display(TestUtil.startProgram());
        object dialog = TestUtil.Static<object>(typeof(VocalTractDialog), "instance");
        OpenGlPicture picture = TestUtil.Get<OpenGlPicture>(dialog, "picVocalTract");
        VocalTractVis vis = TestUtil.Static<VocalTractVis>(typeof(VocalTractDialog), "vocalTractVis");
        // A copy keeps the first image for the pixel comparison after the drag.
        Bitmap before = new Bitmap(picture.getBuffer());
        double yRotation = vis.yRotation_deg;
        TestUtil.Call(dialog, "picVocalTract_MouseDown", picture, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
        TestUtil.Call(dialog, "picVocalTract_MouseMove", picture, new MouseEventArgs(MouseButtons.Left, 0, 140, 100, 0));
        // A 40-pixel drag to the right turns the y rotation by 20 degrees, half a degree per
        // pixel.
        Assert.Equal(yRotation + 20.0, vis.yRotation_deg);
        Bitmap after = picture.getBuffer();
        int tract = 0, changed = 0;
        for (int x = 0; x < 400; x += 2)
            for (int y = 0; y < 400; y += 2)
            {
                if (before.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) tract++;
                if (before.GetPixel(x, y) != after.GetPixel(x, y)) changed++;
            }
        Assert.True(tract > 1000 && changed > 100);
        VocalTractDialog.close();
    }
}
