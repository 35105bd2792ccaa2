public unsafe partial class PulseDialog
{
    private void paintPulse() { throw new System.NotImplementedException(); }
}
