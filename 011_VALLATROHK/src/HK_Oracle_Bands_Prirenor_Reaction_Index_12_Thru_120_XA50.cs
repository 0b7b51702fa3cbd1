/*
 * Computes a 0-100 score from ten lookback windows, 12 to 120 bars in steps of 12. For each window
 * it tests whether the range-to-volume ratio times the close change is zero or positive, then sums
 * the ten 0/1 flags and multiplies by 10. It marks the bars where the score rises through 50. The
 * band grid still comes from a width of 11 over 0 to 110, the same as in the 11-bar variants. Run
 * sets the data provider first and returns only the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Prirenor_Reaction_Index_12_Thru_120_XA50 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_Prirenor_Reaction_Index_12_Thru_120_XA50()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // BandWidth is (110 - 0) / 11 = 10, independent of the 12-bar step used for the
            // windows.
            FormulaData A1 = 11;
            A1.Name = "width";

            FormulaData LowestAvgRange = 0;
            LowestAvgRange.Name = "lowest";

            FormulaData HighestAvgRange = 110;
            HighestAvgRange.Name = "highest";

            FormulaData BandWidth = (HighestAvgRange - LowestAvgRange) / A1;
            BandWidth.Name = "BandWidth";

            // The bands run down from band1 = 100 to band11 = 0 in steps of 10.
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

            // The 12-bar window compares the range with its 12-bar EMA, divides by volume against
            // its 12-bar EMA, and multiplies by the close change over 12 bars. It yields 1 on a
            // zero or positive product, for example a close of 98 against 100 twelve bars back
            // gives 0 when the ratios are positive.
            FormulaData A5 = IF((H - L) / EMA(H - L, 12) / (V / EMA(V, 12)) * (C - REF(C, 12)) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24)) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((H - L) / EMA(H - L, 36) / (V / EMA(V, 36)) * (C - REF(C, 36)) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((H - L) / EMA(H - L, 48) / (V / EMA(V, 48)) * (C - REF(C, 48)) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((H - L) / EMA(H - L, 60) / (V / EMA(V, 60)) * (C - REF(C, 60)) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((H - L) / EMA(H - L, 72) / (V / EMA(V, 72)) * (C - REF(C, 72)) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((H - L) / EMA(H - L, 84) / (V / EMA(V, 84)) * (C - REF(C, 84)) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((H - L) / EMA(H - L, 96) / (V / EMA(V, 96)) * (C - REF(C, 96)) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((H - L) / EMA(H - L, 108) / (V / EMA(V, 108)) * (C - REF(C, 108)) >= 0, 1, 0);
            A45.Name = "A45";
            // The longest window needs 120 bars of history for its EMAs and reference close.
            FormulaData A50 = IF((H - L) / EMA(H - L, 120) / (V / EMA(V, 120)) * (C - REF(C, 120)) >= 0, 1, 0);
            A50.Name = "A50";

            // The score ranges from 0 to 100 in steps of 10; five non-negative windows give 50.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A three-bar average of the score, so totals of 30, 50 and 70 give 50.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Marks the bar where Total rises through 50, such as 40 on one bar and 60 on the
            // next.
            FormulaData B1 = CROSSABOVE(Total, 50);
            B1.Name = "Event";
            B1.SetAttrs("width2,ColorGreen");

            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { B1 }, "");
        }

        /// <summary>
        /// The chart name matches the Name of the returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
