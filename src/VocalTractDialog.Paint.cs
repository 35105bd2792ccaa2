public partial class VocalTractDialog
{
    /// <summary> Draws the glottis of the time-domain model, if the dialog is open. </summary>
    public static unsafe void paintGlottis()
    {
        if (instance != null) VocalTractLab.GlottisDialog.drawGlottis(&TDS_View.tdsModel->theGlottis, instance.picGlottis);
    }
}
