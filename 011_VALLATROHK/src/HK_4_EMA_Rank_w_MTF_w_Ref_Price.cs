/*
 * Scores how four exponential moving averages of each bar's open-close midpoint are ordered, and
 * plots the result. The four averages use the midpoint shifted back zero to three bars, and the
 * score is computed once with period N1 and once with period N2. Each strict ordering of a set of
 * four maps to a score from -5 to 5, and the N2 set's score is multiplied by ten. Every order with
 * the unshifted average on top scores positive, and every order with the three-bar-shifted one on
 * top scores negative. WRank is drawn as colored bands by size, and its gap to the combined TRank
 * is shaded by sign.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// 評等公式
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_w_Ref_Price : FormulaBase
    {
        /// <summary>
        /// Period of the D1..D4 averages; Run reads it, but this class never assigns it, and the
        /// constructor only registers a parameter with the same name.
        /// </summary>
        public double N1;
        /// <summary>
        /// Period of the W..W3 averages, whose score is weighted ten times that of the N1 set.
        /// </summary>
        public double N2;
        /// <summary>
        /// Registers parameters named after the N1 and N2 fields, with 4 and 10 as the first values
        /// given.
        /// </summary>
        public HK_4_EMA_Rank_w_MTF_w_Ref_Price()
        {
            AddParam("N1", "4", "2", "200", "", FormulaParamType.Default);
            AddParam("N2", "10", "4", "400", "", FormulaParamType.Default);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            {
                // Set before any series is built, so OPEN and CLOSE below come from DP.
                DataProvider = DP;
                // Midpoint of each bar's open and close: for example, open 10 and close 12 give
                // 11.
                FormulaData D = (OPEN + CLOSE) / 2.0;
                D.Name = "D";
                FormulaData D1 = EMA(D, N1);
                D1.Name = "D1";
                D1.SetAttrs("width2,colorGreen");
                // Same period N1, taken on D shifted one bar back; D3 and D4 use two and three
                // bars back.
                FormulaData D2 = EMA(REF(D, 1.0), N1);
                D2.Name = "D2";
                D2.SetAttrs("width2,ColorRed");
                FormulaData D3 = EMA(REF(D, 2.0), N1);
                D3.Name = "D3";
                D3.SetAttrs("width2,ColorBlue");
                FormulaData D4 = EMA(REF(D, 3.0), N1);
                D4.Name = "D4";
                D4.SetAttrs("Width2,ColorBlack");
                // Repeats the four shifts with period N2; the display names W1..W4 are offset by
                // one from the variable names W..W3.
                FormulaData W = EMA(D, N2);
                W.Name = "W1";
                W.SetAttrs("width2,colorGreen");
                FormulaData W1 = EMA(REF(D, 1.0), N2);
                W1.Name = "W2";
                W1.SetAttrs("width2,ColorRed");
                FormulaData W2 = EMA(REF(D, 2.0), N2);
                W2.Name = "W3";
                W2.SetAttrs("width2,ColorBlue");
                FormulaData W3 = EMA(REF(D, 3.0), N2);
                W3.Name = "W4";
                W3.SetAttrs("Width2,ColorBlack");
                //Daily 狀態組成
                FormulaData DP5 = (IF(D1 > D2 & D2 > D3 & D3 > D4, 5.0, 0.0));
                // Every condition uses strict >, so a tie between any two averages makes all
                // scores on that bar zero. The listed orderings are disjoint, so at most one
                // condition holds per bar.
                DP5.Name = "DP5";
                // Each score level that covers several orderings sums one series per ordering; at
                // most one term is nonzero, so the sum is either that level or zero.
                FormulaData DP4C1 = (IF(D1 > D2 & D2 > D4 & D4 > D3, 4.0, 0.0));
                DP4C1.Name = "DP4C1";
                FormulaData DP4C2 = (IF(D1 > D3 & D3 > D2 & D2 > D4, 4.0, 0.0));
                DP4C2.Name = "DP4C2";
                FormulaData DP4C3 = (IF(D2 > D1 & D1 > D3 & D3 > D4, 4.0, 0.0));
                DP4C3.Name = "DP4C3";
                FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
                DP4.Name = "DP4";
                FormulaData DP3 = (IF(D2 > D1 & D1 > D4 & D4 > D3, 3.0, 0.0));
                DP3.Name = "DP3";
                FormulaData DP2C1 = (IF(D1 > D3 & D3 > D4 & D4 > D2, 2.0, 0.0));
                DP2C1.Name = "DP2C1";
                FormulaData DP2C2 = (IF(D1 > D4 & D4 > D2 & D2 > D3, 2.0, 0.0));
                DP2C2.Name = "DP2C2";
                FormulaData DP2C3 = (IF(D2 > D3 & D3 > D1 & D1 > D4, 2.0, 0.0));
                DP2C3.Name = "DP2C3";
                FormulaData DP2C4 = (IF(D3 > D1 & D1 > D2 & D2 > D4, 2.0, 0.0));
                DP2C4.Name = "DP2C4";
                FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
                DP2.Name = "DP2";
                FormulaData DP1C1 = (IF(D1 > D4 & D4 > D3 & D3 > D2, 1.0, 0.0));
                DP1C1.Name = "DP1C1";
                FormulaData DP1C2 = (IF(D3 > D2 & D2 > D1 & D1 > D4, 1.0, 0.0));
                DP1C2.Name = "DP1C2";
                FormulaData DP1 = DP1C1 + DP1C2;
                DP1.Name = "DP1";

                // The negative side mirrors the positive one: each order read backwards is a
                // positive case with its sign flipped. For example, D4>D3>D2>D1 reverses the +5
                // order, and D3>D4>D2>D1 reverses D1>D2>D4>D3.
                FormulaData DM5 = (IF(D4 > D3 & D3 > D2 & D2 > D1, -5.0, 0.0));
                DM5.Name = "DM5";
                FormulaData DM4C1 = (IF(D3 > D4 & D4 > D2 & D2 > D1, -4.0, 0.0));
                DM4C1.Name = "DM4C1";
                FormulaData DM4C2 = (IF(D4 > D2 & D2 > D3 & D3 > D1, -4.0, 0.0));
                DM4C2.Name = "DM4C2";
                FormulaData DM4C3 = (IF(D4 > D3 & D3 > D1 & D1 > D2, -4.0, 0.0));
                DM4C3.Name = "DM4C3";
                FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
                DM4.Name = "DM4";
                FormulaData DM3 = (IF(D3 > D4 & D4 > D1 & D1 > D2, -3.0, 0.0));
                DM3.Name = "DM3";
                FormulaData DM2C1 = (IF(D2 > D4 & D4 > D3 & D3 > D1, -2.0, 0.0));
                DM2C1.Name = "DM2C1";
                FormulaData DM2C2 = (IF(D3 > D2 & D2 > D4 & D4 > D1, -2.0, 0.0));
                DM2C2.Name = "DM2C2";
                FormulaData DM2C3 = (IF(D4 > D1 & D1 > D3 & D3 > D2, -2.0, 0.0));
                DM2C3.Name = "DM2C3";
                FormulaData DM2C4 = (IF(D4 > D2 & D2 > D1 & D1 > D3, -2.0, 0.0));
                DM2C4.Name = "DM2C4";
                FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
                DM2.Name = "DM2";
                FormulaData DM1C1 = (IF(D2 > D3 & D3 > D4 & D4 > D1, -1.0, 0.0));
                DM1C1.Name = "DM1C1";
                FormulaData DM1C2 = (IF(D4 > D1 & D1 > D2 & D2 > D3, -1.0, 0.0));
                DM1C2.Name = "DM1C2";
                FormulaData DM1 = DM1C1 + DM1C2;
                DM1.Name = "DM1";
                //Daily Rank 計算方式
                FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
                // Only 22 of the 24 strict orders are listed, so DRank is one whole number from -5
                // to 5. The two unlisted orders, D2>D4>D1>D3 and D3>D1>D4>D2, score 0, as ties do.
                DRank.Name = "DRank";
                //Weekly 狀態組成
                FormulaData WP5 = (IF(W > W1 & W1 > W2 & W2 > W3, 50.0, 0.0));
                // Uses the same ordering-to-score table as the D set, with every score times ten,
                // so WRank is a multiple of 10 from -50 to 50.
                WP5.Name = "WP5";
                FormulaData WP4C1 = (IF(W > W1 & W1 > W3 & W3 > W2, 40.0, 0.0));
                WP4C1.Name = "WP4C1";
                FormulaData WP4C2 = (IF(W > W2 & W2 > W1 & W1 > W3, 40.0, 0.0));
                WP4C2.Name = "WP4C2";
                FormulaData WP4C3 = (IF(W1 > W & W > W2 & W2 > W3, 40.0, 0.0));
                WP4C3.Name = "WP4C3";
                FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
                WP4.Name = "WP4";
                FormulaData WP3 = (IF(W1 > W & W > W3 & W3 > W2, 30.0, 0.0));
                WP3.Name = "WP3";
                FormulaData WP2C1 = (IF(W > W2 & W2 > W3 & W3 > W1, 20.0, 0.0));
                WP2C1.Name = "WP2C1";
                FormulaData WP2C2 = (IF(W > W3 & W3 > W1 & W1 > W2, 20.0, 0.0));
                WP2C2.Name = "WP2C2";
                FormulaData WP2C3 = (IF(W1 > W2 & W2 > W & W > W3, 20.0, 0.0));
                WP2C3.Name = "WP2C3";
                FormulaData WP2C4 = (IF(W2 > W & W > W1 & W1 > W3, 20.0, 0.0));
                WP2C4.Name = "WP2C4";
                FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
                WP2.Name = "WP2";
                FormulaData WP1C1 = (IF(W > W3 & W3 > W2 & W2 > W1, 10.0, 0.0));
                WP1C1.Name = "WP1C1";
                FormulaData WP1C2 = (IF(W2 > W1 & W1 > W & W > W3, 10.0, 0.0));
                WP1C2.Name = "WP1C2";
                FormulaData WP1 = WP1C1 + WP1C2;
                WP1.Name = "WP1";

                FormulaData WM5 = (IF(W3 > W2 & W2 > W1 & W1 > W, -50.0, 0.0));
                WM5.Name = "WM5";
                FormulaData WM4C1 = (IF(W2 > W3 & W3 > W1 & W1 > W, -40.0, 0.0));
                WM4C1.Name = "WM4C1";
                FormulaData WM4C2 = (IF(W3 > W1 & W1 > W2 & W2 > W, -40.0, 0.0));
                WM4C2.Name = "WM4C2";
                FormulaData WM4C3 = (IF(W3 > W2 & W2 > W & W > W1, -40.0, 0.0));
                WM4C3.Name = "WM4C3";
                FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
                WM4.Name = "WM4";
                FormulaData WM3 = (IF(W2 > W3 & W3 > W & W > W1, -30.0, 0.0));
                WM3.Name = "WM3";
                FormulaData WM2C1 = (IF(W1 > W3 & W3 > W2 & W2 > W, -20.0, 0.0));
                WM2C1.Name = "WM2C1";
                FormulaData WM2C2 = (IF(W2 > W1 & W1 > W3 & W3 > W, -20.0, 0.0));
                WM2C2.Name = "WM2C2";
                FormulaData WM2C3 = (IF(W3 > W & W > W2 & W2 > W1, -20.0, 0.0));
                WM2C3.Name = "WM2C3";
                FormulaData WM2C4 = (IF(W3 > W1 & W1 > W & W > W2, -20.0, 0.0));
                WM2C4.Name = "WM2C4";
                FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
                WM2.Name = "WM2";
                FormulaData WM1C1 = (IF(W1 > W2 & W2 > W3 & W3 > W, -10.0, 0.0));
                WM1C1.Name = "WM1C1";
                FormulaData WM1C2 = (IF(W3 > W & W > W1 & W1 > W2, -10.0, 0.0));
                WM1C2.Name = "WM1C2";
                FormulaData WM1 = WM1C1 + WM1C2;
                WM1.Name = "WM1";
                //Weekly Rank 計算方式
                FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
                WRank.Name = "WRank";
                //Total Rank 計算方式
                FormulaData TRank = DRank + WRank;
                // WRank sets the level and DRank shifts it by at most 5 either way: for example,
                // DRank 4 and WRank -20 give -16. TRank therefore ranges from -55 to 55.
                TRank.Name = "TRank";
                TRank.SetAttrs("width2,ColorBlack");

                // WRank only takes multiples of 10, so each band catches fixed values: 40 and 50;
                // 20 and 30; 10; -10; -20 and -30; and -40 and -50. A WRank of 0 fills no band.
                FormulaData hs_b = FILLRGN(WRank >= 33.32, WRank, 0.0);
                hs_b.SetAttrs("Brush#80008000");
                FormulaData mh = FILLRGN(WRank <= 33.31 & WRank > 16.66, WRank, 0.0);
                mh.SetAttrs("Brush#8000FF00");
                FormulaData ms = FILLRGN(WRank < 16.65 & WRank > 0.0, WRank, 0.0);
                ms.SetAttrs("Brush#FFADFF2F");
                FormulaData ml = FILLRGN(WRank < 0.0 & WRank >= -16.65, WRank, 0.0);
                ml.SetAttrs("Brush#FFFFA500");
                FormulaData ll = FILLRGN(WRank <= -16.66 & WRank >= -33.31, WRank, 0.0);
                ll.SetAttrs("Brush#80FF0000");
                FormulaData hl_b = FILLRGN(WRank <= -33.32, WRank, 0.0);
                hl_b.SetAttrs("Brush#808B008B");
                // Shades between TRank and WRank, blue where DRank is positive; the next fill
                // shades red where DRank is negative, and a zero DRank gets neither.
                FormulaData Line1 = FILLRGN(TRank > WRank, TRank, WRank);
                Line1.SetAttrs("Brush#FF0000FF");
                FormulaData Line2 = FILLRGN(TRank < WRank, TRank, WRank);
                Line2.SetAttrs("Brush#FFFF0000");
                // Only WRank, TRank and the fills are returned; the named intermediate series are
                // built but not part of the package.
                return (new FormulaPackage(new FormulaData[] { WRank, TRank, hs_b, mh, ms, ml, ll, hl_b, Line1, Line2 }, ""));
            }
        }
        /// <summary>
        /// Display name of the formula; Description below is left empty.
        /// </summary>
        public override string LongName => "Rank";

        public override string Description => "";
    }
}
