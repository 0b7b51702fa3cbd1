/*
 * Defines scan formulas, each a FormulaBase subclass whose constructor registers tunable
 * parameters and whose Run builds boolean series from price, volume and indicator data and returns
 * them in a FormulaPackage. Every Run first stores the supplied data provider, then derives
 * intermediate series, names them, and combines comparisons with & into one event series. Some
 * scans call other formulas by text through FML, including scans in this file: the four ranking
 * scans look up the "Event" output of PocketPivot or ReversePivot, so those class names and output
 * names must stay in step with the lookup strings. Parameters are public double fields whose names
 * match the strings given to AddParam.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Scan
{
    /// <summary>
    /// Flags bars where SARTURN of the three parameters equals -1; all three are registered as
    /// LOOKBACK parameters with defaults 10, 2 and 20.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class SARS : FormulaBase
    {
        public double N;
        public double STEP;
        public double MAXP;

        public SARS()
        {
            // Custom Parameter syntax: public variables can be declared and read into from the NonTA Formula dialog box.
            //                                  NAME        DEFAULT  MIN   MAX   STEP  PARAM TYPE
            AddParam("N", "10", "1", "100", "", FormulaParamType.LOOKBACK);
            // STEP and MAXP share the 1 to 100 range, and their values are passed to SARTURN
            // unchanged, with no scaling here.
            AddParam("STEP", "2", "1", "100", "", FormulaParamType.LOOKBACK);
            AddParam("MAXP", "20", "1", "100", "", FormulaParamType.LOOKBACK);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series is requested, as in every Run below.
            DataProvider = DP;
            // The comparison with -1 is exact, so the event is true only on bars where SARTURN
            // returns exactly -1 and false for 0, 1 or any other value.
            FormulaData result = (SARTURN(N, STEP, MAXP) == -1);
            result.Name = "Event";

            return new FormulaPackage(new FormulaData[] { result }, "");
        }

        public override string LongName { get { return "Parabolic SAR Sell Signal"; } }
        public override string Description { get { return "An JalveVel event is generated whenever the Parabolic SAR indicator flips from being below the stock prices to above."; } }
    }

    /// <summary>
    /// Emits an event when the three-bar moving average of the formula LRPctAnnSlopeChg(N) meets
    /// CROSS with zero as the first argument; LRSlopeTrough is the same pipeline with the CROSS
    /// arguments swapped.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class LRSlopePeak : FormulaBase
    {
        public double N;

        public LRSlopePeak()
        {
            // Custom Parameter syntax: public variables can be declared and read into from the NonTA Formula dialog box.
            //                              NAME DEFAULT  MIN   MAX   STEP  PARAM TYPE
            AddParam("N", "20", "1", "10000", "", FormulaParamType.LOOKBACK);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // The parameter appears only inside the formula text, so the compiler does not check
            // it against the field N.
            FormulaData StkGrowthRate = FML("LRPctAnnSlopeChg(N)");
            StkGrowthRate.Name = "SlopeChg";
            // The 3-bar average smooths the slope change: values 0.3, -0.1 and -0.5 average to
            // -0.1.
            FormulaData MAStkGrowthRate = MA(StkGrowthRate, 3);
            MAStkGrowthRate.Name = "MASlopeChg";
            FormulaData evt = CROSS(0, MAStkGrowthRate);
            evt.Name = "event";
            // The peak event is marked red; the trough scan uses green, which is the only output
            // difference besides the CROSS order.
            evt.SetAttrs("colorred");
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Linear Regression Slope Peak"; } }
        public override string Description { get { return "N Bar Linear Regression Slope peak"; } }
    }

    /// <summary>
    /// Mirror of LRSlopePeak: same smoothed slope series, but the average is passed as the first
    /// CROSS argument and zero as the second.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class LRSlopeTrough : FormulaBase
    {
        public double N;

        public LRSlopeTrough()
        {
            // Custom Parameter syntax: public variables can be declared and read into from the NonTA Formula dialog box.
            //                              NAME DEFAULT  MIN   MAX   STEP  PARAM TYPE
            AddParam("N", "20", "1", "10000", "", FormulaParamType.LOOKBACK);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData StkGrowthRate = FML("LRPctAnnSlopeChg(N)");
            StkGrowthRate.Name = "SlopeChg";
            FormulaData MAStkGrowthRate = MA(StkGrowthRate, 3);
            MAStkGrowthRate.Name = "MASlopeChg";
            FormulaData evt = CROSS(MAStkGrowthRate, 0);
            evt.Name = "event";
            evt.SetAttrs("colorgreen");
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Linear Regression Slope Trough"; } }
        public override string Description { get { return "N Bar Linear Regression Slope peak"; } }
    }

    /// <summary>
    /// Detects a turn in HULLMA of close: the middle of the last three values is strictly lower
    /// than both neighbours.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class HULLMA_UP : FormulaBase
    {
        public double N;

        public HULLMA_UP()
        {
            // Custom Parameter syntax: public variables can be declared and read into from the NonTA Formula dialog box.
            //                              NAME DEFAULT  MIN   MAX   STEP  PARAM TYPE
            AddParam("N", "8", "1", "10000", "", FormulaParamType.LOOKBACK);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData HA = HULLMA(C, N);
            HA.Name = "HMA";
            // REF shifts the series back, so HA1 and HA2 are the values one and two bars before
            // the current bar.
            FormulaData HA1 = REF(HA, 1);
            HA1.Name = "HMA1";
            FormulaData HA2 = REF(HA, 2);
            HA2.Name = "HMA2";
            // Both comparisons are strict: HMA values 10, 9, 9.5 (two bars ago, one bar ago, now)
            // give 10 > 9 and 9 < 9.5, an event, while 10, 9, 9 gives none because the last value
            // did not rise.
            FormulaData evt = (HA2 > HA1) & (HA1 < HA);
            evt.Name = "event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Hull Moving Average Turning Up"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Mirror of HULLMA_UP, firing when the middle of the last three HULLMA values is strictly
    /// higher than both neighbours.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class HULLMA_DN : FormulaBase
    {
        public double N;

        public HULLMA_DN()
        {
            // Custom Parameter syntax: public variables can be declared and read into from the NonTA Formula dialog box.
            //                              NAME DEFAULT  MIN   MAX   STEP  PARAM TYPE
            AddParam("N", "8", "1", "10000", "", FormulaParamType.LOOKBACK);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData HA = HULLMA(C, N);
            HA.Name = "HMA";
            FormulaData HA1 = REF(HA, 1);
            HA1.Name = "HMA1";
            FormulaData HA2 = REF(HA, 2);
            HA2.Name = "HMA2";
            // With HMA 9, 10, 9.5 both tests hold and the event fires; a flat top such as 9, 10,
            // 10 does not.
            FormulaData evt = (HA2 < HA1) & (HA1 > HA);
            evt.Name = "event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Hull Moving Average Turning Down"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Compares a short and a long moving average taken from weekly formulas, with a percentage
    /// band built around the long average.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class WeeklyMACrossUpPct : FormulaBase
    {
        public double SHORTPERIOD;
        public double LONGPERIOD;
        public double X;

        public WeeklyMACrossUpPct()
        {
            // Custom Parameter syntax: public variables can be declared and read into from the NonTA Formula dialog box.
            //                              NAME DEFAULT  MIN   MAX   STEP  PARAM TYPE
            AddParam("SHORTPERIOD", "20", "1", "10000", "", FormulaParamType.LOOKBACK);
            AddParam("LONGPERIOD", "50", "1", "10000", "", FormulaParamType.LOOKBACK);
            // X is a percentage with a minimum of 0; at 0 both bands equal MA2 and the scan
            // reduces to a plain crossing of the two averages.
            AddParam("X", "1", "0", "10000", "", FormulaParamType.LOOKBACK);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // The periods appear only by name inside the formula text, which the compiler does not
            // check against the fields.
            FormulaData MA1 = FML("MA(SHORTPERIOD)#WEEK1");
            MA1.Name = "MA1";
            FormulaData MA2 = FML("MA(LONGPERIOD)#WEEK1");
            MA2.Name = "MA2";
            // X is a double, so X / 100 is not integer division: with X = 1 and MA2 = 50 the lower
            // band is 49.5 and the upper band 50.5.
            FormulaData MALOWERBAND = MA2 * (1 - X / 100);
            MALOWERBAND.Name = "MALOWERBAND";
            FormulaData MAUPPERBAND = MA2 * (1 + X / 100);
            MAUPPERBAND.Name = "MAUPPERBAND";
            // The event uses the upper band, with MA1 as the first CROSS argument.
            FormulaData evt = CROSS(MA1, MAUPPERBAND);
            evt.Name = "event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Scans for a short and long term weekly moving average crossing up by more than x percent"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Same series as WeeklyMACrossUpPct; only the final CROSS differs.
    /// </summary>
    [UserCategory("Indicator Scans")]
    public class WeeklyMACrossDnPct : FormulaBase
    {
        public double SHORTPERIOD;
        public double LONGPERIOD;
        public double X;

        public WeeklyMACrossDnPct()
        {
            // Custom Parameter syntax: public variables can be declared and read into from the NonTA Formula dialog box.
            //                              NAME DEFAULT  MIN   MAX   STEP  PARAM TYPE
            AddParam("SHORTPERIOD", "20", "1", "10000", "", FormulaParamType.LOOKBACK);
            AddParam("LONGPERIOD", "50", "1", "10000", "", FormulaParamType.LOOKBACK);
            AddParam("X", "1", "0", "10000", "", FormulaParamType.LOOKBACK);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MA1 = FML("MA(SHORTPERIOD)#WEEK1");
            MA1.Name = "MA1";
            FormulaData MA2 = FML("MA(LONGPERIOD)#WEEK1");
            MA2.Name = "MA2";
            FormulaData MALOWERBAND = MA2 * (1 - X / 100);
            MALOWERBAND.Name = "MALOWERBAND";
            FormulaData MAUPPERBAND = MA2 * (1 + X / 100);
            MAUPPERBAND.Name = "MAUPPERBAND";
            // Here the lower band is the first CROSS argument and MA1 the second, the reverse of
            // the order used with the upper band in the up scan.
            FormulaData evt = CROSS(MALOWERBAND, MA1);
            evt.Name = "event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Scans for a short and long term weekly moving average crossing up by more than x percent"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Fires where the bar date meets CROSS against a fixed date built from the Y, M and D
    /// parameters; the attribute and the TIMEFRAMES call carry the same "&gt;=D" expression.
    /// </summary>
    [UserCategory("Indicator Scans")]
    [Timeframes(Expression = ">=D")]
    public class DateCross : FormulaBase
    {
        public double Y;
        public double M;
        public double D;

        public DateCross()
        {
            // Custom Parameter syntax: public variables can be declared and read into from the NonTA Formula dialog box.
            //                              NAME DEFAULT  MIN   MAX   STEP  PARAM TYPE
            AddParam("Y", "2001", "0", "10000", "", FormulaParamType.LOOKBACK);
            AddParam("M", "1", "1", "12", "", FormulaParamType.LOOKBACK);
            // M and D are bounded to 1..12 and 1..31 separately, and the combination is passed to
            // OADATE as given.
            AddParam("D", "1", "1", "31", "", FormulaParamType.LOOKBACK);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // Called at the start of Run, before the date series is read, and repeats the class
            // attribute's expression, so changing one without the other leaves them out of step.
            TIMEFRAMES(">=D");

            // DATE is compared with a single value from OADATE, so the second argument is constant
            // across all bars.
            FormulaData evt = CROSS(DATE, OADATE(Y, M, D));
            evt.Name = "event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Generates an event when the date crosses a threshold date"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Flags up-closing bars where the formula VOGPDV(N) is above 100.
    /// </summary>
    [UserCategory("Morales & Kacher")]
    public class MK_PP : FormulaBase
    {
        public double N;

        public MK_PP()
        {
            // Custom Parameter syntax: public variables can be declared and read into from the NonTA Formula dialog box.
            // NAME DEFAULT  MIN   MAX   STEP  PARAM TYPE
            AddParam("N", "10", "1", "1000", "", FormulaParamType.LOOKBACK);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData v1 = FML("VOGPDV(N)");
            // The 100 threshold is strict, so a value of exactly 100 does not qualify.
            FormulaData cond1 = v1 > 100;
            cond1.Name = "cond1";
            // cond2 needs a strictly higher close than the previous bar; an unchanged close fails.
            FormulaData cond2 = C > REF(C, 1);
            cond2.Name = "cond2";
            FormulaData evt = cond1 & cond2;
            evt.Name = "event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Pocket Pivot"; } }
        public override string Description { get { return "Detects Pocket Pivots as described by Morales and Kacher. Detects the pure volume signature plus stock must be greater than the 50 day Moving average."; } }
    }

    /// <summary>
    /// Mirror of MK_PP: VOGPUV(N) above 100 on a bar whose close is strictly lower than the
    /// previous close.
    /// </summary>
    [UserCategory("Morales & Kacher")]
    public class MK_PP_REV : FormulaBase
    {
        public double N;

        public MK_PP_REV()
        {
            // Custom Parameter syntax: public variables can be declared and read into from the NonTA Formula dialog box.
            // NAME DEFAULT  MIN   MAX   STEP  PARAM TYPE
            AddParam("N", "10", "1", "1000", "", FormulaParamType.LOOKBACK);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData v1 = FML("VOGPUV(N)");
            FormulaData cond1 = v1 > 100;
            cond1.Name = "cond1";
            FormulaData cond2 = C < REF(C, 1);
            cond2.Name = "cond2";
            FormulaData evt = cond1 & cond2;
            evt.Name = "event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Reverse Pocket Pivot"; } }
        public override string Description { get { return "Detects Reverse Pocket Pivots. Detects the pure volume signature plus stock must be less than the 50 day Moving average."; } }
    }



    /// <summary>
    /// Takes no parameters; flags an opening gap above the prior close larger than three quarters
    /// of ATR(40) on a bar where VFACT(50) exceeds 1.5.
    /// </summary>
    [UserCategory("Morales & Kacher")]
    public class MK_BGU : FormulaBase
    {

        public MK_BGU()
        {
            // No Custom Parameters: the Parameter Tuner dialog box will not appear when applying this Formula
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ATR_40 = FML("ATR(40)");
            ATR_40.Name = "ATR";
            // GAP is measured from the current open to the previous close.
            FormulaData GAP = O - REF(C, 1);
            GAP.Name = "GAP";
            // With ATR 2 the threshold is 1.5: a prior close of 50 and an open of 51.6 give a gap
            // of 1.6 and pass, while an open of 51.5 gives exactly 1.5 and fails because the test
            // is strict.
            FormulaData cond1 = GAP > 0.75 * ATR_40;
            cond1.Name = "cond1";
            FormulaData VFACT_50 = FML("VFACT(50)");
            // Also strict, so a VFACT of exactly 1.50 fails.
            FormulaData cond2 = VFACT_50 > 1.50;
            cond2.Name = "cond2";
            FormulaData evt = cond1 & cond2;
            evt.Name = "event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Buyable Gap Up"; } }
        public override string Description { get { return "Morales and Kacher Buyable Gap up criteria."; } }
    }

    /// <summary>
    /// Builds setup, trigger and reset conditions from a moving-average crossing and hands them to
    /// SIGNALWHEN in that order.
    /// </summary>
    [UserCategory("Morales & Kacher")]
    public class MK_MAVIOL : FormulaBase
    {
        public double N;

        public MK_MAVIOL()
        {
            // Custom Parameter syntax: public variables can be declared and read into from the NonTA Formula dialog box.
            // NAME DEFAULT  MIN   MAX   STEP  PARAM TYPE
            AddParam("N", "10", "1", "1000", "", FormulaParamType.LOOKBACK);
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // setupCond marks a bar where the close crosses below its N-bar average.
            FormulaData setupCond = CROSSBELOW(C, MA(C, N));
            setupCond.Name = "setupCond";
            // ILow carries the low taken from bars where setupCond holds, the level the later
            // trigger compares against.
            FormulaData ILow = VALUEWHEN(L, setupCond);
            ILow.Name = "ILow";
            // triggerCond is a low moving below that level, using the same CROSSBELOW as the
            // setup.
            FormulaData triggerCond = CROSSBELOW(L, ILow);
            triggerCond.Name = "triggerCond";
            // The reset test recomputes MA(C, N) and is strict, so a close equal to the average
            // does not reset.
            FormulaData resetCond = C > MA(C, N);
            resetCond.Name = "resetCond";
            // Argument order is setup, trigger, reset; swapping them changes the role each
            // condition plays.
            FormulaData evt = SIGNALWHEN(setupCond, triggerCond, resetCond);
            evt.Name = "event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Moving Average Violation"; } }
        public override string Description { get { return "The Morales and Kacher definition of a moving average violation, allows for some porosity around the moving average. The violation is defined as a move below the intraday low of the first day the stock closed below the moving average"; } }
    }

    /// <summary>
    /// Takes no parameters and hard-codes its periods and thresholds; its output series is named
    /// "Event", the name the two PocketPivot ranking scans ask for.
    /// </summary>
    [UserCategory("Morales & Kacher")]
    public class PocketPivot : FormulaBase
    {

        public PocketPivot()
        {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MA10 = MA(C, 10);
            MA10.Name = "MA10";
            // CL10 is the percentage distance of close from its 10-bar average: a close of 108
            // over an average of 100 gives 8.
            FormulaData CL10 = 100 * (C - MA10) / MA10;
            CL10.Name = "CL10";
            // CV is close times volume per bar, and ADV is its 50-bar average.
            FormulaData CV = C * V;
            CV.Name = "CV";
            FormulaData ADV = MA(CV, 50);
            ADV.Name = "ADV";
            FormulaData PCTDNV = FML("VOGPDV(10)");
            PCTDNV.Name = "PCTDNV";
            FormulaData cond1 = C >= 11;
            cond1.Name = "Cond1";
            // A price of 20 with volume 350000 gives a CV of 7000000, which meets this inclusive
            // bound when held on average.
            FormulaData cond2 = ADV >= 7000000;
            cond2.Name = "Cond2";
            FormulaData cond3 = (C - REF(C, 1)) > 0;
            cond3.Name = "Cond3";
            // cond4 and cond5 keep CL10 within -2 to 8 inclusive: a close of 108 over an average
            // of 100 passes, while 97.9 gives -2.1 and fails.
            FormulaData cond4 = CL10 <= 8;
            cond4.Name = "Cond4";
            FormulaData cond5 = CL10 >= -2;
            cond5.Name = "Cond5";
            FormulaData cond6 = PCTDNV >= 0;
            cond6.Name = "Cond6";
            // All six conditions must hold on the same bar.
            FormulaData evt = cond1 & cond2 & cond3 & cond4 & cond5 & cond6;
            evt.Name = "Event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Pocket Pivot"; } }
        public override string Description { get { return "Morales and Kacher Pocket pivot with additional criteria to limit extensions beyond the 10 day MA"; } }
    }

    /// <summary>
    /// Runs PocketPivot through FML and returns its event next to VOGPDV(10) as a ranking value.
    /// </summary>
    [UserCategory("Morales & Kacher")]
    public class PocketPivotVolRanking : FormulaBase
    {
        public PocketPivotVolRanking()
        {
            // No Custom Parameters: the Parameter Tuner dialog box will not appear when applying this Formula
        }
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // The lookup string names the PocketPivot class and its "Event" output, so renaming
            // either breaks this scan.
            FormulaData PP = FML("Scan.PocketPivot()[Event]");
            PP.Name = "PP";
            FormulaData r = FML("VOGPDV(10)");
            r.Name = "RankVal";
            // The event is taken from PP.Clone() and named "Event", while r goes out as "RankVal".
            FormulaData evt = PP.Clone();
            evt.Name = "Event";
            // The package lists RankVal before Event; the other ranking scans keep the same order.
            return new FormulaPackage(new FormulaData[] { r, evt }, "");
        }

        public override string LongName { get { return "Pocket Pivot For Ranking by Volume"; } }
        public override string Description { get { return "Based on Morales & Kacher - Trade Like an O'Neil Disciple\nAdds a RawRS value to the output to allow ranking"; } }
    }

    /// <summary>
    /// Same as PocketPivotVolRanking, but the ranking value comes from RawRS().
    /// </summary>
    [UserCategory("Morales & Kacher")]
    public class PocketPivotRSRanking : FormulaBase
    {
        public PocketPivotRSRanking()
        {
            // No Custom Parameters: the Parameter Tuner dialog box will not appear when applying this Formula
        }
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData PP = FML("Scan.PocketPivot()[Event]");
            PP.Name = "PP";
            FormulaData r = FML("RawRS()");
            r.Name = "RankVal";
            FormulaData evt = PP.Clone();
            evt.Name = "Event";
            return new FormulaPackage(new FormulaData[] { r, evt }, "");
        }

        public override string LongName { get { return "Pocket Pivot for ranking by Raw RS"; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Mirror of PocketPivot for down-closing bars, with VOGPUV(10) in place of VOGPDV(10) and the
    /// band around the 10-bar average reflected.
    /// </summary>
    [UserCategory("Morales & Kacher")]
    public class ReversePivot : FormulaBase
    {

        public ReversePivot()
        {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MA10 = MA(C, 10);
            MA10.Name = "MA10";
            FormulaData CL10 = 100 * (C - MA10) / MA10;
            CL10.Name = "CL10";
            FormulaData CV = C * V;
            CV.Name = "CV";
            FormulaData ADV = MA(CV, 50);
            ADV.Name = "ADV";
            FormulaData PCTUPV = FML("VOGPUV(10)");
            PCTUPV.Name = "PCTUPV";
            FormulaData cond1 = C >= 11;
            cond1.Name = "Cond1";
            FormulaData cond2 = ADV >= 7000000;
            cond2.Name = "Cond2";
            FormulaData cond3 = (C - REF(C, 1)) < 0;
            cond3.Name = "Cond3";
            // cond4 and cond5 keep CL10 within -8 to 2 inclusive: a close of 93 over an average of
            // 100 gives -7 and passes, while 103 gives 3 and fails.
            FormulaData cond4 = CL10 <= 2;
            cond4.Name = "Cond4";
            FormulaData cond5 = CL10 >= -8;
            cond5.Name = "Cond5";
            FormulaData cond6 = PCTUPV >= 0;
            cond6.Name = "Cond6";
            FormulaData evt = cond1 & cond2 & cond3 & cond4 & cond5 & cond6;
            // Named "Event" because the two ReversePivot ranking scans look this name up.
            evt.Name = "Event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Runs ReversePivot through FML and pairs its event with VOGPUV(10) as the ranking value.
    /// </summary>
    [UserCategory("Morales & Kacher")]
    public class ReversePivotVolRanking : FormulaBase
    {
        public ReversePivotVolRanking()
        {
            // No Custom Parameters: the Parameter Tuner dialog box will not appear when applying this Formula
        }
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData PP = FML("Scan.ReversePivot()[Event]");
            PP.Name = "PP";
            FormulaData r = FML("VOGPUV(10)");
            r.Name = "RankVal";
            FormulaData evt = PP.Clone();
            evt.Name = "Event";
            return new FormulaPackage(new FormulaData[] { r, evt }, "");
        }

        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Pairs the ReversePivot event with RawRS() as the ranking value, in the same output order as
    /// the other ranking scans.
    /// </summary>
    [UserCategory("Morales & Kacher")]
    public class ReversePivotRSRanking : FormulaBase
    {
        public ReversePivotRSRanking()
        {
            // No Custom Parameters: the Parameter Tuner dialog box will not appear when applying this Formula
        }
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData PP = FML("Scan.ReversePivot()[Event]");
            PP.Name = "PP";
            FormulaData r = FML("RawRS()");
            r.Name = "RankVal";
            FormulaData evt = PP.Clone();
            evt.Name = "Event";
            return new FormulaPackage(new FormulaData[] { r, evt }, "");
        }

        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
    }

    /// <summary>
    /// Mirror of MK_BGU for downward gaps: the open must sit more than three quarters of ATR(40)
    /// below the prior close, again with VFACT(50) above 1.5.
    /// </summary>
    [UserCategory("Morales & Kacher")]
    public class MK_GD : FormulaBase
    {

        public MK_GD()
        {
            // No Custom Parameters: the Parameter Tuner dialog box will not appear when applying this Formula
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ATR_40 = FML("ATR(40)");
            ATR_40.Name = "ATR";
            FormulaData GAP = O - REF(C, 1);
            GAP.Name = "GAP";
            // With ATR 2 the threshold is -1.5: a prior close of 50 and an open of 48.4 give a gap
            // of -1.6 and pass, while an open of 48.5 gives exactly -1.5 and fails.
            FormulaData cond1 = GAP < -0.75 * ATR_40;
            cond1.Name = "cond1";
            FormulaData VFACT_50 = FML("VFACT(50)");
            FormulaData cond2 = VFACT_50 > 1.50;
            cond2.Name = "cond2";
            FormulaData evt = cond1 & cond2;
            evt.Name = "event";
            return new FormulaPackage(new FormulaData[] { evt }, "");
        }

        public override string LongName { get { return "Gap Down"; } }
        public override string Description { get { return ""; } }
    }
}
