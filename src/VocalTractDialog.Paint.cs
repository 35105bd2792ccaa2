public partial class VocalTractDialog
{
    public static void paintGlottis() { throw new System.NotImplementedException(); }
}
