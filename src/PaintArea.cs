using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A double-buffered drawing control. A picture is drawn into the control's buffer between
/// beginPaint() and endPaint(), which shows it at once; the buffer is shown again whenever the
/// control is repainted, before the Paint event is raised.
/// </summary>
public class PaintArea : Control
{
    private Bitmap buffer = null;
    private Graphics bufferGraphics = null;

    public PaintArea()
    {
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint |
            ControlStyles.ResizeRedraw, true);
        BackColor = Color.White;
    }

    /// <summary> Returns the graphics of the buffer, cleared and sized to the control. </summary>
    public Graphics beginPaint()
    {
        int w = System.Math.Max(1, ClientSize.Width);
        int h = System.Math.Max(1, ClientSize.Height);
        if (buffer == null || buffer.Width != w || buffer.Height != h)
        {
            if (bufferGraphics != null) bufferGraphics.Dispose();
            if (buffer != null) buffer.Dispose();
            buffer = new Bitmap(w, h);
            bufferGraphics = Graphics.FromImage(buffer);
        }
        bufferGraphics.Clear(BackColor);
        return bufferGraphics;
    }

    /// <summary> Shows the buffer on the screen. </summary>
    public void endPaint()
    {
        if (!IsHandleCreated || !Visible) return;
        using (Graphics g = CreateGraphics())
        {
            g.DrawImageUnscaled(buffer, 0, 0);
        }
    }

    /// <summary> The picture last drawn, or null before the first. </summary>
    public Bitmap getBuffer()
    {
        return buffer;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        if (buffer != null) e.Graphics.DrawImageUnscaled(buffer, 0, 0);
        base.OnPaint(e);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (bufferGraphics != null) bufferGraphics.Dispose();
            if (buffer != null) buffer.Dispose();
        }
        base.Dispose(disposing);
    }
}
