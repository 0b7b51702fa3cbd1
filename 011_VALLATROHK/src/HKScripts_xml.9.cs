/*
 * Four chart formulas in the "HK" category compute the same breadth score from where each close
 * sits in its recent range, and each returns a single event series. Each Run takes the bar
 * provider and measures the close's position inside a range widened to include the close two bars
 * back. It then smooths that value with ten weighted moving averages of lengths 5 to 50 and counts
 * how many are positive, scaling the count to 0..100. Two formulas test that score against the
 * fixed level 50 and two against the score's own 3-bar moving average, in each case once crossing
 * upward and once downward.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK

{
    /// <summary>
    /// Event formula that fires when the breadth score crosses above the fixed level 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Coffee_2_XA50 : FormulaBase
    {
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        public HK_Oracle_Bands_Coffee_2_XA50()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before CLOSE, HIGH or LOW are read, since every series below
            // is derived from those bars.
            DataProvider = DP;

            // Taking the close two bars back into the high and low means MaxH and MinL span
            // today's bar and that older close, so CLOSE always lies between MinL and MaxH.
            FormulaData MaxH = MAX(REF(CLOSE, 2), HIGH);
            MaxH.Name = "MaxHigh";
            FormulaData MinL = MIN(REF(CLOSE, 2), LOW);
            MinL.Name = "MinLow";
            FormulaData diffmm = MaxH - MinL;
            diffmm.Name = "Range";
            // A zero range only happens when MaxH, MinL and CLOSE are all equal, so the numerator
            // below is also 0; the small divisor keeps the division defined and yields a value of
            // 0.
            FormulaData divisor = IF((diffmm == 0), 0.0001, diffmm);
            divisor.Name = "Divisor";

            // Equals (2*CLOSE - MinL - MaxH) / range, running from -1 with the close at MinL to +1
            // at MaxH; e.g. MaxH 12, MinL 10, CLOSE 11.5 gives (1.5 - 0.5) / 2 = 0.5.
            FormulaData coffee = (CLOSE - MinL - (MaxH - CLOSE)) / divisor;
            coffee.Name = "Coffee";

            // Each flag is 1 only when the weighted average over its length is strictly above
            // zero; an average of exactly 0 counts as 0.
            FormulaData A5 = IF((WMA(coffee, 5) > 0), 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF((WMA(coffee, 10) > 0), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF((WMA(coffee, 15) > 0), 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF((WMA(coffee, 20) > 0), 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF((WMA(coffee, 25) > 0), 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF((WMA(coffee, 30) > 0), 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF((WMA(coffee, 35) > 0), 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF((WMA(coffee, 40) > 0), 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF((WMA(coffee, 45) > 0), 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF((WMA(coffee, 50) > 0), 1, 0);
            A50.Name = "A50";

            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10; e.g. six positive
            // averages out of ten give 60.
            FormulaData Bands = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Bands.Name = "Total";
            Bands.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Bands, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // 50 is the middle of the 0..100 scale, the score reached when exactly five of the ten
            // averages are positive.
            FormulaData Delta = CROSSABOVE(Bands, 50);
            Delta.Name = "Event";
            Delta.SetAttrs("ColorGreen");

            // The package is built from the event series alone.
            return new FormulaPackage(new FormulaData[] { Delta }, "");
        }
    }

    /// <summary>
    /// Same breadth score as the fixed-level formula, but the event fires when the score crosses
    /// above its own 3-bar moving average, so it reacts to a rise against recent bars rather than
    /// to a fixed level.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Coffee_2_LANDANIX : FormulaBase
    {
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        public HK_Oracle_Bands_Coffee_2_LANDANIX()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Everything up to TotalA repeats the first formula step for step; only the crossing
            // test near the end differs.
            FormulaData MaxH = MAX(REF(CLOSE, 2), HIGH);
            MaxH.Name = "MaxHigh";
            FormulaData MinL = MIN(REF(CLOSE, 2), LOW);
            MinL.Name = "MinLow";
            FormulaData diffmm = MaxH - MinL;
            diffmm.Name = "Range";
            FormulaData divisor = IF((diffmm == 0), 0.0001, diffmm);
            divisor.Name = "Divisor";

            FormulaData coffee = (CLOSE - MinL - (MaxH - CLOSE)) / divisor;
            coffee.Name = "Coffee";

            FormulaData A5 = IF((WMA(coffee, 5) > 0), 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF((WMA(coffee, 10) > 0), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF((WMA(coffee, 15) > 0), 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF((WMA(coffee, 20) > 0), 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF((WMA(coffee, 25) > 0), 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF((WMA(coffee, 30) > 0), 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF((WMA(coffee, 35) > 0), 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF((WMA(coffee, 40) > 0), 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF((WMA(coffee, 45) > 0), 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF((WMA(coffee, 50) > 0), 1, 0);
            A50.Name = "A50";

            FormulaData Bands = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Bands.Name = "Total";
            Bands.SetAttrs("Width2,ColorBlack");

            // Simple 3-bar average of the score; e.g. scores 40, 50 and 80 average to about 56.7,
            // leaving the latest 80 above it.
            FormulaData TotalA = MA(Bands, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Both inputs come from the same score, so a sharp jump in Bands pulls TotalA up only
            // by a third of the jump on that bar.
            FormulaData Delta = CROSSABOVE(Bands, TotalA);
            Delta.Name = "Event";
            Delta.SetAttrs("ColorGreen");

            return new FormulaPackage(new FormulaData[] { Delta }, "");
        }
    }

    /// <summary>
    /// Counterpart of the cross-above-50 formula: same score, but the event fires on a downward
    /// cross of 50 and is styled red.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Coffee_2_XB50 : FormulaBase
    {
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        public HK_Oracle_Bands_Coffee_2_XB50()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The score is built exactly as in the first formula; changing one copy without the
            // others would make the four events disagree about the same bars.
            FormulaData MaxH = MAX(REF(CLOSE, 2), HIGH);
            MaxH.Name = "MaxHigh";
            FormulaData MinL = MIN(REF(CLOSE, 2), LOW);
            MinL.Name = "MinLow";
            FormulaData diffmm = MaxH - MinL;
            diffmm.Name = "Range";
            FormulaData divisor = IF((diffmm == 0), 0.0001, diffmm);
            divisor.Name = "Divisor";

            FormulaData coffee = (CLOSE - MinL - (MaxH - CLOSE)) / divisor;
            coffee.Name = "Coffee";

            FormulaData A5 = IF((WMA(coffee, 5) > 0), 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF((WMA(coffee, 10) > 0), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF((WMA(coffee, 15) > 0), 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF((WMA(coffee, 20) > 0), 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF((WMA(coffee, 25) > 0), 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF((WMA(coffee, 30) > 0), 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF((WMA(coffee, 35) > 0), 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF((WMA(coffee, 40) > 0), 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF((WMA(coffee, 45) > 0), 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF((WMA(coffee, 50) > 0), 1, 0);
            A50.Name = "A50";

            FormulaData Bands = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Bands.Name = "Total";
            Bands.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Bands, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Downward cross of the midpoint, the mirror of the cross-above-50 test.
            FormulaData Delta = CROSSBELOW(Bands, 50);
            Delta.Name = "Event";
            Delta.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Delta }, "");
        }
    }

    /// <summary>
    /// Counterpart of the moving-average formula: the event fires when the score drops below its
    /// own 3-bar average, styled red.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Coffee_2_XBS : FormulaBase
    {
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        public HK_Oracle_Bands_Coffee_2_XBS()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Range, close position, ten averages and score are identical to the three formulas
            // above.
            FormulaData MaxH = MAX(REF(CLOSE, 2), HIGH);
            MaxH.Name = "MaxHigh";
            FormulaData MinL = MIN(REF(CLOSE, 2), LOW);
            MinL.Name = "MinLow";
            FormulaData diffmm = MaxH - MinL;
            diffmm.Name = "Range";
            FormulaData divisor = IF((diffmm == 0), 0.0001, diffmm);
            divisor.Name = "Divisor";

            FormulaData coffee = (CLOSE - MinL - (MaxH - CLOSE)) / divisor;
            coffee.Name = "Coffee";

            FormulaData A5 = IF((WMA(coffee, 5) > 0), 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF((WMA(coffee, 10) > 0), 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF((WMA(coffee, 15) > 0), 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF((WMA(coffee, 20) > 0), 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF((WMA(coffee, 25) > 0), 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF((WMA(coffee, 30) > 0), 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF((WMA(coffee, 35) > 0), 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF((WMA(coffee, 40) > 0), 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF((WMA(coffee, 45) > 0), 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF((WMA(coffee, 50) > 0), 1, 0);
            A50.Name = "A50";

            FormulaData Bands = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Bands.Name = "Total";
            Bands.SetAttrs("Width2,ColorBlack");

            // Here the 3-bar average is the line the score must fall below.
            FormulaData TotalA = MA(Bands, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // A fall in Bands drags TotalA down by only a third of the fall on that bar, so a drop
            // usually leaves the score under its average.
            FormulaData Delta = CROSSBELOW(Bands, TotalA);
            Delta.Name = "Event";
            Delta.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Delta }, "");
        }
    }
}
