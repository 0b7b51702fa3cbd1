/*
 * Scores how eight exponential moving averages of the bar midpoint are ordered, and returns one
 * series built by comparing the combined score with the weekly score. Run averages open and close,
 * smooths that with EMAs whose periods come from the fields N1 to N8, and splits them into a short
 * group D1–D4 and a longer group W1–W4. Each group's strict ordering is matched against 22 of the
 * 24 possible orderings of four values. This gives a daily score from -5 to 5 and a weekly score
 * ten times larger. The two scores are added, and only the crossing series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_Short : FormulaBase
    {
        /// <summary>
        /// Run uses these as EMA periods: N1–N4 feed D1–D4 and N5–N8 feed W1–W4. Their names match
        /// the parameters registered in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;

        public HK_4_EMA_Rank_w_MTF_Short()
        {
            // Each parameter name is also the name of one public field. The second argument rises
            // from 3 to 60, so the D group gets the shorter spans and the W group the longer ones.
            AddParam("N1", "3","0","100","",FormulaParamType.Normal);
            AddParam("N2", "6","0","100","",FormulaParamType.Normal);
            AddParam("N3", "9","0","100","",FormulaParamType.Normal);
            AddParam("N4", "12","0","100","",FormulaParamType.Normal);
            AddParam("N5", "15","0","100","",FormulaParamType.Normal);
            AddParam("N6", "30","0","100","",FormulaParamType.Normal);
            AddParam("N7", "45","0","100","",FormulaParamType.Normal);
            AddParam("N8", "60","0","100","",FormulaParamType.Normal);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that O, C and the functions below work on the data from DP.
            DataProvider = DP;

            // Daily

            FormulaData D_M = (O + C)/2;
            // The midpoint of open and close is the only input to all eight averages. For example,
            // open 10 and close 12 give 11.
            D_M.Name = "Price";

            // All eight averages smooth the same D_M series and differ only in period, so the D
            // and W prefixes are only group labels.
            FormulaData D1 = EMA(D_M, N1);
            D1.Name = "D1";

            FormulaData D2 = EMA(D_M, N2);
            D2.Name = "D2";

            FormulaData D3 = EMA(D_M, N3);
            D3.Name = "D3";

            FormulaData D4 = EMA(D_M, N4);
            D4.Name = "D4";

            FormulaData W1 = EMA(D_M, N5);
            W1.Name = "W1";

            FormulaData W2 = EMA(D_M, N6);
            W2.Name = "W2";

            FormulaData W3 = EMA(D_M, N7);
            W3.Name = "W3";

            FormulaData W4 = EMA(D_M, N8);
            W4.Name = "W4";

            // Daily Rank

            FormulaData DM5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
            // Each condition is a strict chain, so ties make it false and no two orderings can
            // hold at once. At most one IF in the daily block is nonzero, which lets sums like DM4
            // combine cases without double counting.
            DM5.Name = "DP5";

            FormulaData D44 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
            D44.Name = "DP4C1";

            FormulaData D45 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
            D45.Name = "DP4C2";

            FormulaData D46 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
            D46.Name = "DP4C3";

            FormulaData DM4 = D44 + D45 + D46;
            DM4.Name = "DP4";

            FormulaData D3M3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0);
            D3M3.Name = "DP3";

            FormulaData D22 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0);
            D22.Name = "DP2C1";

            FormulaData D23 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0);
            D23.Name = "DP2C2";

            FormulaData D24 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0);
            D24.Name = "DP2C3";

            FormulaData D25 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0);
            D25.Name = "DP2C4";

            FormulaData DM2 = D22 + D23 + D24 + D25;
            DM2.Name = "DP2";

            FormulaData D11 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
            D11.Name = "DP1C1";

            FormulaData D12 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
            D12.Name = "DP1C2";

            FormulaData DM1 = D11 + D12;
            DM1.Name = "DP1";

            // The negative scores mirror the positive ones: D4 > D3 > D2 > D1, the exact reverse
            // of the DP5 order, scores -5.
            FormulaData M1 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0);
            M1.Name = "DM5";

            FormulaData M3E = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
            M3E.Name = "DM4C1";

            FormulaData M4 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0);
            M4.Name = "DM4C2";

            FormulaData M5 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0);
            M5.Name = "DM4C3";

            FormulaData M3 = M3E + M4 + M5;
            M3.Name = "DM4";

            FormulaData E4 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0);
            E4.Name = "DM3";

            FormulaData M2s = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0);
            M2s.Name = "DM2C1";

            FormulaData M23 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0);
            M23.Name = "DM2C2";

            FormulaData M2 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0);
            M2.Name = "DM2C3";

            FormulaData M24 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0);
            M24.Name = "DM2C4";

            FormulaData DM2s = M2s + M23 + M2 + M24;
            DM2s.Name = "DM2";

            FormulaData M2D = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
            M2D.Name = "DM1C1";

            FormulaData M1D = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
            M1D.Name = "DM1C2";

            FormulaData DM1M = M2D + M1D;
            DM1M.Name = "DM1";

            // Daily Score Card

            FormulaData DRANK = DM5 + DM4 + D3M3 + DM2 + DM1 + M1 + M3 + E4 + DM2s + DM1M;
            // Because only one ordering can match, DRank is just that case's score. The orderings
            // D2 > D4 > D1 > D3 and D3 > D1 > D4 > D2 match no case and, like ties, give 0.
            DRANK.Name = "DRank";

            // Weekly

            FormulaData W55 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0);
            // The same 22 orderings are applied to W1–W4 with every score multiplied by ten, so
            // WRank lies between -50 and 50.
            W55.Name = "WP5";

            FormulaData W44 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0);
            W44.Name = "WP4C1";

            FormulaData W45 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0);
            W45.Name = "WP4C2";

            FormulaData W46 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0);
            W46.Name = "WP4C3";

            FormulaData W4s = W44 + W45 + W46;
            W4s.Name = "WP4";

            FormulaData W3f = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0);
            W3f.Name = "WP3";

            FormulaData W22 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0);
            W22.Name = "WP2C1";

            FormulaData W2f = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0);
            W2f.Name = "WP2C2";

            FormulaData W24 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0);
            W24.Name = "WP2C3";

            FormulaData W25 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0);
            W25.Name = "WP2C4";

            FormulaData W2s = W22 + W2f + W24 + W25;
            W2s.Name = "WP2";

            FormulaData W11 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0);
            W11.Name = "WP1C1";

            FormulaData W12 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0);
            W12.Name = "WP1C2";

            FormulaData W1s = W11 + W12;
            W1s.Name = "WP1";

            FormulaData W5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
            W5.Name = "WM5";

            FormulaData W3s = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
            W3s.Name = "WM4C1";

            FormulaData W4e = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0);
            W4e.Name = "WM4C2";

            FormulaData W4f = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0);
            W4f.Name = "WM4C3";

            FormulaData W4m = W3s + W4e + W4f;
            W4m.Name = "WM4";

            FormulaData W3e = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0);
            W3e.Name = "WM3";

            FormulaData W2m = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0);
            W2m.Name = "WM2C1";

            FormulaData W2d = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0);
            W2d.Name = "WM2C2";

            FormulaData W23 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0);
            W23.Name = "WM2C3";

            FormulaData W2e = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0);
            W2e.Name = "WM2C4";

            FormulaData W2ss = W2m + W2d + W23 + W2e;
            W2ss.Name = "WM2";

            FormulaData W2z = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0);
            W2z.Name = "WM1C1";

            FormulaData Wx = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0);
            Wx.Name = "WM1C2";

            FormulaData W1m = W2z + Wx;
            W1m.Name = "WM1";

            // Weekly Score Card

            FormulaData WRank = W55 + W4s + W3f + W2s + W1s + W5 + W4m + W3e + W2ss + W1m;
            WRank.Name = "WRank";

            // Total Rank

            FormulaData TRank = DRANK + WRank;
            // Example: D1 > D2 > D3 > D4 gives DRank 5, and W2 > W1 > W3 > W4 gives WRank 40, so
            // TRank is 45.
            TRank.Name = "TRank";
            TRank.SetAttrs("width2,ColorBlack");
            // TRank minus WRank is exactly DRank, so comparing TRank with WRank depends only on
            // the daily score against zero. The weekly score cancels out.
            FormulaData cross = CROSSBELOW(TRank, WRank);
            cross.Name = "Event";
            cross.SetAttrs("Width2,ColorRed");

            // The package holds a single output series, the crossing result.
            FormulaData[] outs = {
                cross
            };

            return new FormulaPackage(outs, "");
        }

        /// <summary>
        /// LongName uses the same label, Event, as the returned series.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
}
