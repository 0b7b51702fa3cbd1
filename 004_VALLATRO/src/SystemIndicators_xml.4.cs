/*
 * Defines five chart indicators. Each is a formula class whose Run assigns the data provider
 * before any series is read, picks a pane, and returns a package of named output series derived
 * from closing prices. Two indicators work from bands made of a moving average plus or minus a
 * multiple of STDP: one compares a short and a long band pair, and the other sorts the close's
 * position inside a 20-bar band into numbered buckets. The other three overlay moving averages on
 * the main pane or plot a scaled two-bar change of twelve exponential averages. Constructors
 * register parameters under the same names as the public fields that Run reads, so the names must
 * stay matched.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
[UserCategory("Bollinger Bands")]
[PanePlacement(Overlay = false)]
public class BB_Trend : FormulaBase
{
    /// <summary>
    /// Bar count for the short band's average and deviation.
    /// </summary>
    public double N;
    /// <summary>
    /// Width multiplier applied to STDP for both the short and the long bands.
    /// </summary>
    public double P;
    /// <summary>
    /// Bar count for the long band's average and deviation.
    /// </summary>
    public double Q;

    public BB_Trend()
    {
        AddParam("N", "20", "1", "10000", "", FormulaParamType.FPT_Single);
        AddParam("P", "2", "1", "10000", "", FormulaParamType.FPT_Single);
        AddParam("Q", "50", "1", "10000", "", FormulaParamType.FPT_Single);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        // The provider must be set first, because CLOSE and every function below read bars through
        // it.
        DataProvider = DP;
        PANE("SUB");
        var MIDST = MA(CLOSE, N); MIDST.Name = "MIDST";
        var MIDLT = MA(CLOSE, Q); MIDLT.Name = "MIDLT";
        // The short bands sit P deviations from MIDST. With MIDST 100, a deviation of 2 and P 2,
        // they are 104 and 96.
        var UPPERST = MIDST + P * STDP(CLOSE, N); UPPERST.Name = "UPPERST";
        var LOWERST = MIDST - P * STDP(CLOSE, N); LOWERST.Name = "LOWERST";
        // The long bands use the same multiplier P but take the Q-bar average and deviation. With
        // MIDLT 95 and a deviation of 3, they are 101 and 89.
        var UPPERLT = MIDLT + P * STDP(CLOSE, Q); UPPERLT.Name = "UPPERLT";
        var LOWERLT = MIDLT - P * STDP(CLOSE, Q); LOWERLT.Name = "LOWERLT";
        // The absolute gaps between matching short and long bands. In the example, UPPER is
        // |104-101| = 3 and LOWER is |96-89| = 7.
        var UPPER = ABS(UPPERST - UPPERLT); UPPER.Name = "UPPER";
        var LOWER = ABS(LOWERST - LOWERLT); LOWER.Name = "LOWER";
        // A positive value means the lower bands are further apart than the upper ones. Dividing
        // by MIDST scales the result by price, so the example gives (7-3)/100 = 0.04.
        var BBTrend = (LOWER - UPPER) / MIDST; BBTrend.Name = "BBTrend";
        BBTrend.SetAttrs("colorstick");
        // A one-element double array holds 0, so this draws a single horizontal reference line at
        // zero for the colour sticks to rise from or fall below.
        SETHLINE(new double[1]);
        // Only BBTrend is output. The band series are intermediate.
        return new FormulaPackage(new[] { BBTrend }, "");
    }

    public override string LongName => "";
    public override string Description => "";
}

[UserCategory("Bollinger Bands")]
[PanePlacement(Overlay = false)]
public class BB_PctBBuckets : FormulaBase
{
    /// <summary>
    /// This class has no parameters. The 20-bar window and 2-deviation width are fixed in the code.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;
        PANE("SUB");
        var MID = MA(CLOSE, 20); MID.Name = "MID";
        var UPPER = MID + 2 * STDP(CLOSE, 20); UPPER.Name = "UPPER";
        var LOWER = MID - 2 * STDP(CLOSE, 20); LOWER.Name = "LOWER";
        // B is the close's position inside the band: 0 at LOWER, 1 at UPPER, below 0 or above 1
        // outside it. With MID 100, a deviation of 2 and C 103, B is (103-96)/(104-96) = 0.875.
        var B = (C - LOWER) / (UPPER - LOWER); B.Name = "B";
        // The twelve flags split B into non-overlapping ranges that are closed at their upper end.
        // So B exactly 0.1 falls in b1, not b2, and at most one flag holds on any bar.
        var b0 = B <= 0; b0.Name = "b0";
        var b1 = B > 0 & B <= 0.1; b1.Name = "b1";
        var b2 = B > 0.1 & B <= 0.2; b2.Name = "b2";
        var b3 = B > 0.2 & B <= 0.3; b3.Name = "b3";
        var b4 = B > 0.3 & B <= 0.4; b4.Name = "b4";
        var b5 = B > 0.4 & B <= 0.5; b5.Name = "b5";
        var b6 = B > 0.5 & B <= 0.6; b6.Name = "b6";
        var b7 = B > 0.6 & B <= 0.7; b7.Name = "b7";
        var b8 = B > 0.7 & B <= 0.8; b8.Name = "b8";
        var b9 = B > 0.8 & B <= 0.9; b9.Name = "b9";
        var b10 = B > 0.9 & B <= 1; b10.Name = "b10";
        var b11 = B > 1; b11.Name = "b11";
        // BNUM weights each flag by its bucket index, with a flag counting as 1 when true and 0
        // when false. This collapses the twelve flags into one bucket number from 0 to 11, and the
        // example's 0.875 gives 9. b0 times 0 adds nothing; it is there only to keep the pattern
        // uniform.
        var BNUM = b0 * 0 + b1 * 1 + b2 * 2 + b3 * 3 + b4 * 4 + b5 * 5 + b6 * 6 + b7 * 7 + b8 * 8 + b9 * 9 + b10 * 10 + b11 * 11; BNUM.Name = "BNUM";
        // Every flag and the combined number are output, so renaming or reordering them changes
        // what the chart lists.
        return new FormulaPackage(new[] { b0, b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11, BNUM }, "");
    }

    public override string LongName => "Bollinger %B Bucket Number";
    public override string Description => "";
}

[UserCategory("Pat Rennick")]
[PanePlacement(Overlay = true)]
public class DM_MAs : FormulaBase
{
    /// <summary>
    /// Period for the single exponential average. The other three fields are simple-average
    /// periods.
    /// </summary>
    public double EMA1;
    public double SMA2;
    public double SMA3;
    public double SMA4;

    public DM_MAs()
    {
        AddParam("EMA1", "8", "1", "10000", "", FormulaParamType.FPT_Single);
        AddParam("SMA2", "20", "0", "10000", "", FormulaParamType.FPT_Single);
        AddParam("SMA3", "50", "1", "10000", "", FormulaParamType.FPT_Single);
        AddParam("SMA4", "200", "0", "10000", "", FormulaParamType.FPT_Single);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;
        // Drawn on the main price pane, so the averages overlay the bars.
        PANE("MAIN");
        // Each average gets its own colour and a width of 2, which tells the four lines apart.
        // Variable names follow the default periods, not the parameter values actually used.
        var EMA8 = EMA(C, EMA1); EMA8.SetAttrs("colorred,width2");
        var MA20 = MA(C, SMA2); MA20.SetAttrs("colorgreen,width2");
        var MA50 = MA(C, SMA3); MA50.SetAttrs("colormagenta,width2");
        var MA200 = MA(C, SMA4); MA200.SetAttrs("colorcyan,width2");
        return new FormulaPackage(new[] { EMA8, MA20, MA50, MA200 }, "");
    }

    public override string LongName => "Pat Rennick Moving Average Set";
    public override string Description => "";
}

[UserCategory("Daryl Guppy")]
[PanePlacement(Overlay = true)]
public class GMMA : FormulaBase
{
    /// <summary>
    /// P1 to P12 are the periods of twelve exponential averages of the close. With the defaults, P1
    /// to P6 are short periods (3 to 15) and P7 to P12 are longer ones (30 to 60).
    /// </summary>
    public double P1;
    public double P2;
    public double P3;
    public double P4;
    public double P5;
    public double P6;
    public double P7;
    public double P8;
    public double P9;
    public double P10;
    public double P11;
    public double P12;

    public GMMA()
    {
        AddParam("P1", "3", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P2", "5", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P3", "8", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P4", "10", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P5", "12", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P6", "15", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P7", "30", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P8", "35", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P9", "40", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P10", "45", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P11", "50", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P12", "60", "0", "300", "", FormulaParamType.FPT_Single);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;
        PANE("MAIN");
        // The first six averages are drawn blue and the last six black. That splits the ribbon
        // into the short and long groups by colour, so changing a period across that boundary
        // keeps its old colour.
        var MA1 = EMA(CLOSE, P1); MA1.Name = "MA1"; MA1.SetAttrs("width1,colorblue");
        var MA2 = EMA(CLOSE, P2); MA2.Name = "MA2"; MA2.SetAttrs("width1,colorblue");
        var MA3 = EMA(CLOSE, P3); MA3.Name = "MA3"; MA3.SetAttrs("width1,colorblue");
        var MA4 = EMA(CLOSE, P4); MA4.Name = "MA4"; MA4.SetAttrs("width1,colorblue");
        var MA5 = EMA(CLOSE, P5); MA5.Name = "MA5"; MA5.SetAttrs("width1,colorblue");
        var MA6 = EMA(CLOSE, P6); MA6.Name = "MA6"; MA6.SetAttrs("width1,colorblue");
        var MA7 = EMA(CLOSE, P7); MA7.Name = "MA7"; MA7.SetAttrs("width1,colorblack");
        var MA8 = EMA(CLOSE, P8); MA8.Name = "MA8"; MA8.SetAttrs("width1,colorblack");
        var MA9 = EMA(CLOSE, P9); MA9.Name = "MA9"; MA9.SetAttrs("width1,colorblack");
        var MA10 = EMA(CLOSE, P10); MA10.Name = "MA10"; MA10.SetAttrs("width1,colorblack");
        var MA11 = EMA(CLOSE, P11); MA11.Name = "MA11"; MA11.SetAttrs("width1,colorblack");
        var MA12 = EMA(CLOSE, P12); MA12.Name = "MA12"; MA12.SetAttrs("width1,colorblack");
        return new FormulaPackage(new[] { MA1, MA2, MA3, MA4, MA5, MA6, MA7, MA8, MA9, MA10, MA11, MA12 }, "");
    }

    public override string LongName => "Guppy Multiple Moving Average";
    public override string Description => "A ribbon of 4 moving averages";
}

[UserCategory("Daryl Guppy")]
[PanePlacement(Overlay = false)]
public class GMMASlope : FormulaBase
{
    /// <summary>
    /// These are the same twelve period parameters as the ribbon class, so both default to matching
    /// averages.
    /// </summary>
    public double P1;
    public double P2;
    public double P3;
    public double P4;
    public double P5;
    public double P6;
    public double P7;
    public double P8;
    public double P9;
    public double P10;
    public double P11;
    public double P12;

    public GMMASlope()
    {
        AddParam("P1", "3", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P2", "5", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P3", "8", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P4", "10", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P5", "12", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P6", "15", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P7", "30", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P8", "35", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P9", "40", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P10", "45", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P11", "50", "0", "300", "", FormulaParamType.FPT_Single);
        AddParam("P12", "60", "0", "300", "", FormulaParamType.FPT_Single);
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;
        // Plotted in a separate pane, because slope values are not on the price scale.
        PANE("SUB");
        // Each average is built only as input to its slope and is not output.
        var MA_1 = EMA(CLOSE, P1); MA_1.Name = "MA1";
        // RORPCT is taken over 2 bars of the average and multiplied by 252. The colour split
        // matches the ribbon, with blue for the six short periods and black for the six long ones.
        var Slope1 = RORPCT(MA_1, 2) * 252; Slope1.Name = "S1"; Slope1.SetAttrs("width2,colorblue");
        var MA_2 = EMA(CLOSE, P2); MA_2.Name = "MA2";
        var Slope2 = RORPCT(MA_2, 2) * 252; Slope2.Name = "S2"; Slope2.SetAttrs("width2,colorblue");
        var MA_3 = EMA(CLOSE, P3); MA_3.Name = "MA3";
        var Slope3 = RORPCT(MA_3, 2) * 252; Slope3.Name = "S3"; Slope3.SetAttrs("width2,colorblue");
        var MA_4 = EMA(CLOSE, P4); MA_4.Name = "MA4";
        var Slope4 = RORPCT(MA_4, 2) * 252; Slope4.Name = "S4"; Slope4.SetAttrs("width2,colorblue");
        var MA_5 = EMA(CLOSE, P5); MA_5.Name = "MA5";
        var Slope5 = RORPCT(MA_5, 2) * 252; Slope5.Name = "S5"; Slope5.SetAttrs("width2,colorblue");
        var MA_6 = EMA(CLOSE, P6); MA_6.Name = "MA6";
        var Slope6 = RORPCT(MA_6, 2) * 252; Slope6.Name = "S6"; Slope6.SetAttrs("width2,colorblue");
        var MA_7 = EMA(CLOSE, P7); MA_7.Name = "MA7";
        var Slope7 = RORPCT(MA_7, 2) * 252; Slope7.Name = "S7"; Slope7.SetAttrs("width2,colorblack");
        var MA_8 = EMA(CLOSE, P8); MA_8.Name = "MA8";
        var Slope8 = RORPCT(MA_8, 2) * 252; Slope8.Name = "S8"; Slope8.SetAttrs("width2,colorblack");
        var MA_9 = EMA(CLOSE, P9); MA_9.Name = "MA9";
        var Slope9 = RORPCT(MA_9, 2) * 252; Slope9.Name = "S9"; Slope9.SetAttrs("width2,colorblack");
        var MA_10 = EMA(CLOSE, P10); MA_10.Name = "MA10";
        var Slope10 = RORPCT(MA_10, 2) * 252; Slope10.Name = "S10"; Slope10.SetAttrs("width2,colorblack");
        var MA_11 = EMA(CLOSE, P11); MA_11.Name = "MA11";
        var Slope11 = RORPCT(MA_11, 2) * 252; Slope11.Name = "S11"; Slope11.SetAttrs("width2,colorblack");
        var MA_12 = EMA(CLOSE, P12); MA_12.Name = "MA12";
        var Slope12 = RORPCT(MA_12, 2) * 252; Slope12.Name = "S12"; Slope12.SetAttrs("width2,colorblack");
        // Only the twelve slope series are returned, in period order S1 to S12.
        return new FormulaPackage(new[] { Slope1, Slope2, Slope3, Slope4, Slope5, Slope6, Slope7, Slope8, Slope9, Slope10, Slope11, Slope12 }, "");
    }

    public override string LongName => "Guppy Multiple Moving Average Slope";
    public override string Description => "A ribbon of 4 moving averages";
}
}
