/*
 * Plots a rank of how the ratio of two weighted closing prices is trending, built from the order
 * of two sets of four EMAs of that ratio. Run divides SYM2's weighted close by SYM1's weighted
 * close and takes four short-period EMAs (D1–D4) and four long-period EMAs (W1–W4) of the result.
 * Each strict top-to-bottom ordering of a set is tested by its own IF and mapped to a fixed score.
 * DRank scores the short set from -5 to 5, and WRank scores the long set ten-fold. TRank adds the
 * two, and the output is WRank, TRank and fills that shade WRank's level and the sign of DRank.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Spread_Bear_D_Bull_4_EMA_Rank_w_MTF_Spread : FormulaBase
    {
        /// <summary>
        /// Run reads N1–N4 as the short EMA periods, N5–N8 as the long ones, SYM1 and SYM2 as the
        /// two symbols, and the weights as their close multipliers.
        /// </summary>
        public double N1; public double N2; public double N3; public double N4; public double N5; public double N6; public double N7; public double N8; public string SYM1 = ""; public string SYM2 = ""; public double WEIGHT1; public double WEIGHT2;

        public HK_Spread_Bear_D_Bull_4_EMA_Rank_w_MTF_Spread()
            : base()
        {
            // The three numbers are the default, minimum and maximum. With the defaults 3, 6, 9
            // and 12, D1 is the fastest EMA, but the ranges overlap, so nothing forces N1 < N2 <
            // N3 < N4.
            this.AddParam("N1", "3", "2", "500");
            this.AddParam("N2", "6", "4", "500");
            this.AddParam("N3", "9", "6", "500");
            this.AddParam("N4", "12", "8", "500");
            // N5–N8 default to 15, 30, 45 and 60 and feed the W set, which is ranked the same way
            // as the D set.
            this.AddParam("N5", "15", "10", "1000");
            this.AddParam("N6", "30", "12", "1000");
            this.AddParam("N7", "45", "14", "1000");
            this.AddParam("N8", "60", "16", "1000");

            // Sym1 is the denominator of the ratio and Sym2 the numerator.
            this.AddParam("Sym1", "TQQQ", FormulaParamType.TEXT);
            this.AddParam("Sym2", "SQQQ", FormulaParamType.TEXT);

            // Each weight scales its symbol's close before the division, and 0 is allowed. A
            // Weight1 of 0 makes the divisor zero, so the result then rests on how FormulaData
            // division treats zero.
            this.AddParam("Weight1", "1", "0", "100");
            this.AddParam("Weight2", "1", "0", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider must be assigned before FML so that the symbol lookups below read from
            // DP.
            this.DataProvider = DP;

            FormulaData Bull = this.FML(SYM1, "C") * WEIGHT1;
            Bull.Name = "Bull";
            FormulaData Bear = this.FML(SYM2, "C") * WEIGHT2;
            Bear.Name = "Bear";

            // The ratio rises when SYM2 gains on SYM1. For example, closes of 50 and 20 with
            // weights of 1 give a Price of 20 / 50 = 0.4.
            FormulaData Price = Bear / Bull;
            Price.Name = "Price";
            Price.SetAttrs("Width2,ColorBlue");

            // All eight EMAs are taken of the same ratio. Only their order relative to one another
            // matters below, not their values.
            FormulaData D1 = EMA(Price, N1);
            D1.Name = "D1";

            FormulaData D2 = EMA(Price, N2);
            D2.Name = "D2";

            FormulaData D3 = EMA(Price, N3);
            D3.Name = "D3";

            FormulaData D4 = EMA(Price, N4);
            D4.Name = "D4";


            FormulaData W1 = EMA(Price, N5);
            W1.Name = "W1";

            FormulaData W2 = EMA(Price, N6);
            W2.Name = "W2";

            FormulaData W3 = EMA(Price, N7);
            W3.Name = "W3";

            FormulaData W4 = EMA(Price, N8);
            W4.Name = "W4";

            // Each IF tests one strict ordering of D1–D4, highest first. No two orderings can hold
            // at once, so at most one term is nonzero per bar. DP5 is the shortest EMA on top and
            // the longest at the bottom.
            FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
            DP5.Name = "DP5";

            // Each DP4 ordering is one adjacent swap away from D1 > D2 > D3 > D4.
            FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
            DP4C1.Name = "DP4C1";

            FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
            DP4C2.Name = "DP4C2";

            FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
            DP4C3.Name = "DP4C3";

            FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
            DP4.Name = "DP4";

            // DP3 swaps both adjacent pairs of the aligned order. Each DP2 ordering moves a single
            // EMA two places.
            FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0);
            DP3.Name = "DP3";

            FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0);
            DP2C1.Name = "DP2C1";

            FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0);
            DP2C2.Name = "DP2C2";

            FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0);
            DP2C3.Name = "DP2C3";

            FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0);
            DP2C4.Name = "DP2C4";

            FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
            DP2.Name = "DP2";

            // Each DP1 ordering reverses the lower three or the upper three EMAs of the aligned
            // order.
            FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
            DP1C1.Name = "DP1C1";

            FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
            DP1C2.Name = "DP1C2";

            FormulaData DP1 = DP1C1 + DP1C2;
            DP1.Name = "DP1";


            // Each DM term tests the exact reverse of the matching DP ordering and carries the
            // negated score. Flipping the whole stack therefore flips DRank's sign.
            FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0);
            DM5.Name = "DM5";

            FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
            DM4C1.Name = "DM4C1";

            FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0);
            DM4C2.Name = "DM4C2";

            FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0);
            DM4C3.Name = "DM4C3";

            FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
            DM4.Name = "DM4";

            FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0);
            DM3.Name = "DM3";

            FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0);
            DM2C1.Name = "DM2C1";

            FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0);
            DM2C2.Name = "DM2C2";

            FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0);
            DM2C3.Name = "DM2C3";

            FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0);
            DM2C4.Name = "DM2C4";

            FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
            DM2.Name = "DM2";

            FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
            DM1C1.Name = "DM1C1";

            FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
            DM1C2.Name = "DM1C2";

            FormulaData DM1 = DM1C1 + DM1C2;
            DM1.Name = "DM1";

            // DRank ranges from -5 to 5. The orderings D2 > D4 > D1 > D3 and D3 > D1 > D4 > D2
            // match no chain, and neither does any tie, since every comparison is strict, so they
            // all score 0.
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DRank.Name = "DRank";


            // WRank repeats the same 22 orderings on W1–W4 with scores ten times larger. The long
            // rank therefore dominates TRank, and the short rank shows as an offset, so WRank 50
            // with DRank -4 gives a TRank of 46.
            FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0);
            WP5.Name = "WP5";

            FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0);
            WP4C1.Name = "WP4C1";

            FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0);
            WP4C2.Name = "WP4C2";

            FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0);
            WP4C3.Name = "WP4C3";

            FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
            WP4.Name = "WP4";

            FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0);
            WP3.Name = "WP3";

            FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0);
            WP2C1.Name = "WP2C1";

            FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0);
            WP2C2.Name = "WP2C2";

            FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0);
            WP2C3.Name = "WP2C3";

            FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0);
            WP2C4.Name = "WP2C4";

            FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
            WP2.Name = "WP2";

            FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0);
            WP1C1.Name = "WP1C1";

            FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0);
            WP1C2.Name = "WP1C2";

            FormulaData WP1 = WP1C1 + WP1C2;
            WP1.Name = "WP1";


            FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
            WM5.Name = "WM5";

            FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
            WM4C1.Name = "WM4C1";

            FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0);
            WM4C2.Name = "WM4C2";

            FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0);
            WM4C3.Name = "WM4C3";

            FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
            WM4.Name = "WM4";

            FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0);
            WM3.Name = "WM3";

            FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0);
            WM2C1.Name = "WM2C1";

            FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0);
            WM2C2.Name = "WM2C2";

            FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0);
            WM2C3.Name = "WM2C3";

            FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0);
            WM2C4.Name = "WM2C4";

            FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
            WM2.Name = "WM2";

            FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0);
            WM1C1.Name = "WM1C1";

            FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0);
            WM1C2.Name = "WM1C2";

            FormulaData WM1 = WM1C1 + WM1C2;
            WM1.Name = "WM1";

            FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
            WRank.Name = "WRank";

            // Because |DRank| ≤ 5, TRank always lies within 5 of WRank, which keeps it within -55
            // to 55.
            FormulaData TRank = DRank + WRank; TRank.Name = "TRank";

            TRank.SetAttrs("width2,ColorBlack");
            // WRank only takes multiples of 10, and these thresholds sit between them. 50 and 40
            // fall in the first band, 30 and 20 in the second, and 10 in the third. A WRank of 0
            // shades nothing.
            FormulaData Color_Double_Positive = FILLRGN(WRank >= 33.32, WRank) ; Color_Double_Positive.SetAttrs("Brush#80008000"); 
            FormulaData Color_Single_Positive = FILLRGN(WRank <= 33.31 & WRank > 16.66, WRank) ; Color_Single_Positive.SetAttrs("Brush#8000FF00");
            FormulaData Color_Positive = FILLRGN(WRank < 16.65 & WRank > 0, WRank) ; Color_Positive.SetAttrs("Brush#FFADFF2F");

            // The negative bands mirror the positive ones: -10 goes to the first, -20 and -30 to
            // the second, and -40 and -50 to the third.
            FormulaData Color_Negative = FILLRGN(WRank < 0 & WRank >= -16.65, WRank) ; Color_Negative.SetAttrs("Brush#FFFFA500");
            FormulaData Color_Single_Negative = FILLRGN(WRank <= -16.66 & WRank >= -33.31, WRank) ; Color_Single_Negative.SetAttrs("Brush#80FF0000");
            FormulaData Color_Double_Negative = FILLRGN(WRank <= -33.32, WRank) ; Color_Double_Negative.SetAttrs("Brush#808B008B");


            // TRank > WRank holds exactly when DRank > 0, so this fill marks a positive short rank
            // and Color_WM marks a negative one. A DRank of 0 leaves both empty.
            FormulaData Color_WP = FILLRGN(TRank > WRank, TRank, WRank); Color_WP.SetAttrs("Brush#FF0000FF");

            FormulaData Color_WM = FILLRGN(TRank < WRank, TRank, WRank); Color_WM.SetAttrs("Brush#FFFF0000");

            // DRank is not output on its own but shows as the filled gap between TRank and WRank.
            return new FormulaPackage(new FormulaData[] { WRank,TRank,Color_Double_Positive,Color_Single_Positive,Color_Positive ,
                                                            Color_Negative,Color_Single_Negative,Color_Double_Negative,
                                                           Color_WP,Color_WM   },"");
         }

        public override string LongName { get { return "Rank"; } }

        public override string Description { get { return ""; } }
    }
}
