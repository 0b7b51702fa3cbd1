/*
 * Computes the same ten-window score as the fixed-level variants, using windows of 11 to 110 bars
 * in steps of 11 and scaling the summed 0/1 flags to 0-100. It marks the bars where the score
 * falls below its own 3-bar moving average rather than below a fixed level. Run sets the data
 * provider before any series is built and returns only the Event series. The band series form a
 * 0-100 grid spaced by 10.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_11_Thru_110_XBS : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_11_Thru_110_XBS()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series expression below, because those expressions read bar data
            // through the inherited members.
            this.DataProvider = DP;

            // BandWidth works out to (110 - 0) / 11 = 10.
            FormulaData A1 = 11;
            A1.Name = "width";

            FormulaData LowestAvgRange = 0;
            LowestAvgRange.Name = "lowest";

            FormulaData HighestAvgRange = 110;
            HighestAvgRange.Name = "highest";

            FormulaData BandWidth = (HighestAvgRange - LowestAvgRange) / A1;
            BandWidth.Name = "BandWidth";

            // The bands count down by 10 from band1 = 100 to band11 = 0.
            FormulaData band1 = HighestAvgRange - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Each flag multiplies the range-over-EMA ratio, divided by the volume-over-EMA ratio,
            // by the close change over the same period. It yields 1 when the product is zero or
            // positive, so with positive ratios a close above or equal to the close 11 bars back
            // sets A5 to 1.
            FormulaData A5 = IF((H - L) / EMA(H - L, 11) / (V / EMA(V, 11)) * (C - REF(C, 11)) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF((H - L) / EMA(H - L, 22) / (V / EMA(V, 22)) * (C - REF(C, 22)) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((H - L) / EMA(H - L, 33) / (V / EMA(V, 33)) * (C - REF(C, 33)) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((H - L) / EMA(H - L, 44) / (V / EMA(V, 44)) * (C - REF(C, 44)) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((H - L) / EMA(H - L, 55) / (V / EMA(V, 55)) * (C - REF(C, 55)) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((H - L) / EMA(H - L, 66) / (V / EMA(V, 66)) * (C - REF(C, 66)) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((H - L) / EMA(H - L, 77) / (V / EMA(V, 77)) * (C - REF(C, 77)) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((H - L) / EMA(H - L, 88) / (V / EMA(V, 88)) * (C - REF(C, 88)) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((H - L) / EMA(H - L, 99) / (V / EMA(V, 99)) * (C - REF(C, 99)) >= 0, 1, 0);
            A45.Name = "A45";
            // The longest window looks back 110 bars for both the EMAs and the reference close.
            FormulaData A50 = IF((H - L) / EMA(H - L, 110) / (V / EMA(V, 110)) * (C - REF(C, 110)) >= 0, 1, 0);
            A50.Name = "A50";

            // The sum of the ten flags, times 10, gives a score from 0 to 100 in steps of 10.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A three-bar simple average of the score that smooths out its 10-point jumps.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires when the score crosses under its average. Totals of 40, 60 and 80 average 60,
            // with the score above; a following 50 gives an average of (60 + 80 + 50) / 3 ≈ 63.3,
            // so the score is now below and the event marks that bar.
            FormulaData B1 = CROSSBELOW(Total, TotalA);
            B1.Name = "Event";
            B1.SetAttrs("width2,colorRed");

            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { B1 }, "");
        }

        /// <summary>
        /// The chart name matches the Name of the returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
