/*
 * Scan formulas that each turn a security's price and volume bars into one boolean series named
 * "Event", marking the bars where a chart condition holds; every class is a FormulaBase listed
 * under "Indicator Scans". Each class has the same shape. The constructor registers tunable
 * parameters with AddParam. Run stores the given data provider, builds indicator series with
 * helpers such as EMA, RSI, MA, HHV, LLV, REF and FML, and combines them with overloaded
 * comparison and logical operators into a FormulaPackage. Most scans come in bullish and bearish
 * pairs that differ only by swapped cross arguments or flipped comparisons. The island scans reuse
 * the gap scans by name through FML instead of repeating their arithmetic.
 */
using System;

namespace VALLATRO.Scan
{
    /// <summary>
    /// Marks the bar where the MACD line (fast minus slow EMA of closes, 12 and 26 by default)
    /// rises through its 9 period EMA signal line. LONGCROSS with a minimum of 3 means a brief dip
    /// below the signal line that lasts only one or two bars does not produce an event.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class MACDU3 : JalveVel.Edge.Scripting.FormulaBase
    {
        /// <summary>
        /// These three fields are never assigned in this class; they share the names registered in
        /// the constructor, and Run reads them as EMA lengths.
        /// </summary>
        public double FASTPERIOD;
        public double SLOWPERIOD;
        public double M;

        /// <summary>
        /// Each AddParam call passes a name, a default, a minimum and a maximum as strings, then an
        /// empty string and the Int type. The periods therefore default to 12, 26 and 9 and are
        /// each limited to 1 through 100.
        /// </summary>
        public MACDU3()
        {
            this.AddParam("FastPeriod", "12", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("SlowPeriod", "26", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("M", "9", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series is built, so CLOSE and the EMA calls below
            // read the data handed to this run.
            this.DataProvider = DP;

            // On each bar the slow EMA is subtracted from the fast one. When closes have been
            // rising, the 12 period average sits above the 26 period one and the value is
            // positive; a falling market makes it negative.
            JalveVel.Edge.Scripting.FormulaData macdLine = EMA(CLOSE, FASTPERIOD) - EMA(CLOSE, SLOWPERIOD);
            macdLine.Name = "MACD";

            // The signal is an EMA of the MACD series itself, so it lags MACD; crossings happen
            // where MACD changes direction faster than its own average.
            JalveVel.Edge.Scripting.FormulaData signalLine = EMA(macdLine, M);
            signalLine.Name = "SIG";

            // MACD is the first argument, so the event marks MACD moving from below the signal
            // line to above it. The 3 requires at least three bars below before that crossing.
            JalveVel.Edge.Scripting.FormulaData Event = LONGCROSS(macdLine, signalLine, 3);
            Event.Name = "Event";

            // Only the Event series is packaged; the MACD and SIG series exist just to build it
            // and are not returned.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");

        }

        public override string LongName
        {
            get { return "Bullish MACD Cross 3 bar min"; }
        }

        public override string Description
        {
            get { return "JalveVel Event is generated whenever the MACD line crosses the signal line from below. The MACD line must have been below the signal line for at least three bars prior."; }
        }
    }

    /// <summary>
    /// Same MACD and signal lines, defaults and ranges as MACDU3; the only difference is the
    /// argument order given to LONGCROSS, which flips the direction of the crossing.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class MACDD3 : JalveVel.Edge.Scripting.FormulaBase
    {
        public double FASTPERIOD;
        public double SLOWPERIOD;
        public double M;

        public MACDD3()
        {
            this.AddParam("FastPeriod", "12", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("SlowPeriod", "26", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("M", "9", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // Built the same way as in MACDU3, so both scans always agree on where the two lines
            // are.
            JalveVel.Edge.Scripting.FormulaData macdLine = EMA(CLOSE, FASTPERIOD) - EMA(CLOSE, SLOWPERIOD);
            macdLine.Name = "MACD";

            JalveVel.Edge.Scripting.FormulaData signalLine = EMA(macdLine, M);
            signalLine.Name = "SIG";

            // With the signal line first, the event marks the signal line rising above MACD, which
            // is MACD falling below its signal after at least three bars above it.
            JalveVel.Edge.Scripting.FormulaData Event = LONGCROSS(signalLine, macdLine, 3);
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");

        }

        public override string LongName
        {
            get { return "Bearish MACD Cross 3 bar min"; }
        }

        public override string Description
        {
            get { return "JalveVel Event is generated whenever the MACD line crosses the signal line from above. The MACD line must have been above the signal line for at least three bars prior."; }
        }
    }

    /// <summary>
    /// Marks the bar where the N period RSI of closes crosses up through LEVEL (14 and 30 by
    /// default). The plain CROSS puts no minimum on how long RSI stayed below.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class RSIU1 : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;
        public double LEVEL;

        public RSIU1()
        {
            // N has a minimum of 2 here, while RSIU3 and RSID3 accept 1; Level is kept within 1 to
            // 100.
            this.AddParam("N", "14", "2", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("Level", "30", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // RSI comes first and the constant level second, so only upward moves count. With
            // Level 30, RSI readings of 28 then 33 fire on the 33 bar; 33 then 28 does not.
            JalveVel.Edge.Scripting.FormulaData Event = CROSS(RSI(C, N), LEVEL);
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "RSI moving up 1 bar min"; }
        }

        public override string Description
        {
            get { return "An event is generated whenever the N period RSI crosses up through a Level. The RSI must have been below the level for at least 1 bar prior."; }
        }
    }

    /// <summary>
    /// Upward RSI cross like RSIU1, but built with LONGCROSS so the RSI must have spent at least
    /// three bars below the level first.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class RSIU3 : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;
        public double LEVEL;

        public RSIU3()
        {
            this.AddParam("N", "14", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("Level", "30", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // With Level 30, RSI readings of 25, 27, 29, 32 fire on the 32 bar. The sequence 35,
            // 29, 31 does not, because only one bar sat below 30 before the cross.
            JalveVel.Edge.Scripting.FormulaData Event = LONGCROSS(RSI(C, N), LEVEL, 3);
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");

        }

        public override string LongName
        {
            get { return "RSI moving up 3 bars min"; }
        }

        public override string Description
        {
            get { return "An event is generated whenever the N period RSI crosses up through a level. The RSI must have been below the level for at least 3 bars prior."; }
        }
    }

    /// <summary>
    /// Downward counterpart of RSIU1, with Level defaulting to 70 and the CROSS arguments reversed.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class RSID1 : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;
        public double LEVEL;

        public RSID1()
        {
            this.AddParam("N", "14", "2", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("Level", "70", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // With the level first, the event is the level rising above RSI, i.e. RSI falling
            // through it. With Level 70, readings of 72 then 68 fire on the 68 bar.
            JalveVel.Edge.Scripting.FormulaData Event = CROSS(LEVEL, RSI(C, N));
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "RSI moving down 1 bar min"; }
        }

        public override string Description
        {
            get { return "An event is generated whenever the N period RSI crosses down through a Level. The RSI must have been above the level for at least 1 bar prior."; }
        }
    }

    /// <summary>
    /// Downward counterpart of RSIU3: RSI must stay above the level for at least three bars and
    /// then drop below it.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class RSID3 : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;
        public double LEVEL;

        public RSID3()
        {
            this.AddParam("N", "14", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("Level", "70", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // With Level 70, RSI readings of 75, 73, 71, 66 fire on the 66 bar. The sequence 65,
            // 71, 68 does not, because only one bar was above 70.
            JalveVel.Edge.Scripting.FormulaData Event = LONGCROSS(LEVEL, RSI(C, N), 3);
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");

        }

        public override string LongName
        {
            get { return "RSI moving down 3 bars min"; }
        }

        public override string Description
        {
            get { return "An event is generated whenever the N period RSI crosses down through a level. The RSI must have been above the level for at least 3 bars prior."; }
        }
    }

    /// <summary>
    /// Flags bars whose close equals the highest close over the last N bars; N defaults to 14 and
    /// may reach 1000.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class HighClose : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;

        public HighClose()
        {
            this.AddParam("N", "14", "1", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // The comparison is an exact equality, made bar by bar. With N 4 and closes 10, 12,
            // 11, 12, the highest value is 12 and equals the current 12, so an earlier equal close
            // still lets the bar fire. A close of 11.9 would not.
            JalveVel.Edge.Scripting.FormulaData Event = HHV(C, N) == C;
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");

        }

        public override string LongName
        {
            get { return "Highest Close "; }
        }

        public override string Description
        {
            get { return "An event is generated if the close price is higher than every prior close price over the last N bars"; }
        }
    }

    /// <summary>
    /// Mirror of HighClose using the lowest close over the last N bars.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class LowClose : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;

        public LowClose()
        {
            this.AddParam("N", "14", "1", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // The same equality rule applies downward. With N 4 and closes 10, 8, 9, 8, the lowest
            // value 8 equals the current close, so the bar fires.
            JalveVel.Edge.Scripting.FormulaData Event = LLV(C, N) == C;
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");

        }

        public override string LongName
        {
            get { return "Lowest Close"; }
        }

        public override string Description
        {
            get { return "An event is generated if the close price is lower than every prior close price over the last N bars"; }
        }
    }

    /// <summary>
    /// Flags up closes on heavy volume, where volume must exceed M times its N bar average (22 and
    /// 3 by default).
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class SVG : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;
        public double M;

        public SVG()
        {
            this.AddParam("N", "22", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("M", "3", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // C# applies * before > and > before &, so this reads as (V > MA(V,N)*M) & (C >
            // REF(C,1)). With an average of 1,000,000 and M 3, a bar of 3,200,000 that closes at
            // 51 after a 50 close fires. The same volume with a close of 50 does not.
            JalveVel.Edge.Scripting.FormulaData Event = V > MA(V, N) * M & C > REF(C, 1);
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");

        }

        public override string LongName
        {
            get { return "Strong Volume Gainer"; }
        }

        public override string Description
        {
            get { return "An JalveVel event is generated whenever the stock closes up on strong volume. Defined as greater than M times the N period moving average of volume."; }
        }
    }

    /// <summary>
    /// Mirror of SVG for down closes: same volume test, with the close required to be below the
    /// prior close.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class SVD : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;
        public double M;

        public SVD()
        {
            this.AddParam("N", "22", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("M", "3", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // Precedence works as in SVG; only the price comparison flips. A close equal to the
            // prior close satisfies neither scan, however large the volume.
            JalveVel.Edge.Scripting.FormulaData Event = V > MA(V, N) * M & C < REF(C, 1);
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");

        }

        public override string LongName
        {
            get { return "Strong Volume Decliner"; }
        }

        public override string Description
        {
            get { return "An JalveVel event is generated whenever the stock closes down on strong volume. Defined as greater than M times the N period moving average of volume."; }
        }
    }

    /// <summary>
    /// Takes no parameters; every threshold is fixed inside Run. Six conditions are computed
    /// separately and all must hold on the same bar.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class KahunaForceUp : JalveVel.Edge.Scripting.FormulaBase
    {
        public KahunaForceUp()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // FML evaluates another formula given by name and arguments in the string. Here the
            // PercentBChg(20,2) value must be at least 0.24.
            JalveVel.Edge.Scripting.FormulaData Cond1 = FML("PercentBChg(20,2)")>=0.24;
            Cond1.Name = "Cond1";

            // The bracketed suffix selects the FI series from the ForceIndex result. The short (2)
            // and long (13) versions must both be strictly positive; a value of exactly 0 fails.
            JalveVel.Edge.Scripting.FormulaData Cond2 = FML("ForceIndex(2)[FI]") > (JalveVel.Edge.Scripting.FormulaData)0;
            Cond2.Name = "Cond2";

            JalveVel.Edge.Scripting.FormulaData Cond3 = FML("ForceIndex(13)[FI]") > (JalveVel.Edge.Scripting.FormulaData)0;
            Cond3.Name = "Cond3";

            // Current volume must be at least its own 20 bar average.
            JalveVel.Edge.Scripting.FormulaData Cond4 = V >= MA(V, 20);
            Cond4.Name = "Cond4";

            // The 50 bar average volume must reach 250,000, which drops thinly traded series
            // whatever the other conditions show.
            JalveVel.Edge.Scripting.FormulaData Cond5 = MA(V, 50)  >= (JalveVel.Edge.Scripting.FormulaData)250000;
            Cond5.Name = "Cond5";

            // Only closes of 10 or more pass.
            JalveVel.Edge.Scripting.FormulaData Cond6 = C >= (JalveVel.Edge.Scripting.FormulaData)10;
            Cond6.Name = "Cond6";

            // The & is applied per bar, so failing any one condition removes the bar; a close of
            // 9.80 alone is enough to block it.
            JalveVel.Edge.Scripting.FormulaData Event = Cond1 & Cond2 & Cond3 & Cond4 & Cond5 & Cond6;
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

    /// <summary>
    /// Bearish counterpart of KahunaForceUp: the first three conditions are mirrored to the
    /// negative side, while the volume, liquidity and price floors stay the same as in the bullish
    /// scan.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class KahunaForceDn : JalveVel.Edge.Scripting.FormulaBase
    {
        public KahunaForceDn()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // The threshold is negated, so PercentBChg must be -0.24 or lower. A change of -0.20
            // fails, while -0.30 passes.
            JalveVel.Edge.Scripting.FormulaData Cond1 = FML("PercentBChg(20,2)") <= (JalveVel.Edge.Scripting.FormulaData)(-0.24);
            Cond1.Name = "Cond1";

            // Both force index readings must now be strictly negative; zero still fails.
            JalveVel.Edge.Scripting.FormulaData Cond2 = FML("ForceIndex(2)[FI]") < (JalveVel.Edge.Scripting.FormulaData)(0);
            Cond2.Name = "Cond2";

            JalveVel.Edge.Scripting.FormulaData Cond3 = FML("ForceIndex(13)[FI]") < (JalveVel.Edge.Scripting.FormulaData)(0);
            Cond3.Name = "Cond3";

            // Volume and price filters match the bullish scan exactly, so a falling bar also needs
            // above average volume, 250,000 average volume and a close of at least 10.
            JalveVel.Edge.Scripting.FormulaData Cond4 = V >= MA(V, 20);
            Cond4.Name = "Cond4";

            JalveVel.Edge.Scripting.FormulaData Cond5 = MA(V, 50) >= (JalveVel.Edge.Scripting.FormulaData)250000;
            Cond5.Name = "Cond5";

            JalveVel.Edge.Scripting.FormulaData Cond6 = C >= (JalveVel.Edge.Scripting.FormulaData)10;
            Cond6.Name = "Cond6";

            JalveVel.Edge.Scripting.FormulaData Event = Cond1 & Cond2 & Cond3 & Cond4 & Cond5 & Cond6;
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

    /// <summary>
    /// Fires when either of two Bollinger-style readings, both taken with 20 and 2 as arguments,
    /// reaches 0.4. No parameters are exposed.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class TsunamiUp : JalveVel.Edge.Scripting.FormulaBase
    {
        public TsunamiUp()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            JalveVel.Edge.Scripting.FormulaData Cond1 = FML("PercentBChg(20,2)") >= (JalveVel.Edge.Scripting.FormulaData)0.4;
            Cond1.Name = "Cond1";

            JalveVel.Edge.Scripting.FormulaData Cond2 = FML("PercentB(20,2)") >= (JalveVel.Edge.Scripting.FormulaData)0.4;
            Cond2.Name = "Cond2";

            // The | makes the conditions alternatives. A PercentBChg of 0.5 with a PercentB of 0.1
            // fires on the change alone, and a PercentB of 0.6 fires even with no change.
            JalveVel.Edge.Scripting.FormulaData Event = Cond1 | Cond2;
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "Tsunami Up"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

    /// <summary>
    /// Combines a falling PercentBChg, paired with PercentB at or above 0.4, with a separate
    /// condition on PercentB at or below 0.4.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class TsunamiDn : JalveVel.Edge.Scripting.FormulaBase
    {
        public TsunamiDn()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // The change must be -0.4 or lower, the negated form of the TsunamiUp threshold.
            JalveVel.Edge.Scripting.FormulaData Cond1 = FML("PercentBChg(20,2)") <= (JalveVel.Edge.Scripting.FormulaData)(-0.4);
            Cond1.Name = "Cond1";

            JalveVel.Edge.Scripting.FormulaData Cond2 = FML("PercentB(20,2)") >= (JalveVel.Edge.Scripting.FormulaData)0.4;
            Cond2.Name = "Cond2";

            JalveVel.Edge.Scripting.FormulaData Cond3 = FML("PercentB(20,2)") <= (JalveVel.Edge.Scripting.FormulaData)0.4;
            Cond3.Name = "Cond3";

            // Cond1 needs Cond2 beside it, but Cond3 fires by itself. A PercentB of 0.3 fires on
            // Cond3 whatever the change. A PercentB of exactly 0.4 satisfies both Cond2 and Cond3,
            // so it fires as well.
            JalveVel.Edge.Scripting.FormulaData Event = (Cond1 & Cond2) | Cond3;
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "Tsunami Dn"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

    /// <summary>
    /// Flags an opening gap above the previous close of more than P percent, where P is 5 by
    /// default.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class GAPU : JalveVel.Edge.Scripting.FormulaBase
    {
        public double P;

        public GAPU()
        {
            this.AddParam("P", "5", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // REF shifts the close series back one bar, so on each bar LC holds the prior bar's
            // close.
            JalveVel.Edge.Scripting.FormulaData LC = REF(C, 1);
            LC.Name = "LC";

            // Arithmetic is evaluated before the comparison. With LC 50 and an open of 53, 100 *
            // 1.06 - 100 = 6, which exceeds 5 and fires. An open of 52.50 gives exactly 5 and does
            // not, since the test is strict.
            JalveVel.Edge.Scripting.FormulaData Event = (JalveVel.Edge.Scripting.FormulaData)100 * (O / LC) - (JalveVel.Edge.Scripting.FormulaData)100 > (JalveVel.Edge.Scripting.FormulaData)P;
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "Gap Up"; }
        }

        public override string Description
        {
            get { return "An event is generated whenever the open price is greater than the previous close by a percentage P."; }
        }
    }

    /// <summary>
    /// Mirror of GAPU for gaps below the previous close.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class GAPD : JalveVel.Edge.Scripting.FormulaBase
    {
        public double P;

        public GAPD()
        {
            this.AddParam("P", "5", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;


            JalveVel.Edge.Scripting.FormulaData LC = REF(C, 1);
            LC.Name = "LC";
            
            // P is negated, so the gap must fall below -P. With LC 50 and an open of 47, 100 *
            // 0.94 - 100 = -6, which is below -5 and fires. An open of 47.50 gives exactly -5 and
            // does not.
            JalveVel.Edge.Scripting.FormulaData Event = (JalveVel.Edge.Scripting.FormulaData)100 * (O / LC) - (JalveVel.Edge.Scripting.FormulaData)100 < (JalveVel.Edge.Scripting.FormulaData)(-P);
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "Gap Down"; }
        }

        public override string Description
        {
            get { return "An event is generated whenever the open price is less than the previous close by a percentage P."; }
        }
    }

    /// <summary>
    /// Marks an island top by evaluating the GAPU and GAPD scans through FML with this provider and
    /// combining their events across two bars.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class ISLDT : JalveVel.Edge.Scripting.FormulaBase
    {
        public double P;

        public ISLDT()
        {
            this.AddParam("P", "2.5", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // REF shifts the gap up series one bar, so the event needs a gap up on the previous
            // bar and a gap down on the current one. With a 5 percent threshold, a close of 50
            // then an open of 53 is the first gap; a close of 52 then an open of 49 gives about
            // -5.8 percent and fires on that bar.
            JalveVel.Edge.Scripting.FormulaData Event = REF(FML(DP, "Scan.GAPU(P)"), 1) & FML(DP, "Scan.GAPD(P)");
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "Island Top"; }
        }

        public override string Description
        {
            get { return "An event is generated whenever a stock gaps up and then gaps down on the next bar.\n"; }
        }
    }

    /// <summary>
    /// Mirror of ISLDT: a gap down on one bar followed by a gap up on the next.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class ISLDB : JalveVel.Edge.Scripting.FormulaBase
    {
        public double P;

        public ISLDB()
        {
            this.AddParam("P", "2.5", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // The roles are swapped, so the previous bar must hold the gap down event and the
            // current bar the gap up event.
            JalveVel.Edge.Scripting.FormulaData Event = REF(FML(DP, "Scan.GAPD(P)"), 1) & FML(DP, "Scan.GAPU(P)");
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "Island Bottom"; }
        }

        public override string Description
        {
            get { return "An event is generated whenever a stock gaps down and then gaps up on the next bar."; }
        }
    }

    /// <summary>
    /// Marks the bar where the value of the CMF(N) formula, with N defaulting to 21, crosses up
    /// through the fixed 0.1 level.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class CMFI : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;

        public CMFI()
        {
            this.AddParam("N", "21", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // The formula value is first, so only upward moves count. Readings of 0.05 then 0.12
            // fire on the 0.12 bar.
            JalveVel.Edge.Scripting.FormulaData Event = CROSS(FML(DP, "CMF(N)"), (JalveVel.Edge.Scripting.FormulaData)0.1);
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "Improving Chaikin Money Flow"; }
        }

        public override string Description
        {
            get { return "An JalveVel event is generated every time the Chaikin Money Flow indicator crosses over the 0.1 level indicating a bullish signal"; }
        }
    }

    /// <summary>
    /// Bearish counterpart of CMFI, crossing a different level, -0.1. Readings between -0.1 and 0.1
    /// never trigger either scan.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class CMFD : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;

        public CMFD()
        {
            this.AddParam("N", "21", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // Putting the constant first makes the event the level rising above CMF, i.e. CMF
            // dropping through -0.1. Readings of -0.05 then -0.15 fire.
            JalveVel.Edge.Scripting.FormulaData Event = CROSS((JalveVel.Edge.Scripting.FormulaData)(-0.1), FML(DP, "CMF(N)"));
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "Declining Chaikin Money Flow"; }
        }

        public override string Description
        {
            get { return "An JalveVel event is generated every time the Chaikin Money Flow indicator crosses below the -0.1 level indicating a bearish signal.\n"; }
        }
    }

    /// <summary>
    /// Marks the bar where the CCI(N) formula, with N defaulting to 14, rises back through -100.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class CCIB : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;

        public CCIB()
        {
            this.AddParam("N", "14", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // CCI comes first, so readings of -120 then -90 fire on the -90 bar. A move from -90
            // to -120 does not.
            JalveVel.Edge.Scripting.FormulaData Event = CROSS(FML(DP, "CCI(N)"), (JalveVel.Edge.Scripting.FormulaData)(-100));
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "Commodity Channel Index buy signal"; }
        }

        public override string Description
        {
            get { return "An JalveVel event is generated whenever the Commodity Channel Index moves back above the -100 level. Traditionally this would indicate that the stock is moving from an oversold area and gaining traction."; }
        }
    }

    /// <summary>
    /// Marks the bar where CCI falls back through +100; the arguments are swapped relative to CCIB.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class CCIS : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;

        public CCIS()
        {
            this.AddParam("N", "14", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // With 100 first, the event is the level rising above CCI. Readings of 130 then 95
            // fire on the 95 bar.
            JalveVel.Edge.Scripting.FormulaData Event = CROSS((JalveVel.Edge.Scripting.FormulaData)100, FML(DP, "CCI(N)"));
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "Commodity Channel Index sell signal"; }
        }

        public override string Description
        {
            get { return "An JalveVel event is generated whenever the Commodity Channel Index moves back below the 100 level. Traditionally this would mean that the stock is moving from the overbought area and beginning to lose ground."; }
        }
    }

    /// <summary>
    /// Wraps SARTURN with three integer parameters. STEP runs 0 to 10 (default 2) and MAXP runs 0
    /// to 100 (default 20); they are passed through unchanged, so any scaling happens inside
    /// SARTURN.
    /// </summary>
    [JalveVel.Edge.UserCategory("Indicator Scans")]
    public class SARB : JalveVel.Edge.Scripting.FormulaBase
    {
        public double N;
        public double STEP;
        public double MAXP;

        public SARB()
        {
            this.AddParam("N", "10", "1", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("STEP", "2", "0", "10", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
            this.AddParam("MAXP", "20", "0", "100", "", JalveVel.Edge.Scripting.FormulaParamType.Int);
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // Only bars where SARTURN returns exactly 1 become events; every other value it
            // returns leaves the bar unmarked.
            JalveVel.Edge.Scripting.FormulaData Event = SARTURN(N, STEP, MAXP) == (JalveVel.Edge.Scripting.FormulaData)1;
            Event.Name = "Event";

            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] {Event}, "");
        }

        public override string LongName
        {
            get { return "Parabolic SAR Buy Signal"; }
        }

        public override string Description
        {
            get { return "An JalveVel event is generated whenever the Parabolic SAR indicator flips from being above the stock prices to below.\n"; }
        }
    }
}
