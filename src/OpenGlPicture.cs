/// <summary>
/// The picture that the 3D view of the vocal tract is rendered on. A plain stand-in for the OpenGL
/// picture, which the program cannot reach here: VocalTractVis draws on it with System.Drawing.
/// </summary>
public class OpenGlPicture : PaintArea
{
}
