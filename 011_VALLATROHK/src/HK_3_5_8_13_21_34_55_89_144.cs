/*
 * Two chart formulas turn price bars into one oscillator, OST, which runs from 0 to 100, and they
 * differ only in what they return. For each of nine windows from 3 to 144 bars, Run places the
 * close within the window's range (P), rescales that against its own range over the same window
 * (A), and averages the nine with weights 1 to 9. The first formula returns OST, a two-bar average
 * of it and four shaded regions. The second returns only the bars where OST crosses a lower band
 * built from its 34-bar average and standard deviation.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")] 
    public class HK_Cycles_3_5_8_13_21_34_55_89_144_Value : FormulaBase
    {
        public override string LongName { get { return "Cycles"; } }
        public override string Description { get { return ""; } }

        public HK_Cycles_3_5_8_13_21_34_55_89_144_Value()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, since every step below reads C, H and L.
            DataProvider = DP;

            // Each P is where the close sits between the lowest low and highest high of the
            // period, from 0 at the low to 1 at the high, smoothed by a 3-bar EMA. A window where
            // high equals low divides by zero, so 1 is used instead.
            FormulaData P0 = EMA(((C - LLV(L, 3.0)) / IF(HHV(H, 3.0) > LLV(L, 3.0), HHV(H, 3.0) - LLV(L, 3.0), (FormulaData)1)), 3.0); P0.Name = "P0";
            FormulaData P1 = EMA(((C - LLV(L, 5.0)) / IF(HHV(H, 5.0) > LLV(L, 5.0), HHV(H, 5.0) - LLV(L, 5.0), (FormulaData)1)), 3.0); P1.Name = "P1";
            FormulaData P2 = EMA(((C - LLV(L, 8.0)) / IF(HHV(H, 8.0) > LLV(L, 8.0), HHV(H, 8.0) - LLV(L, 8.0), (FormulaData)1)), 3.0); P2.Name = "P2";
            FormulaData P3 = EMA(((C - LLV(L, 13.0)) / IF(HHV(H, 13.0) > LLV(L, 13.0), HHV(H, 13.0) - LLV(L, 13.0), (FormulaData)1)), 3.0); P3.Name = "P3";
            FormulaData P4 = EMA(((C - LLV(L, 21.0)) / IF(HHV(H, 21.0) > LLV(L, 21.0), HHV(H, 21.0) - LLV(L, 21.0), (FormulaData)1)), 3.0); P4.Name = "P4";
            FormulaData P5 = EMA(((C - LLV(L, 34.0)) / IF(HHV(H, 34.0) > LLV(L, 34.0), HHV(H, 34.0) - LLV(L, 34.0), (FormulaData)1)), 3.0); P5.Name = "P5";
            FormulaData P6 = EMA(((C - LLV(L, 55.0)) / IF(HHV(H, 55.0) > LLV(L, 55.0), HHV(H, 55.0) - LLV(L, 55.0), (FormulaData)1)), 3.0); P6.Name = "P6";
            FormulaData P7 = EMA(((C - LLV(L, 89.0)) / IF(HHV(H, 89.0) > LLV(L, 89.0), HHV(H, 89.0) - LLV(L, 89.0), (FormulaData)1)), 3.0); P7.Name = "P7";
            FormulaData P8 = EMA(((C - LLV(L, 144.0)) / IF(HHV(H, 144.0) > LLV(L, 144.0), HHV(H, 144.0) - LLV(L, 144.0), (FormulaData)1)), 3.0); P8.Name = "P8";

            // Each A rescales its P to 0 at the lowest and 1 at the highest P over the same window
            // length, then smooths it with a 3-bar EMA, so each A stays between 0 and 1.
            FormulaData A0 = EMA((((P0 - LLV(P0, 3.0)) / (HHV(P0, 3.0) - LLV(P0, 3.0)))), 3.0); A0.Name = "A0";
            FormulaData A1 = EMA((((P1 - LLV(P1, 5.0)) / (HHV(P1, 5.0) - LLV(P1, 5.0)))), 3.0); A1.Name = "A1";
            FormulaData A2 = EMA((((P2 - LLV(P2, 8.0)) / (HHV(P2, 8.0) - LLV(P2, 8.0)))), 3.0); A2.Name = "A2";
            FormulaData A3 = EMA((((P3 - LLV(P3, 13.0)) / (HHV(P3, 13.0) - LLV(P3, 13.0)))), 3.0); A3.Name = "A3";
            FormulaData A4 = EMA((((P4 - LLV(P4, 21.0)) / (HHV(P4, 21.0) - LLV(P4, 21.0)))), 3.0); A4.Name = "A4";
            FormulaData A5 = EMA((((P5 - LLV(P5, 34.0)) / (HHV(P5, 34.0) - LLV(P5, 34.0)))), 3.0); A5.Name = "A5";
            FormulaData A6 = EMA((((P6 - LLV(P6, 55.0)) / (HHV(P6, 55.0) - LLV(P6, 55.0)))), 3.0); A6.Name = "A6";
            FormulaData A7 = EMA((((P7 - LLV(P7, 89.0)) / (HHV(P7, 89.0) - LLV(P7, 89.0)))), 3.0); A7.Name = "A7";
            FormulaData A8 = EMA((((P8 - LLV(P8, 144.0)) / (HHV(P8, 144.0) - LLV(P8, 144.0)))), 3.0); A8.Name = "A8";

            // Weights 1 through 9 sum to 45, so dividing by 45 gives a weighted mean from 0 to 1
            // that leans on the longer windows. With every A at 0.5 the sum is 22.5 and the mean
            // 0.5, and after two 2-bar averages and scaling by 100, OST is 50.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9) / 45, 2), 2) * 100; OST.Name = "OST";
            OST.SetAttrs("Width2,ColorBlue");
            // With MA(OST, 2) averaging the current and previous OST, OST sits above Signal
            // exactly when it rose since the prior bar; OST 60 then 64 gives Signal 62.
            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorRed");

            // The two conditions are complements, so on each bar exactly one of R1 or R2 fills
            // between OST and Signal.
            FormulaData R1 = FILLRGN(OST < Signal, OST, Signal); R1.SetAttrs("Brush#80FF0000");
            FormulaData R2 = FILLRGN(OST >= Signal, OST, Signal); R2.SetAttrs("Brush#800000FF");

            // While both lines are above 50, R3 fills from the lower line down to 50, and while
            // both are below, R4 fills from the higher line up to 50, so these fills do not
            // overlap the R1 or R2 band.
            FormulaData BMin = MIN(OST, Signal); BMin.Name = "BMin";
            FormulaData BMax = MAX(OST, Signal); BMax.Name = "BMax";
            FormulaData R3 = FILLRGN(OST >= 50, BMin, 50); R3.SetAttrs("Brush#5000FFFF");
            FormulaData R4 = FILLRGN(OST < 50, BMax, 50); R4.SetAttrs("Brush#50FF00FF");

            // BMin and BMax are not returned; they only shape R3 and R4.
            return new FormulaPackage(new FormulaData[] { OST, Signal, R1, R2, R3, R4 }, "");
        }
    }

    /// <summary>
    /// Repeats the OST calculation from the formula above and reduces it to one event series.
    /// </summary>
    [UserCategory("HK")] 
    public class HK_Cycles_3_5_8_13_21_34_55_89_144_XALZ : FormulaBase
    {
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }

        public HK_Cycles_3_5_8_13_21_34_55_89_144_XALZ()
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData P0 = EMA(((C - LLV(L, 3.0)) / IF(HHV(H, 3.0) > LLV(L, 3.0), HHV(H, 3.0) - LLV(L, 3.0), (FormulaData)1)), 3.0); P0.Name = "P0";
            FormulaData P1 = EMA(((C - LLV(L, 5.0)) / IF(HHV(H, 5.0) > LLV(L, 5.0), HHV(H, 5.0) - LLV(L, 5.0), (FormulaData)1)), 3.0); P1.Name = "P1";
            FormulaData P2 = EMA(((C - LLV(L, 8.0)) / IF(HHV(H, 8.0) > LLV(L, 8.0), HHV(H, 8.0) - LLV(L, 8.0), (FormulaData)1)), 3.0); P2.Name = "P2";
            FormulaData P3 = EMA(((C - LLV(L, 13.0)) / IF(HHV(H, 13.0) > LLV(L, 13.0), HHV(H, 13.0) - LLV(L, 13.0), (FormulaData)1)), 3.0); P3.Name = "P3";
            FormulaData P4 = EMA(((C - LLV(L, 21.0)) / IF(HHV(H, 21.0) > LLV(L, 21.0), HHV(H, 21.0) - LLV(L, 21.0), (FormulaData)1)), 3.0); P4.Name = "P4";
            FormulaData P5 = EMA(((C - LLV(L, 34.0)) / IF(HHV(H, 34.0) > LLV(L, 34.0), HHV(H, 34.0) - LLV(L, 34.0), (FormulaData)1)), 3.0); P5.Name = "P5";
            FormulaData P6 = EMA(((C - LLV(L, 55.0)) / IF(HHV(H, 55.0) > LLV(L, 55.0), HHV(H, 55.0) - LLV(L, 55.0), (FormulaData)1)), 3.0); P6.Name = "P6";
            FormulaData P7 = EMA(((C - LLV(L, 89.0)) / IF(HHV(H, 89.0) > LLV(L, 89.0), HHV(H, 89.0) - LLV(L, 89.0), (FormulaData)1)), 3.0); P7.Name = "P7";
            FormulaData P8 = EMA(((C - LLV(L, 144.0)) / IF(HHV(H, 144.0) > LLV(L, 144.0), HHV(H, 144.0) - LLV(L, 144.0), (FormulaData)1)), 3.0); P8.Name = "P8";

            FormulaData A0 = EMA((((P0 - LLV(P0, 3.0)) / (HHV(P0, 3.0) - LLV(P0, 3.0)))), 3.0); A0.Name = "A0";
            FormulaData A1 = EMA((((P1 - LLV(P1, 5.0)) / (HHV(P1, 5.0) - LLV(P1, 5.0)))), 3.0); A1.Name = "A1";
            FormulaData A2 = EMA((((P2 - LLV(P2, 8.0)) / (HHV(P2, 8.0) - LLV(P2, 8.0)))), 3.0); A2.Name = "A2";
            FormulaData A3 = EMA((((P3 - LLV(P3, 13.0)) / (HHV(P3, 13.0) - LLV(P3, 13.0)))), 3.0); A3.Name = "A3";
            FormulaData A4 = EMA((((P4 - LLV(P4, 21.0)) / (HHV(P4, 21.0) - LLV(P4, 21.0)))), 3.0); A4.Name = "A4";
            FormulaData A5 = EMA((((P5 - LLV(P5, 34.0)) / (HHV(P5, 34.0) - LLV(P5, 34.0)))), 3.0); A5.Name = "A5";
            FormulaData A6 = EMA((((P6 - LLV(P6, 55.0)) / (HHV(P6, 55.0) - LLV(P6, 55.0)))), 3.0); A6.Name = "A6";
            FormulaData A7 = EMA((((P7 - LLV(P7, 89.0)) / (HHV(P7, 89.0) - LLV(P7, 89.0)))), 3.0); A7.Name = "A7";
            FormulaData A8 = EMA((((P8 - LLV(P8, 144.0)) / (HHV(P8, 144.0) - LLV(P8, 144.0)))), 3.0); A8.Name = "A8";

            // Event only lines up with the first formula's plotted OST while both copies of the P,
            // A and OST steps stay the same.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5 + A5 * 6 + A6 * 7 + A7 * 8 + A8 * 9) / 45, 2), 2) * 100; OST.Name = "OST";
            // Con1 and Con2 split bars at the 50 midline. Con3 and Con4 compare OST with its value
            // one bar back, and both are false when OST is unchanged.
            FormulaData Con1 = (OST >= 50); Con1.Name = "Con1";
            FormulaData Con2 = (OST < 50); Con2.Name = "Con2";
            FormulaData Con3 = (OST > REF(OST, 1)); Con3.Name = "Con3";
            FormulaData Con4 = (OST < REF(OST, 1)); Con4.Name = "Con4";

            // Each line follows OST only on bars that match its side of 50 and its direction, and
            // sits at 50 otherwise, so on a flat bar all four read 50. For OST 62 after 58, only
            // BullRise shows 62.
            FormulaData BullRise = IF((Con1 & Con3), OST, 50); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF((Con1 & Con4), OST, 50); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF((Con2 & Con4), OST, 50); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF((Con2 & Con3), OST, 50); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");

            // The bands sit 1.3185 standard deviations of OST either side of its 34-bar average;
            // with an average of 50 and a deviation of 10, UZ is 63.185 and LZ is 36.815.
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34); UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34); LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");

            // Event, fed by OST and LZ through CROSS, is the only series this formula returns.
            FormulaData Event = CROSS(OST, LZ); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");

        }
    }
}
