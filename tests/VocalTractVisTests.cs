using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class VocalTractVisTests
{
    // Draws the tract on a 200 x 200 picture, seen from the side at 16.5 cm, without centre line,
    // and returns the count, extent and centroid of the drawn (not white) pixels.
    private static unsafe (int count, int width, int height, double x, double y) draw(Action<VocalTractVis> set)
    {
        Assert.True(MainWin.createModels());
        VocalTractView.loadSpeakerData("JD1.xml", VocalTractView.vocalTract, VocalTractView.phoneList, true, false);
        using (OpenGlPicture picture = new OpenGlPicture { Size = new Size(200, 200) })
        using (VocalTractVis vis = new VocalTractVis(VocalTractView.vocalTract, picture))
        {
            vis.showCenterLine = vis.showControlPoints = false;
            vis.yRotation_deg = vis.zRotation_deg = 0.0;
            set(vis);
            vis.display(false);
            Bitmap b = picture.getBuffer();
            int count = 0, left = 200, right = -1, top = 200, bottom = -1;
            double sx = 0.0, sy = 0.0;
            for (int y = 0; y < 200; y++)
                for (int x = 0; x < 200; x++)
                    if (b.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                    {
                        count++; sx += x; sy += y;
                        left = Math.Min(left, x); right = Math.Max(right, x);
                        top = Math.Min(top, y); bottom = Math.Max(bottom, y);
                    }
            return (count, right - left, bottom - top, sx / count, sy / count);
        }
    }

    [Fact]
    public void DialogShowsTheTractAndALeftDragTurnsIt()
    {
        VocalTractDialog.display(TestUtil.startProgram());
        object dialog = TestUtil.Static<object>(typeof(VocalTractDialog), "instance");
        OpenGlPicture picture = TestUtil.Get<OpenGlPicture>(dialog, "picVocalTract");
        VocalTractVis vis = TestUtil.Static<VocalTractVis>(typeof(VocalTractDialog), "vocalTractVis");
        Bitmap before = new Bitmap(picture.getBuffer());
        double yRotation = vis.yRotation_deg;
        TestUtil.Call(dialog, "picVocalTract_MouseDown", picture, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
        TestUtil.Call(dialog, "picVocalTract_MouseMove", picture, new MouseEventArgs(MouseButtons.Left, 0, 140, 100, 0));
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

    [Fact]
    public void FartherViewerDrawsASmallerTube()
    {
        var near = draw(v => v.distance_cm = 12.0);
        var far = draw(v => v.distance_cm = 24.0);
        Assert.True(far.width < near.width && far.height < near.height && far.count < near.count / 2);
    }

    [Fact]
    public void RotationsTurnThePicture()
    {
        var side = draw(v => { });
        // A half turn around the vertical axis mirrors the picture left to right.
        var back = draw(v => v.yRotation_deg = 180.0);
        Assert.True(Math.Abs(side.x - 99.5) > 5.0);
        Assert.Equal(199.0 - side.x, back.x, 1.0);
        Assert.Equal(side.y, back.y, 1.0);
        // A quarter turn around the z axis, the line of sight here, swaps width and height.
        var turned = draw(v => v.zRotation_deg = 90.0);
        Assert.InRange(turned.height, side.width - 2, side.width + 2);
        Assert.InRange(turned.width, side.height - 2, side.height + 2);
    }

    [Fact]
    public void WireFrameAndBothSidesChangeWhatIsDrawn()
    {
        Assert.True(draw(v => v.renderMode = 0).count < draw(v => { }).count / 2);
        // Looking into the open mouth: the inside shows only with both sides.
        Action<VocalTractVis> mouth = v => { v.yRotation_deg = -70.0; v.zRotation_deg = 10.0; };
        Assert.True(draw(v => { mouth(v); v.renderBothSides = true; }).count > draw(mouth).count + 100);
    }
}
