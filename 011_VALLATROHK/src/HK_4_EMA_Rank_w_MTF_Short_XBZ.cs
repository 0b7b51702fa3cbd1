/*
 * Builds a signal series from eight exponential moving averages of the midpoint between each bar's
 * open and close. The first four EMAs (D1..D4) are scored by how they are ordered against each
 * other, from +5 when strictly stacked D1>D2>D3>D4 down to -5 when fully reversed. The second four
 * (W1..W4) are scored the same way but ten times larger. The two scores are added into TRank, and
 * Run returns only the series marking where TRank crosses below zero. All the work happens inside
 * Run, which assigns the data provider before forming any price series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_Short_XBZ : FormulaBase
    {
        /// <summary>
        /// Periods for the EMAs: N1–N4 feed the D group and N5–N8 feed the W group, and each is
        /// registered as a parameter in the constructor.
        /// </summary>
        public double N1, N2, N3, N4, N5, N6, N7, N8;
        public HK_4_EMA_Rank_w_MTF_Short_XBZ()
        {
            // Each parameter is registered under its field name. The values passed here are 3, 6,
            // 9, 12 for the D group and 15, 30, 45, 60 for the W group, so as given every W period
            // is longer than every D period.
            AddParam(nameof(N1), "3","0", "100", "");
            AddParam(nameof(N2), "6","0", "100", "");
            AddParam(nameof(N3), "9","0", "100", "");
            AddParam(nameof(N4), "12","0", "100", "");
            AddParam(nameof(N5), "15","0", "100", "");
            AddParam(nameof(N6), "30","0", "100", "");
            AddParam(nameof(N7), "45","0", "100", "");
            AddParam(nameof(N8), "60","0", "100", "");
        }

        public override string LongName => "Event";

        public override string Description => "";

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


            // Midpoint of open and close, e.g. O=10 and C=12 give 11; every EMA below is taken
            // over this series rather than over the close.
            var PriceM = (O + C) / 2d;
            PriceM.Name = "Price";
            
            // D1..D4 use N1..N4; with the periods above D1 is the fastest, so the stack
            // D1>D2>D3>D4 is the one scored +5 below.
            var D1M = FormulaBase.EMA(PriceM, N1);
            D1M.Name = "D1";
            var D2M = FormulaBase.EMA(PriceM, N2);
            D2M.Name = "D2";
            var D3M = FormulaBase.EMA(PriceM, N3);
            D3M.Name = "D3";
            var D4M = FormulaBase.EMA(PriceM, N4);
            D4M.Name = "D4";

            var W1M = FormulaBase.EMA(PriceM, N5);
            W1M.Name = "W1";
            var W2M = FormulaBase.EMA(PriceM, N6);
            W2M.Name = "W2";
            var W3M = FormulaBase.EMA(PriceM, N7);
            W3M.Name = "W3";
            var W4M = FormulaBase.EMA(PriceM, N8);
            W4M.Name = "W4";

            // Each IF tests one strict ordering of D1..D4 and yields its score or 0. The orderings
            // are mutually exclusive, so on any bar at most one term is nonzero and the sum DRank
            // lies between -5 and 5. Ties fail every strict comparison and score 0, as do the
            // orderings D2>D4>D1>D3 and D3>D1>D4>D2, which no term covers.
            var DP5 = FormulaBase.IF(D1M > D2M & D2M > D3M & D3M > D4M, 5, 0);
            DP5.Name = "DP5";
            var DP4C1 = FormulaBase.IF(D1M > D2M & D2M > D4M & D4M > D3M, 4, 0);
            DP4C1.Name = "DP4C1";
            var DP4C2 = FormulaBase.IF(D1M > D3M & D3M > D2M & D2M > D4M, 4, 0);
            DP4C2.Name = "DP4C2";
            var DP4C3 = FormulaBase.IF(D2M > D1M & D1M > D3M & D3M > D4M, 4, 0);
            DP4C3.Name = "DP4C3";
            // Sub-cases with the same score are added; since only one can hold on a bar, DP4 is
            // either 4 or 0.
            var DP4 = DP4C1 + DP4C2 + DP4C3;
            DP4.Name = "DP4";
            var DP3 = FormulaBase.IF(D2M > D1M & D1M > D4M & D4M > D3M, 3, 0);
            DP3.Name = "DP3";
            var DP2C1 = FormulaBase.IF(D1M > D3M & D3M > D4M & D4M > D2M, 2, 0);
            DP2C1.Name = "DP2C1";
            var DP2C2 = FormulaBase.IF(D1M > D4M & D4M > D2M & D2M > D3M, 2, 0);
            DP2C2.Name = "DP2C2";
            var DP2C3 = FormulaBase.IF(D2M > D3M & D3M > D1M & D1M > D4M, 2, 0);
            DP2C3.Name = "DP2C3";
            var DP2C4 = FormulaBase.IF(D3M > D1M & D1M > D2M & D2M > D4M, 2, 0);
            DP2C4.Name = "DP2C4";
            var DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
            DP2.Name = "DP2";
            var DP1C1 = FormulaBase.IF(D1M > D4M & D4M > D3M & D3M > D2M, 1, 0);
            DP1C1.Name = "DP1C1";
            var DP1C2 = FormulaBase.IF(D3M > D2M & D2M > D1M & D1M > D4M, 1, 0);
            DP1C2.Name = "DP1C2";
            var DP1 = DP1C1 + DP1C2;
            DP1.Name = "DP1";
            // Negative scores mirror the positive ones: each DM ordering is the exact reverse of a
            // DP ordering with the same magnitude, e.g. D4>D3>D2>D1 reverses the +5 case and
            // D3>D4>D2>D1 reverses DP4C1.
            var DM5 = FormulaBase.IF(D4M > D3M & D3M > D2M & D2M > D1M, -5, 0);
            DM5.Name = "DM5";
            var DM4C1 = FormulaBase.IF(D3M > D4M & D4M > D2M & D2M > D1M, -4, 0);
            DM4C1.Name = "DM4C1";
            var DM4C2 = FormulaBase.IF(D4M > D2M & D2M > D3M & D3M > D1M, -4, 0);
            DM4C2.Name = "DM4C2";
            var DM4C3 = FormulaBase.IF(D4M > D3M & D3M > D1M & D1M > D2M, -4, 0);
            DM4C3.Name = "DM4C3";
            var DM4 = DM4C1 + DM4C2 + DM4C3;
            DM4.Name = "DM4";
            var DM3 = FormulaBase.IF(D3M > D4M & D4M > D1M & D1M > D2M, -3, 0);
            DM3.Name = "DM3";
            var DM2C1 = FormulaBase.IF(D2M > D4M & D4M > D3M & D3M > D1M, -2, 0);
            DM2C1.Name = "DM2C1";
            var DM2C2 = FormulaBase.IF(D3M > D2M & D2M > D4M & D4M > D1M, -2, 0);
            DM2C2.Name = "DM2C2";
            var DM2C3 = FormulaBase.IF(D4M > D1M & D1M > D3M & D3M > D2M, -2, 0);
            DM2C3.Name = "DM2C3";
            var DM2C4 = FormulaBase.IF(D4M > D2M & D2M > D1M & D1M > D3M, -2, 0);
            DM2C4.Name = "DM2C4";
            var DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
            DM2.Name = "DM2";
            var DM1C1 = FormulaBase.IF(D2M > D3M & D3M > D4M & D4M > D1M, -1, 0);
            DM1C1.Name = "DM1C1";
            var DM1C2 = FormulaBase.IF(D4M > D1M & D1M > D2M & D2M > D3M, -1, 0);
            DM1C2.Name = "DM1C2";
            var DM1 = DM1C1 + DM1C2;
            DM1.Name = "DM1";
            var DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DRank.Name = "DRank";
            // Same ordering table applied to W1..W4 with every score multiplied by 10, so WRank
            // takes values from -50 to 50 in steps of 10, or 0 for ties and the two uncovered
            // orderings.
            var WP5 = FormulaBase.IF(W1M > W2M & W2M > W3M & W3M > W4M, 50, 0);
            WP5.Name = "WP5";
            var WP4C1 = FormulaBase.IF(W1M > W2M & W2M > W4M & W4M > W3M, 40, 0);
            WP4C1.Name = "WP4C1";
            var WP4C2 = FormulaBase.IF(W1M > W3M & W3M > W2M & W2M > W4M, 40, 0);
            WP4C2.Name = "WP4C2";
            var WP4C3 = FormulaBase.IF(W2M > W1M & W1M > W3M & W3M > W4M, 40, 0);
            WP4C3.Name = "WP4C3";
            var WP4 = WP4C1 + WP4C2 + WP4C3;
            WP4.Name = "WP4";
            var WP3 = FormulaBase.IF(W2M > W1M & W1M > W4M & W4M > W3M, 30, 0);
            WP3.Name = "WP3";
            var WP2C1 = FormulaBase.IF(W1M > W3M & W3M > W4M & W4M > W2M, 20, 0);
            WP2C1.Name = "WP2C1";
            var WP2C2 = FormulaBase.IF(W1M > W4M & W4M > W2M & W2M > W3M, 20, 0);
            WP2C2.Name = "WP2C2";
            var WP2C3 = FormulaBase.IF(W2M > W3M & W3M > W1M & W1M > W4M, 20, 0);
            WP2C3.Name = "WP2C3";
            var WP2C4 = FormulaBase.IF(W3M > W1M & W1M > W2M & W2M > W4M, 20, 0);
            WP2C4.Name = "WP2C4";
            var WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
            WP2.Name = "WP2";
            var WP1C1 = FormulaBase.IF(W1M > W4M & W4M > W3M & W3M > W2M, 10, 0);
            WP1C1.Name = "WP1C1";
            var WP1C2 = FormulaBase.IF(W3M > W2M & W2M > W1M & W1M > W4M, 10, 0);
            WP1C2.Name = "WP1C2";
            var WP1 = WP1C1 + WP1C2;
            WP1.Name = "WP1";
            var WM5 = FormulaBase.IF(W4M > W3M & W3M > W2M & W2M > W1M, -50, 0);
            WM5.Name = "WM5";
            var WM4C1 = FormulaBase.IF(W3M > W4M & W4M > W2M & W2M > W1M, -40, 0);
            WM4C1.Name = "WM4C1";
            var WM4C2 = FormulaBase.IF(W4M > W2M & W2M > W3M & W3M > W1M, -40, 0);
            WM4C2.Name = "WM4C2";
            var WM4C3 = FormulaBase.IF(W4M > W3M & W3M > W1M & W1M > W2M, -40, 0);
            WM4C3.Name = "WM4C3";
            var WM4 = WM4C1 + WM4C2 + WM4C3;
            WM4.Name = "WM4";
            var WM3 = FormulaBase.IF(W3M > W4M & W4M > W1M & W1M > W2M, -30, 0);
            WM3.Name = "WM3";
            var WM2C1 = FormulaBase.IF(W2M > W4M & W4M > W3M & W3M > W1M, -20, 0);
            WM2C1.Name = "WM2C1";
            var WM2C2 = FormulaBase.IF(W3M > W2M & W2M > W4M & W4M > W1M, -20, 0);
            WM2C2.Name = "WM2C2";
            var WM2C3 = FormulaBase.IF(W4M > W1M & W1M > W3M & W3M > W2M, -20, 0);
            WM2C3.Name = "WM2C3";
            var WM2C4 = FormulaBase.IF(W4M > W2M & W2M > W1M & W1M > W3M, -20, 0);
            WM2C4.Name = "WM2C4";
            var WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
            WM2.Name = "WM2";
            var WM1C1 = FormulaBase.IF(W2M > W3M & W3M > W4M & W4M > W1M, -10, 0);
            WM1C1.Name = "WM1C1";
            var WM1C2 = FormulaBase.IF(W4M > W1M & W1M > W2M & W2M > W3M, -10, 0);
            WM1C2.Name = "WM1C2";
            var WM1 = WM1C1 + WM1C2;
            WM1.Name = "WM1";
            var WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
            WRank.Name = "WRank";
            // Because DRank never exceeds 5 in size, any nonzero WRank fixes the sign of TRank,
            // and DRank decides the sign only when WRank is 0. Example: D1>D2>D3>D4 gives 5 and
            // W2>W1>W4>W3 gives 30, so TRank is 35; DRank -5 with WRank 10 still leaves TRank at
            // 5.
            var TRank = DRank + WRank;
            TRank.Name = "TRank";
            // Styled like a plotted series, but only Event is placed in the returned package.
            TRank.SetAttrs("width2,ColorBlack");
            // Marks bars where TRank crosses below zero; by the sign rule above, that needs WRank
            // turning negative, or WRank at 0 with DRank negative.
            var Event=FormulaBase.CROSSBELOW(TRank,0);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");
            // Only Event goes into the package, so it is the sole output of this formula.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

    }
}
