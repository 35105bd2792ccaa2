/*
 * Holds the axis setup for a plot drawn inside a Windows Forms control: a linear abscissa, and an
 * ordinate kept in both a linear and a log form, with isLinearOrdinate choosing between them. The
 * constructor fills every domain with defaults, and init later binds the control and its pixel
 * margins. The three initX methods overwrite a whole domain struct field by field. getDimensions
 * turns the control size and margins into the plot rectangle, and getZoomFactors turns a linear
 * domain's limit bounds into per-step geometric zoom ratios.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public class Graph
{
    //---------------------------------------------------------------------------
    // Static definitions
    //---------------------------------------------------------------------------

    public struct LinearDomain
    {
        public PhysicalQuantityIndex quantity;         // physikalische Größe der Achse
        public double reference;                       // offset of zero and reference point
        public double scaleDivision;					// ticks = actual value / scaleDivision
        /// <summary>
        /// getZoomFactors uses the negative bounds only when negativeLimitMax is below zero, taking
        /// the ratio negativeLimitMin / negativeLimitMax; with both negative the ratio is positive,
        /// e.g. -100 / -1 = 100.
        /// </summary>
        public double negativeLimitMin;				// x-Wert links
        public double negativeLimitMax;				// x-Wert links
        public double negativeLimit;                   // userdefined negative limit for x-Values
        /// <summary>
        /// getZoomFactors uses the positive bounds only when positiveLimitMin is above zero, taking
        /// the ratio positiveLimitMax / positiveLimitMin, e.g. 1000 / 1 = 1000.
        /// </summary>
        public double positiveLimitMin;				// x-Wert rechts
        public double positiveLimitMax;				// x-Wert rechts
        public double positiveLimit;                   // userdefined positive limit for x-Values
        /// <summary>
        /// getZoomFactors uses this as the root of the limit ratio, so zooming from min to max
        /// takes this many equal multiplicative steps; as an int, zero makes the exponent 1.0 / 0
        /// positive infinity.
        /// </summary>
        public int numZoomSteps;               //  number of zooming steps from min to max
        public int postDecimalPositions;       //  number of decimals in graphics
        public bool useCgsUnit;                        // flag: with or without CGS value
        public bool useRelativeInscription;    //  actual value written above the diagram
        public bool showGrayLines;             //  refines the scale of the axes with gray
    }

    /// <summary>
    /// Counterpart of LinearDomain for the logarithmic ordinate: it keeps a lower and an upper
    /// level, each with its own min and max bounds, and a fixed zoomStep instead of a step count.
    /// </summary>
    public struct LogDomain
    {
        public double reference;				// y offset of zero and reference point
        public double scaleDivision;				// eingeschriebene Gradienten
        public double lowerLevelMin;				// Wert in dB unten links
        public double lowerLevelMax;				// Wert in dB unten links
        public double lowerLevel;				// Wert in dB unten links
        public double upperLevelMin;				// Wert in dB oben rechts
        public double upperLevelMax;				// Wert in dB oben rechts
        public double upperLevel;				// Wert in dB oben rechts
        public bool showGrayLines;				// falls true, graue Linien zw den schwarzen
        /// <summary>
        /// A given step size, unlike LinearDomain, where getZoomFactors derives the factor from the
        /// limits and numZoomSteps.
        /// </summary>
        public double zoomStep;					// Zoomschritt in dB
    }

    //---------------------------------------------------------------------------
    // Static  members
    //---------------------------------------------------------------------------

    private static NumberFormatInfo numberFormat = CultureInfo.InvariantCulture.NumberFormat;

    private static double EPSILON = 0.000001;

    //---------------------------------------------------------------------------
    // Private members
    //---------------------------------------------------------------------------

    private int leftMargin;
    private int rightMargin;
    /// <summary>
    /// Pixel insets, together with leftMargin above, that getDimensions subtracts from the
    /// control's size.
    /// </summary>
    private int bottomMargin;
    private int topMargin;
    /// <summary>
    /// Stays null until init; while null, getDimensions returns a 1x1 placeholder rectangle instead
    /// of reading control sizes.
    /// </summary>
    private Control control;

    //---------------------------------------------------------------------------
    //  Accessible members
    //---------------------------------------------------------------------------

    public Graph.LinearDomain abscissa;
    /// <summary>
    /// Both ordinate forms are stored and configured at all times; the flag below only says which
    /// one is current, and the initX methods never change it.
    /// </summary>
    public Graph.LinearDomain linearOrdinate;
    public Graph.LogDomain logOrdinate;
    public bool isLinearOrdinate;            // falls false -> logarithmic

    /// <summary>
    /// Placement flags, both true by default.
    /// </summary>
    public bool abscissaAtBottom;
    public bool ordinateAtLeftSide;

    //---------------------------------------------------------------------------
    // Constructor
    //---------------------------------------------------------------------------

    public Graph()
    {
        // Zero margins and no control until init is called.
        this.leftMargin = 0;
        this.rightMargin = 0;
        this.bottomMargin = 0;
        this.topMargin = 0;
        this.control = null;

        // Each min equals its max, so getZoomFactors gives 1.0 for both sides: the negative side
        // because negativeLimitMax is 0, the positive side because Pow(1/1, 1/10) = 1. The default
        // axis therefore has no zoom range.
        this.abscissa.quantity = PhysicalQuantityIndex.freqIdx;
        this.abscissa.reference = 0.0;
        this.abscissa.scaleDivision = 0.1;
        this.abscissa.negativeLimitMin = 0.0;
        this.abscissa.negativeLimitMax = 0.0;
        this.abscissa.negativeLimit = 0.0;
        this.abscissa.positiveLimitMin = 1.0;
        this.abscissa.positiveLimitMax = 1.0;
        this.abscissa.positiveLimit = 1.0;
        this.abscissa.numZoomSteps = 10;
        this.abscissa.useCgsUnit = false;
        this.abscissa.postDecimalPositions = 2;
        this.abscissa.useRelativeInscription = true;
        this.abscissa.showGrayLines = true;

        // Same defaults as the abscissa, including the 1.0 zoom factors.
        this.linearOrdinate.quantity = PhysicalQuantityIndex.freqIdx;
        this.linearOrdinate.reference = 0.0;
        this.linearOrdinate.scaleDivision = 0.1;
        this.linearOrdinate.negativeLimitMin = 0.0;
        this.linearOrdinate.negativeLimitMax = 0.0;
        this.linearOrdinate.negativeLimit = 0.0;
        this.linearOrdinate.positiveLimitMin = 1.0;
        this.linearOrdinate.positiveLimitMax = 1.0;
        this.linearOrdinate.positiveLimit = 1.0;
        this.linearOrdinate.numZoomSteps = 10;
        this.linearOrdinate.useCgsUnit = false;
        this.linearOrdinate.postDecimalPositions = 2;
        this.linearOrdinate.useRelativeInscription = true;
        this.linearOrdinate.showGrayLines = true;

        // Lower and upper levels are pinned at -20 and 20, each min equal to its max, so the
        // default log range cannot move.
        this.logOrdinate.reference = 1.0;
        this.logOrdinate.scaleDivision = 1.0;
        this.logOrdinate.lowerLevelMin = -20.0;
        this.logOrdinate.lowerLevelMax = -20.0;
        this.logOrdinate.lowerLevel = -20.0;
        this.logOrdinate.upperLevelMin = 20.0;
        this.logOrdinate.upperLevelMax = 20.0;
        this.logOrdinate.upperLevel = 20.0;
        this.logOrdinate.zoomStep = 10.0;
        this.logOrdinate.showGrayLines = true;

        // A new Graph shows the linear ordinate until the caller sets this flag to false.
        this.isLinearOrdinate = true;
        this.abscissaAtBottom = true;
        this.ordinateAtLeftSide = true;
    }

    //---------------------------------------------------------------------------
    // Initializers
    //---------------------------------------------------------------------------

    public void init(Control ctrl, int LeftMargin, int RightMargin,
        int TopMargin, int BottomMargin)
    {
        // Only stores the reference and values; margins are not checked against the control size,
        // so large margins can later give a negative width or height.
        this.control = ctrl;
        this.leftMargin = LeftMargin;
        this.rightMargin = RightMargin;
        this.topMargin = TopMargin;
        this.bottomMargin = BottomMargin;
    }

    //---------------------------------------------------------------------------

    public unsafe void getDimensions(int* x, int* y, int* w, int* h)
    {
        // Without a control the rectangle is at the origin with size 1x1, so width and height are
        // never zero. With a control of 400x300 and margins left 50, right 10, top 20, bottom 30,
        // the result is x=50, y=20, w=400-50-10=340, h=300-20-30=250; the size is read on each
        // call, so resizing is picked up.
        if (this.control == null)
        {
            *y = 0;
            *x = 0;
            *h = 1;
            *w = 1;
        }
        else
        {
            *x = this.leftMargin;
            *y = this.topMargin;
            *w = this.control.Width - this.leftMargin - this.rightMargin;
            *h = this.control.Height - this.topMargin - this.bottomMargin;
        }
    }

    //---------------------------------------------------------------------------

    public unsafe void getMargins(int* left, int* right,
        int* top, int* bottom)
    {
        *left = this.leftMargin;
        *right = this.rightMargin;
        *top = this.topMargin;
        *bottom = this.bottomMargin;
    }

    //---------------------------------------------------------------------------

    public void initAbscissa(PhysicalQuantityIndex quantity, double reference,
        double scaleDivision, double negativeLimitMin, double negativeLimitMax,
        double negativeLimit, double positiveLimitMin, double positiveLimitMax,
        double positiveLimit, int numZoomSteps, int postDecimalPositions,
        [MarshalAs(UnmanagedType.U1)] bool useCgsUnit,
        [MarshalAs(UnmanagedType.U1)] bool useRelativeInscription,
        [MarshalAs(UnmanagedType.U1)] bool showGrayLines)
    {
        // Every field is replaced with no checks, so a min above its max or a zero numZoomSteps is
        // stored as given. MarshalAs U1 makes each bool a single byte when the method is called
        // through interop.
        this.abscissa.quantity = quantity;
        this.abscissa.reference = reference;
        this.abscissa.scaleDivision = scaleDivision;
        this.abscissa.negativeLimitMin = negativeLimitMin;
        this.abscissa.negativeLimitMax = negativeLimitMax;
        this.abscissa.negativeLimit = negativeLimit;
        this.abscissa.positiveLimitMin = positiveLimitMin;
        this.abscissa.positiveLimitMax = positiveLimitMax;
        this.abscissa.positiveLimit = positiveLimit;
        this.abscissa.numZoomSteps = numZoomSteps;
        this.abscissa.postDecimalPositions = postDecimalPositions;
        this.abscissa.useCgsUnit = useCgsUnit;
        this.abscissa.useRelativeInscription = useRelativeInscription;
        this.abscissa.showGrayLines = showGrayLines;
    }

    //---------------------------------------------------------------------------

    public void initLinearOrdinate(PhysicalQuantityIndex quantity, double reference,
      double scaleDivision, double negativeLimitMin, double negativeLimitMax,
      double negativeLimit, double positiveLimitMin, double positiveLimitMax,
      double positiveLimit, int numZoomSteps, int postDecimalPositions,
      [MarshalAs(UnmanagedType.U1)] bool useCgsUnit,
      [MarshalAs(UnmanagedType.U1)] bool useRelativeInscription,
      [MarshalAs(UnmanagedType.U1)] bool showGrayLines)
    {
        // Same field-by-field replacement as initAbscissa; this does not switch the graph to the
        // linear ordinate.
        this.linearOrdinate.quantity = quantity;
        this.linearOrdinate.reference = reference;
        this.linearOrdinate.scaleDivision = scaleDivision;
        this.linearOrdinate.negativeLimitMin = negativeLimitMin;
        this.linearOrdinate.negativeLimitMax = negativeLimitMax;
        this.linearOrdinate.negativeLimit = negativeLimit;
        this.linearOrdinate.positiveLimitMin = positiveLimitMin;
        this.linearOrdinate.positiveLimitMax = positiveLimitMax;
        this.linearOrdinate.positiveLimit = positiveLimit;
        this.linearOrdinate.numZoomSteps = numZoomSteps;
        this.linearOrdinate.postDecimalPositions = postDecimalPositions;
        this.linearOrdinate.useCgsUnit = useCgsUnit;
        this.linearOrdinate.useRelativeInscription = useRelativeInscription;
        this.linearOrdinate.showGrayLines = showGrayLines;
    }

    //---------------------------------------------------------------------------

    public void initLogOrdinate(double reference,
        double scaleDivision, double lowerLevelMin, double lowerLevelMax,
        double lowerLevel, double upperLevelMin, double upperLevelMax,
        double upperLevel, [MarshalAs(UnmanagedType.U1)] bool showGrayLines, double zoomStep)
    {
        // Replaces the whole log domain without checks and leaves isLinearOrdinate unchanged.
        this.logOrdinate.reference = reference;
        this.logOrdinate.scaleDivision = scaleDivision;
        this.logOrdinate.lowerLevelMin = lowerLevelMin;
        this.logOrdinate.lowerLevelMax = lowerLevelMax;
        this.logOrdinate.lowerLevel = lowerLevel;
        this.logOrdinate.upperLevelMin = upperLevelMin;
        this.logOrdinate.upperLevelMax = upperLevelMax;
        this.logOrdinate.upperLevel = upperLevel;
        this.logOrdinate.showGrayLines = showGrayLines;
        this.logOrdinate.zoomStep = zoomStep;
    }

    //---------------------------------------------------------------------------
    // Scale handling
    //---------------------------------------------------------------------------

    private unsafe void getZoomFactors(ValueType domain,
        double* positiveZoomFactor, double* negativeZoomFactor)
    {
        // The domain arrives boxed as a ValueType and is unboxed as LinearDomain on each access,
        // so passing a boxed LogDomain throws InvalidCastException. If domain is null, neither
        // output is written.
        if (domain != null)
        {
            // Negative side, e.g. negativeLimitMin -100, negativeLimitMax -1, numZoomSteps 2:
            // Pow(100, 0.5) = 10 per step. A max of zero or above gives 1.0, meaning no zoom.
            if (((Graph.LinearDomain)domain).negativeLimitMax < 0.0)
            {
                *negativeZoomFactor = Math.Pow(((Graph.LinearDomain)domain).negativeLimitMin /
                    ((Graph.LinearDomain)domain).negativeLimitMax,
                    1.0 / ((Graph.LinearDomain)domain).numZoomSteps);
            }
            else
            {
                *negativeZoomFactor = 1.0;
            }

            // Positive side, e.g. positiveLimitMin 1, positiveLimitMax 1000, numZoomSteps 3:
            // Pow(1000, 1/3) = 10 per step. A min of zero or below gives 1.0, which also avoids
            // dividing by zero.
            if (((Graph.LinearDomain)domain).positiveLimitMin > 0.0)
            {
                *positiveZoomFactor = Math.Pow(((Graph.LinearDomain)domain).positiveLimitMax /
                    ((Graph.LinearDomain)domain).positiveLimitMin,
                    1.0 / ((Graph.LinearDomain)domain).numZoomSteps);
            }
            else
            {
                *positiveZoomFactor = 1.0;
            }
        }
    }

    //---------------------------------------------------------------------------
}
