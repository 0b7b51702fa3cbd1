/*
 * Turns price bars into long, short and neutral signal series. Run picks a price series by TYPE1
 * and builds eight EMAs of it. The order of the four short EMAs (D1–D4) and of the four long ones
 * (W1–W4) is scored into DRank and WRank, and their sum is TRank. A separate 0–100 oscillator,
 * OST, is built from five lookback windows (CY1–CY5). Long needs a positive DRank and a rising
 * OST; Short needs a negative DRank and a falling OST.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_w_5_Cycles : FormulaBase
    {
        public HK_4_EMA_Rank_w_MTF_w_5_Cycles()
        {
            // CY1–CY5 set the lookback windows of the oscillator. N1–N4 set the D EMA periods and
            // N5–N8 the W periods.
            AddParam("CY1", "34", "2", "1000", "");
            AddParam("CY2", "55", "3", "1000", "");
            AddParam("CY3", "89", "4", "1000", "");
            AddParam("CY4", "144", "5", "1000", "");
            AddParam("CY5", "233", "6", "1000", "");
            AddParam("N1", "3", "2", "1000", "");
            AddParam("N2", "6", "4", "1000", "");
            AddParam("N3", "9", "6", "1000", "");
            AddParam("N4", "12", "8", "1000", "");
            AddParam("N5", "15", "10", "1000", "");
            AddParam("N6", "30", "12", "1000", "");
            AddParam("N7", "45", "14", "1000", "");
            AddParam("N8", "60", "16", "1000", "");
            AddParam("Type1", "5", "1", "8", "");
        }

        public override string LongName => "Binary System";

        public override string Description => "";

        public double CY1;
        public double CY2;
        public double CY3;
        public double CY4;
        public double CY5;
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        /// <summary>
        /// Selects the price series: 1 to 7 pick a specific form, and any other value falls through
        /// to the OHLC average.
        /// </summary>
        public double TYPE1;

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Example: TYPE1 = 5 with OPEN 100 and CLOSE 104 gives 102. TYPE1 = 0 or 8 reaches the
            // last branch, (O+H+L+C)/4.
            var PRC = IF((TYPE1 == 1), OPEN, IF((TYPE1 == 2), HIGH, IF((TYPE1 == 3), LOW, IF((TYPE1 == 4), CLOSE, IF((TYPE1 == 5), (OPEN + CLOSE) / 2, IF((TYPE1 == 6), (HIGH + LOW) / 2, IF((TYPE1 == 7), (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4))))))); PRC.Name = "Price";
            var D1 = EMA(PRC, N1); D1.Name = "D1";
            var D2 = EMA(PRC, N2); D2.Name = "D2";
            var D3 = EMA(PRC, N3); D3.Name = "D3";
            var D4 = EMA(PRC, N4); D4.Name = "D4";
            var W1 = EMA(PRC, N5); W1.Name = "W1";
            var W2 = EMA(PRC, N6); W2.Name = "W2";
            var W3 = EMA(PRC, N7); W3.Name = "W3";
            var W4 = EMA(PRC, N8); W4.Name = "W4";

            // Each DP/DM term tests one complete strict ordering of D1–D4, so at most one term is
            // nonzero per bar. Ties match nothing and score 0. Of the 24 orderings, 22 score from
            // +5 (D1 highest down to D4) to -5 (the reverse). Each negative case mirrors a
            // positive one. The orderings 2-4-1-3 and 3-1-4-2 score 0.
            var DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0); DP5.Name = "DP5";
            var DP4C1 = IF((D1 > D2 & D2 > D4) & (D4 > D3), 4, 0); DP4C1.Name = "DP4C1";
            var DP4C2 = IF((D1 > D3 & D3 > D2) & (D2 > D4), 4, 0); DP4C2.Name = "DP4C2";
            var DP4C3 = IF((D2 > D1 & D1 > D3) & (D3 > D4), 4, 0); DP4C3.Name = "DP4C3";
            var DP4 = DP4C1 + DP4C2 + DP4C3; DP4.Name = "DP4";
            var DP3 = IF((D2 > D1 & D1 > D4) & (D4 > D3), 3, 0); DP3.Name = "DP3";
            var DP2C1 = IF((D1 > D3 & D3 > D4) & (D4 > D2), 2, 0); DP2C1.Name = "DP2C1";
            var DP2C2 = IF((D1 > D4 & D4 > D2) & (D2 > D3), 2, 0); DP2C2.Name = "DP2C2";
            var DP2C3 = IF((D2 > D3 & D3 > D1) & (D1 > D4), 2, 0); DP2C3.Name = "DP2C3";
            var DP2C4 = IF((D3 > D1 & D1 > D2) & (D2 > D4), 2, 0); DP2C4.Name = "DP2C4";
            var DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4; DP2.Name = "DP2";
            var DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0); DP1C1.Name = "DP1C1";
            var DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0); DP1C2.Name = "DP1C2";
            var DP1 = DP1C1 + DP1C2; DP1.Name = "DP1";

            var DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0); DM5.Name = "DM5";
            var DM4C1 = IF((D3 > D4 & D4 > D2) & (D2 > D1), -4, 0); DM4C1.Name = "DM4C1";
            var DM4C2 = IF((D4 > D2 & D2 > D3) & (D3 > D1), -4, 0); DM4C2.Name = "DM4C2";
            var DM4C3 = IF((D4 > D3 & D3 > D1) & (D1 > D2), -4, 0); DM4C3.Name = "DM4C3";
            var DM4 = DM4C1 + DM4C2 + DM4C3; DM4.Name = "DM4";
            var DM3 = IF((D3 > D4 & D4 > D1) & (D1 > D2), -3, 0); DM3.Name = "DM3";
            var DM2C1 = IF((D2 > D4 & D4 > D3) & (D3 > D1), -2, 0); DM2C1.Name = "DM2C1";
            var DM2C2 = IF((D3 > D2 & D2 > D4) & (D4 > D1), -2, 0); DM2C2.Name = "DM2C2";
            var DM2C3 = IF((D4 > D1 & D1 > D3) & (D3 > D2), -2, 0); DM2C3.Name = "DM2C3";
            var DM2C4 = IF((D4 > D2 & D2 > D1) & (D1 > D3), -2, 0); DM2C4.Name = "DM2C4";
            var DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4; DM2.Name = "DM2";
            var DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0); DM1C1.Name = "DM1C1";
            var DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0); DM1C2.Name = "DM1C2";
            var DM1 = DM1C1 + DM1C2; DM1.Name = "DM1";

            // DRank lies in -5..5. Example: D1 > D4 > D3 > D2 matches only DP1C1, so DRank is 1.
            var DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1; DRank.Name = "DRank";

            // Uses the same ordering table as the D block but with tens, so WRank lies in -50..50
            // in steps of 10.
            var WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0); WP5.Name = "WP5";
            var WP4C1 = IF((W1 > W2 & W2 > W4) & (W4 > W3), 40, 0); WP4C1.Name = "WP4C1";
            var WP4C2 = IF((W1 > W3 & W3 > W2) & (W2 > W4), 40, 0); WP4C2.Name = "WP4C2";
            var WP4C3 = IF((W2 > W1 & W1 > W3) & (W3 > W4), 40, 0); WP4C3.Name = "WP4C3";
            var WP4 = WP4C1 + WP4C2 + WP4C3; WP4.Name = "WP4";
            var WP3 = IF((W2 > W1 & W1 > W4) & (W4 > W3), 30, 0); WP3.Name = "WP3";
            var WP2C1 = IF((W1 > W3 & W3 > W4) & (W4 > W2), 20, 0); WP2C1.Name = "WP2C1";
            var WP2C2 = IF((W1 > W4 & W4 > W2) & (W2 > W3), 20, 0); WP2C2.Name = "WP2C2";
            var WP2C3 = IF((W2 > W3 & W3 > W1) & (W1 > W4), 20, 0); WP2C3.Name = "WP2C3";
            var WP2C4 = IF((W3 > W1 & W1 > W2) & (W2 > W4), 20, 0); WP2C4.Name = "WP2C4";
            var WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4; WP2.Name = "WP2";
            var WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0); WP1C1.Name = "WP1C1";
            var WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0); WP1C2.Name = "WP1C2";
            var WP1 = WP1C1 + WP1C2; WP1.Name = "WP1";

            var WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0); WM5.Name = "WM5";
            var WM4C1 = IF((W3 > W4 & W4 > W2) & (W2 > W1), -40, 0); WM4C1.Name = "WM4C1";
            var WM4C2 = IF((W4 > W2 & W2 > W3) & (W3 > W1), -40, 0); WM4C2.Name = "WM4C2";
            var WM4C3 = IF((W4 > W3 & W3 > W1) & (W1 > W2), -40, 0); WM4C3.Name = "WM4C3";
            var WM4 = WM4C1 + WM4C2 + WM4C3; WM4.Name = "WM4";
            var WM3 = IF((W3 > W4 & W4 > W1) & (W1 > W2), -30, 0); WM3.Name = "WM3";
            var WM2C1 = IF((W2 > W4 & W4 > W3) & (W3 > W1), -20, 0); WM2C1.Name = "WM2C1";
            var WM2C2 = IF((W3 > W2 & W2 > W4) & (W4 > W1), -20, 0); WM2C2.Name = "WM2C2";
            var WM2C3 = IF((W4 > W1 & W1 > W3) & (W3 > W2), -20, 0); WM2C3.Name = "WM2C3";
            var WM2C4 = IF((W4 > W2 & W2 > W1) & (W1 > W3), -20, 0); WM2C4.Name = "WM2C4";
            var WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4; WM2.Name = "WM2";
            var WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0); WM1C1.Name = "WM1C1";
            var WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0); WM1C2.Name = "WM1C2";
            var WM1 = WM1C1 + WM1C2; WM1.Name = "WM1";

            var WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1; WRank.Name = "WRank";

            // Because the W scores are tens and the D scores are units, both fit in one number.
            // Example: WRank 40 and DRank -2 give 38. TRank - WRank is exactly DRank.
            var TRank = DRank + WRank; TRank.Name = "TRank"; TRank.SetAttrs("width2,ColorBlack");

            // Gives where the close sits within the high-low range of the last CY1 bars, then
            // smooths it with a 3-bar EMA. Example: low 100, high 110, close 105 gives 0.5. When
            // the range is zero, the divisor becomes 1, so the result is just C minus the low.
            var Z0 = EMA((C - LLV(L, CY1)) / IF(HHV(H, CY1) > LLV(L, CY1), HHV(H, CY1) - LLV(L, CY1), (FormulaData)1), 3); Z0.Name = "Z0";
            var Z1 = EMA((C - LLV(L, CY2)) / IF(HHV(H, CY2) > LLV(L, CY2), HHV(H, CY2) - LLV(L, CY2), (FormulaData)1), 3); Z1.Name = "Z1";
            var Z2 = EMA((C - LLV(L, CY3)) / IF(HHV(H, CY3) > LLV(L, CY3), HHV(H, CY3) - LLV(L, CY3), (FormulaData)1), 3); Z2.Name = "Z2";
            var Z3 = EMA((C - LLV(L, CY4)) / IF(HHV(H, CY4) > LLV(L, CY4), HHV(H, CY4) - LLV(L, CY4), (FormulaData)1), 3); Z3.Name = "Z3";
            var Z4 = EMA((C - LLV(L, CY5)) / IF(HHV(H, CY5) > LLV(L, CY5), HHV(H, CY5) - LLV(L, CY5), (FormulaData)1), 3); Z4.Name = "Z4";

            // Rescales each Z against its own minimum and maximum over the same window, so A moves
            // between 0 and 1 relative to Z's recent range.
            var A0 = EMA((Z0 - LLV(Z0, CY1)) / (HHV(Z0, CY1) - LLV(Z0, CY1)), 3); A0.Name = "A0";
            var A1 = EMA((Z1 - LLV(Z1, CY2)) / (HHV(Z1, CY2) - LLV(Z1, CY2)), 3); A1.Name = "A1";
            var A2 = EMA((Z2 - LLV(Z2, CY3)) / (HHV(Z2, CY3) - LLV(Z2, CY3)), 3); A2.Name = "A2";
            var A3 = EMA((Z3 - LLV(Z3, CY4)) / (HHV(Z3, CY4) - LLV(Z3, CY4)), 3); A3.Name = "A3";
            var A4 = EMA((Z4 - LLV(Z4, CY5)) / (HHV(Z4, CY5) - LLV(Z4, CY5)), 3); A4.Name = "A4";

            // Weights 1 to 5 favour the longer windows. Dividing by their sum, 15, keeps the blend
            // within the range of the A values. Two 2-bar MAs smooth it, and ×100 scales it to
            // 0–100. Example: every A at 0.6 gives 60.
            var OST = MA(MA((A0 + (A1 * 2) + (A2 * 3) + (A3 * 4) + (A4 * 5)) / 15, 2), 2) * 100; OST.Name = "OST";
            // Con1 and Con2 split OST at 50. Con3 and Con4 compare OST with the previous bar. On a
            // bar where OST is unchanged, neither Con3 nor Con4 holds.
            var Con1 = OST >= 50; Con1.Name = "Con1";
            var Con2 = OST < 50; Con2.Name = "Con2";
            var Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            var Con4 = OST < REF(OST, 1); Con4.Name = "Con4";
            var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");

            // TRank > WRank means DRank > 0. Con1 and Con2 together cover every OST value, so this
            // reduces to DRank > 0 with OST rising. Short mirrors it: DRank < 0 with OST falling.
            var Long = (TRank > WRank & BullRise == 1) | (TRank > WRank & BearRise == 1); Long.Name = "Long"; Long.SetAttrs("ColorBlue");
            var Short = (TRank < WRank & BullFall == 1) | (TRank < WRank & BearFall == 1); Short.Name = "Short"; Short.SetAttrs("ColorRed");
            // Shades bars where Long holds and, on the next line, bars where Short holds.
            var LongRegion = FILLRGN(Long > 0, 1, 0); LongRegion.SetAttrs("Brush#350000FF");
            var ShortRegion = FILLRGN(Short > 0, 1, 0); ShortRegion.SetAttrs("Brush#35FF0000");
            // The neutral fill covers bars where neither signal holds. This includes a zero DRank
            // and an unchanged OST.
            var NeutralRegion = FILLRGN(Long == 0 & Short == 0, 1, 0); NeutralRegion.SetAttrs("Brush#40FFFF00");

            // Only the two signals and the three fills are returned, in this order. TRank, OST and
            // the four state series are computed and styled here but are not part of the output.
            return new FormulaPackage(new FormulaData[] { Long, Short, LongRegion, ShortRegion, NeutralRegion }, "");
        }
    }
}
