/*
 * Scores, on each bar, the ordering of four short and four long exponential moving averages of a
 * Heikin-Ashi midpoint price, then plots the result. The constructor registers eight period
 * parameters whose names match the N1–N8 fields, and Run reads those fields as EMA periods. Run
 * builds all eight EMAs from one price series and turns each group's order into a rank using
 * strict permutation tests. It adds the two ranks into a total and returns the long rank, the
 * total and fills banded by the long rank. All the work is done as whole-series expressions inside
 * a single Run call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_4_EMA_Rank_w_MTF : FormulaBase
    {
        /// <summary>
        /// N1–N4 are the periods of the D series and N5–N8 the periods of the W series. They are
        /// read only in Run.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;

        public HK_HA_4_EMA_Rank_w_MTF()
        {
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Int);
            AddParam("N2", "6", "0", "100", "", FormulaParamType.Int);
            AddParam("N3", "9", "0", "100", "", FormulaParamType.Int);
            AddParam("N4", "12", "0", "100", "", FormulaParamType.Int);
            AddParam("N5", "15", "0", "500", "", FormulaParamType.Int);
            AddParam("N6", "30", "0", "500", "", FormulaParamType.Int);
            AddParam("N7", "45", "0", "500", "", FormulaParamType.Int);
            AddParam("N8", "60", "0", "500", "", FormulaParamType.Int);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DataProvider is set before any series is built, so every series below comes from the
            // provider passed to this call.
            DataProvider = DP;

            // HC, the Heikin-Ashi series itself, serves as the close value, and its open is taken
            // by the "O" key.
            var HC = STOCKHEIKINASHI;
            HC.Name = "HC";
            var HO = HC["O"]; HO.Name = "HO";
            var HH = HC["H"]; HH.Name = "HH";
            var HL = HC["L"]; HL.Name = "HL";

            // Daily EMAs
            var Price = (HO + HC) / 2.0;
            Price.Name = "Price";

            // The D and W groups are both EMAs of this same open/close midpoint, so they differ
            // only in period.
            var D1 = EMA(Price, N1); 
            D1.Name = "D1";

            var D2 = EMA(Price, N2); 
            D2.Name = "D2";

            var D3 = EMA(Price, N3); 
            D3.Name = "D3";

            var D4 = EMA(Price, N4); 
            D4.Name = "D4";

            // Weekly EMAs
            var W1 = EMA(Price, N5); 
            W1.Name = "W1";

            var W2 = EMA(Price, N6); 
            W2.Name = "W2";

            var W3 = EMA(Price, N7); 
            W3.Name = "W3";

            var W4 = EMA(Price, N8); 
            W4.Name = "W4";
            
            // Daily Rank Formula
            var DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0); DP5.Name = "DP5";
            // Each IF tests one strict ordering of D1–D4 and gives its score on a match, else 0.
            // No two orderings can hold on one bar, so summing the tests picks out the single
            // matching score. Scores run from 5 for D1>D2>D3>D4 down to -5 for the reverse. Only
            // 22 of the 24 orderings are listed, so D2>D4>D1>D3, D3>D1>D4>D2 and any bar with two
            // equal EMAs all score 0.
            var DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0); DP4C1.Name = "DP4C1";
            var DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0); DP4C2.Name = "DP4C2";
            var DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0); DP4C3.Name = "DP4C3";
            var DP4 = DP4C1 + DP4C2 + DP4C3; DP4.Name = "DP4";
            var DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0); DP3.Name = "DP3";
            var DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0); DP2C1.Name = "DP2C1";
            var DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0); DP2C2.Name = "DP2C2";
            var DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0); DP2C3.Name = "DP2C3";
            var DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0); DP2C4.Name = "DP2C4";
            var DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4; DP2.Name = "DP2";
            var DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0); DP1C1.Name = "DP1C1";
            var DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0); DP1C2.Name = "DP1C2";
            var DP1 = DP1C1 + DP1C2; DP1.Name = "DP1";
            var DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0); DM5.Name = "DM5";
            var DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0); DM4C1.Name = "DM4C1";
            var DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0); DM4C2.Name = "DM4C2";
            var DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0); DM4C3.Name = "DM4C3";
            var DM4 = DM4C1 + DM4C2 + DM4C3; DM4.Name = "DM4";
            var DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0); DM3.Name = "DM3";
            var DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0); DM2C1.Name = "DM2C1";
            var DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0); DM2C2.Name = "DM2C2";
            var DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0); DM2C3.Name = "DM2C3";
            var DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0); DM2C4.Name = "DM2C4";
            var DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4; DM2.Name = "DM2";
            var DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0); DM1C1.Name = "DM1C1";
            var DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0); DM1C2.Name = "DM1C2";
            var DM1 = DM1C1 + DM1C2; DM1.Name = "DM1";
            // DRank therefore lies in -5..5 on every bar.
            var DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1; DRank.Name = "DRank";

            // Weekly Rank Formula
            var WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0); WP5.Name = "WP5";
            // This is the same ordering table as the D rank with every score multiplied by ten, so
            // WRank is always a multiple of 10 within -50..50.
            var WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0); WP4C1.Name = "WP4C1";
            var WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0); WP4C2.Name = "WP4C2";
            var WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0); WP4C3.Name = "WP4C3";
            var WP4 = WP4C1 + WP4C2 + WP4C3; WP4.Name = "WP4";

            var WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0); WP3.Name = "WP3";

            var WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0); WP2C1.Name = "WP2C1";
            var WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0); WP2C2.Name = "WP2C2";
            var WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0); WP2C3.Name = "WP2C3";
            var WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0); WP2C4.Name = "WP2C4";
            var WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4; WP2.Name = "WP2";

            var WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0); WP1C1.Name = "WP1C1";
            var WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0); WP1C2.Name = "WP1C2";
            var WP1 = WP1C1 + WP1C2; WP1.Name = "WP1";

            var WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0); WM5.Name = "WM5";
            var WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0); WM4C1.Name = "WM4C1";
            var WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0); WM4C2.Name = "WM4C2";
            var WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0); WM4C3.Name = "WM4C3";
            var WM4 = WM4C1 + WM4C2 + WM4C3; WM4.Name = "WM4";

            var WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0); WM3.Name = "WM3";

            var WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0); WM2C1.Name = "WM2C1";
            var WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0); WM2C2.Name = "WM2C2";
            var WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0); WM2C3.Name = "WM2C3";
            var WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0); WM2C4.Name = "WM2C4";
            var WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4; WM2.Name = "WM2";

            var WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0); WM1C1.Name = "WM1C1";
            var WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0); WM1C2.Name = "WM1C2";
            var WM1 = WM1C1 + WM1C2; WM1.Name = "WM1";
            var WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1; WRank.Name = "WRank";

            // Total Rank
            var TRank = DRank + WRank; TRank.Name = "TRank";
            // TRank spans -55..55. For example, a W rank of 40 with a D rank of -2 gives 38.
            TRank.SetAttrs("width2,ColorBlack");

            // Bands are keyed on WRank, which only takes multiples of 10. Values 50 and 40 fall in
            // f1, 30 and 20 in f2, 10 in f3, -10 in f4, -20 and -30 in f5, and -40 and -50 in f6.
            // A value of 0 matches no band, so a zero W rank draws no fill.
            var f1 = FILLRGN(WRank >= 33.32, WRank, 0); f1.SetAttrs("Brush#80008000");
            var f2 = FILLRGN(WRank <= 33.31 & WRank > 16.66, WRank, 0); f2.SetAttrs("Brush#8000FF00");
            var f3 = FILLRGN(WRank < 16.65 & WRank > 0, WRank, 0); f3.SetAttrs("Brush#FFADFF2F");
            var f4 = FILLRGN(WRank < 0 & WRank >= -16.65, WRank, 0); f4.SetAttrs("Brush#FFFFA500");
            var f5 = FILLRGN(WRank <= -16.66 & WRank >= -33.31, WRank, 0); f5.SetAttrs("Brush#80FF0000");
            var f6 = FILLRGN(WRank <= -33.32, WRank, 0); f6.SetAttrs("Brush#808B008B");
            // TRank exceeds WRank exactly when DRank is positive, so f7 and f8 shade the D rank's
            // share between the two lines, with one brush per sign. A zero DRank shades nothing.
            var f7 = FILLRGN(TRank > WRank, TRank, WRank); f7.SetAttrs("Brush#FF0000FF");
            var f8 = FILLRGN(TRank < WRank, TRank, WRank); f8.SetAttrs("Brush#FFFF0000");

            // DRank and the EMAs are intermediate values; only WRank, TRank and the eight fills
            // are returned, in this order.
            return new FormulaPackage(new FormulaData[] { WRank, TRank, f1, f2, f3, f4, f5, f6, f7, f8 }, "");
        }

        /// <summary>
        /// The name shown for this formula is "Rank", and its Description is empty.
        /// </summary>
        public override string LongName
        {
            get { return "Rank"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
