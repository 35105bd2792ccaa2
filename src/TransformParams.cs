/// <summary>
/// This class holds various parameters that are necessary for the transformations of the audio signal of the acoustic track.
/// </summary>
public class TransformParams
{
    /// <summary>
    /// These are mutable statics, not constants. unitIsHz() tests the literal values 0 to 2, so
    /// changing a number here breaks that test.
    /// </summary>
    public static int NORMAL_SPECTRUM = 0;
    public static int SMOOTHED_SPECTRUM = 1;
    public static int LPC_SPECTRUM = 2;
    public static int ACF = 3;
    public static int MODIFIED_ACF = 4;
    public static int CEPSTRUM = 5;
    public static int TRANSFORM1 = 6;
    public static int TRANSFORM2 = 7;

    public static int RECTANGULAR_WINDOW = 0;
    public static int HAMMING_WINDOW = 1;
    public static int GAUSSIAN_WINDOW = 2;

    public int type;                // type of transformation
    /// <summary>
    /// Field units are given in samples ("_pt"), not seconds.
    /// </summary>
    public int lifterSize_pt;       // lifter length for cepstral analysis
    public int numLPCPoles;         // number of LPC parameters
    public int windowLength_pt;     // window length in points
    public int timeStep_pt;         // time step in points
    public int windowShape;         // window shape: rectangular, Hamming or Gaussian window
    public int track;           // The audio track being processed.

    public bool applyLowpassFilter;
    public double cutoffFreq;


    /// <summary>
    /// Constructor
    /// </summary>
    public TransformParams()
    {
        type = 0;
        lifterSize_pt = 50;
        numLPCPoles = 8;
        windowLength_pt = 512;
        timeStep_pt = 110;
        windowShape = HAMMING_WINDOW;
        track = 0;

        applyLowpassFilter = false;
        // The dialog's scroll bar tops out at 8000, so this default is at the top of that range.
        cutoffFreq = 8000;
    }

    /// <summary>
    /// Get the window length in samples by rounding up the frame length to the next power of 2
    /// </summary>
    public int getFrameLength_pt()
    {
        // For example, 512 gives 512, 500 gives 512, and 1 gives 1.
        return 1 << getFrameLengthExponent();
    }

    /// <summary>
    /// Get the exponent of the next power of 2 that is not smaller than the window length
    /// </summary>
    public int getFrameLengthExponent()
    {
        // This method also writes the clamped value back into windowLength_pt, so calling it can
        // change the stored window length.
        int maxDegree = 0;

        if (windowLength_pt < 1)
            windowLength_pt = 1;

        // With the cap of 22050, the largest exponent is 15, giving a frame of 32768 points.
        if (windowLength_pt > 22050)
            windowLength_pt = 22050;

        // A length of 1 skips the loop and keeps exponent 0, so the frame is 2^0 = 1.
        if (windowLength_pt > 1)
        {
            int i = windowLength_pt;

            // The loop finds the smallest k with 2^k >= windowLength_pt. For example, 300 gives 9,
            // since 2^8 = 256 < 300 <= 512.
            do
            {
                maxDegree++;
            }
            while ((1 << maxDegree) < i);
        }

        return maxDegree;
    }

    /// <summary>
    /// Returns true if the unit of the x-axis is "Hz", false otherwise
    /// </summary>
    public bool unitIsHz()
    {
        // Spectrum kinds use a frequency axis. ACF, MODIFIED_ACF, CEPSTRUM and the two TRANSFORM
        // kinds return false.
        switch (type)
        {
            case 0: // NORMAL_SPECTRUM:
            case 1: // SMOOTHED_SPECTRUM:
            case 2: // LPC_SPECTRUM:
                return true;
        }

        return false;
    }

    /// <summary>
    /// Copy all variables from the provided TransformParams object.
    /// </summary>
    /// <param name="p">Provided TransformParams object.</param>
    public void op_Assign(TransformParams p)
    {
        // This is a field-by-field copy. Any field added to the class must also be copied here, or
        // it keeps its old value.
        type = p.type;
        lifterSize_pt = p.lifterSize_pt;
        numLPCPoles = p.numLPCPoles;
        windowLength_pt = p.windowLength_pt;
        timeStep_pt = p.timeStep_pt;
        windowShape = p.windowShape;
        track = p.track;

        applyLowpassFilter = p.applyLowpassFilter;
        cutoffFreq = p.cutoffFreq;
    }
}
