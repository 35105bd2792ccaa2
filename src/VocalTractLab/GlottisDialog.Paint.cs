namespace VocalTractLab
{
    public partial class GlottisDialog
    {
        public static void paintGlottis() { throw new System.NotImplementedException(); }
    }
}
