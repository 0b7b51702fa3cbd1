/*
 * Scores how four fast and four slow exponential averages of a weighted two-symbol ratio are
 * ordered, then charts the scores. Run builds Price as SYM1 times WEIGHT1 over SYM2 times WEIGHT2.
 * It smooths Price with EMA over N1–N4 into D1–D4 and over N5–N8 into W1–W4. Each set is matched
 * against fixed strict orderings to get DRank and the ten-times-larger WRank. TRank is their sum,
 * and the returned fills shade WRank by bands and the gap between TRank and WRank.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Spread_Bull_D_Bear_4_EMA_Rank_w_MTF_Spread : FormulaBase
    {
        // Users can add publicly visible variables to be used in the formula.
        // These variables should be given default values in the constructor.
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        /// <summary>
        /// SYM1 and WEIGHT1 form the numerator of the ratio and SYM2 and WEIGHT2 the denominator;
        /// N1–N4 set the D averages and N5–N8 the W averages.
        /// </summary>
        public string SYM1 = "";
        public string SYM2 = "";
        public double WEIGHT1;
        public double WEIGHT2;

        public HK_Spread_Bull_D_Bear_4_EMA_Rank_w_MTF_Spread()
        {
            base.AddParam("N1", "3", "2", "500", "", FormulaParamType.Integer);
            base.AddParam("N2", "6", "4", "500", "", FormulaParamType.Integer);
            base.AddParam("N3", "9", "6", "500", "", FormulaParamType.Integer);
            base.AddParam("N4", "12", "8", "500", "", FormulaParamType.Integer);
            base.AddParam("N5", "15", "10", "1000", "", FormulaParamType.Integer);
            base.AddParam("N6", "30", "12", "1000", "", FormulaParamType.Integer);
            base.AddParam("N7", "45", "14", "1000", "", FormulaParamType.Integer);
            base.AddParam("N8", "60", "16", "1000", "", FormulaParamType.Integer);
            base.AddParam("Sym1", "TQQQ", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Sym2", "SQQQ", "", "", "", FormulaParamType.Symbol);
            base.AddParam("Weight1", "1", "0", "100", "", FormulaParamType.Integer);
            base.AddParam("Weight2", "1", "0", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            //below is boilerplate code, do not remove.
            this.DataProvider = DP;

            // Each side is the symbol's "C" series multiplied by its weight, so Price rises when
            // SYM1 gains relative to SYM2.
            FormulaData Bull = FML(SYM1, "C") * WEIGHT1; Bull.Name = "Bull";
            FormulaData Bear = FML(SYM2, "C") * WEIGHT2; Bear.Name = "Bear";
            FormulaData Price = Bull / Bear; Price.Name = "Price"; Price.SetAttrs("Width2,ColorBlue");

            // The rank tables below treat the index as position in an ordering, so with ascending
            // periods the order D1>D2>D3>D4 has each faster average above every slower one.
            FormulaData D1 = EMA(Price, N1); D1.Name = "D1";
            FormulaData D2 = EMA(Price, N2); D2.Name = "D2";
            FormulaData D3 = EMA(Price, N3); D3.Name = "D3";
            FormulaData D4 = EMA(Price, N4); D4.Name = "D4";
            FormulaData W1 = EMA(Price, N5); W1.Name = "W1";
            FormulaData W2 = EMA(Price, N6); W2.Name = "W2";
            FormulaData W3 = EMA(Price, N7); W3.Name = "W3";
            FormulaData W4 = EMA(Price, N8); W4.Name = "W4";

            // Each IF tests one complete strict ordering of D1–D4, so at most one condition holds
            // on a bar and DRank is a single value from -5 to 5; ties or an ordering not listed
            // add 0. Example: D1=10, D2=9, D3=8, D4=7 sets DP5=5 and leaves every other term 0, so
            // DRank=5.
            FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0); DP5.Name = "DP5";
            FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0); DP4C1.Name = "DP4C1";
            FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0); DP4C2.Name = "DP4C2";
            FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0); DP4C3.Name = "DP4C3";
            FormulaData DP4 = DP4C1 + DP4C2 + DP4C3; DP4.Name = "DP4";
            FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0); DP3.Name = "DP3";
            FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0); DP2C1.Name = "DP2C1";
            FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0); DP2C2.Name = "DP2C2";
            FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0); DP2C3.Name = "DP2C3";
            FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0); DP2C4.Name = "DP2C4";
            FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4; DP2.Name = "DP2";
            FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0); DP1C1.Name = "DP1C1";
            FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0); DP1C2.Name = "DP1C2";
            FormulaData DP1 = DP1C1 + DP1C2; DP1.Name = "DP1";
            // The negative terms score the opposite orderings; DM5 is the fully reversed order
            // D4>D3>D2>D1 and scores -5.
            FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0); DM5.Name = "DM5";
            FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0); DM4C1.Name = "DM4C1";
            FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0); DM4C2.Name = "DM4C2";
            FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0); DM4C3.Name = "DM4C3";
            FormulaData DM4 = DM4C1 + DM4C2 + DM4C3; DM4.Name = "DM4";
            FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0); DM3.Name = "DM3";
            FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0); DM2C1.Name = "DM2C1";
            FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0); DM2C2.Name = "DM2C2";
            FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0); DM2C3.Name = "DM2C3";
            FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0); DM2C4.Name = "DM2C4";
            FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4; DM2.Name = "DM2";
            FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0); DM1C1.Name = "DM1C1";
            FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0); DM1C2.Name = "DM1C2";
            FormulaData DM1 = DM1C1 + DM1C2; DM1.Name = "DM1";
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1; DRank.Name = "DRank";

            // The same ordering table is applied to W1–W4 with every score multiplied by 10, so
            // WRank is 0 or a multiple of 10 from -50 to 50.
            FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0); WP5.Name = "WP5";
            FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0); WP4C1.Name = "WP4C1";
            FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0); WP4C2.Name = "WP4C2";
            FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0); WP4C3.Name = "WP4C3";
            FormulaData WP4 = WP4C1 + WP4C2 + WP4C3; WP4.Name = "WP4";
            FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0); WP3.Name = "WP3";
            FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0); WP2C1.Name = "WP2C1";
            FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0); WP2C2.Name = "WP2C2";
            FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0); WP2C3.Name = "WP2C3";
            FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0); WP2C4.Name = "WP2C4";
            FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4; WP2.Name = "WP2";
            FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0); WP1C1.Name = "WP1C1";
            FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0); WP1C2.Name = "WP1C2";
            FormulaData WP1 = WP1C1 + WP1C2; WP1.Name = "WP1";
            FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0); WM5.Name = "WM5";
            FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0); WM4C1.Name = "WM4C1";
            FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0); WM4C2.Name = "WM4C2";
            FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0); WM4C3.Name = "WM4C3";
            FormulaData WM4 = WM4C1 + WM4C2 + WM4C3; WM4.Name = "WM4";
            FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0); WM3.Name = "WM3";
            FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0); WM2C1.Name = "WM2C1";
            FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0); WM2C2.Name = "WM2C2";
            FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0); WM2C3.Name = "WM2C3";
            FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0); WM2C4.Name = "WM2C4";
            FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4; WM2.Name = "WM2";
            FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0); WM1C1.Name = "WM1C1";
            FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0); WM1C2.Name = "WM1C2";
            FormulaData WM1 = WM1C1 + WM1C2; WM1.Name = "WM1";
            FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1; WRank.Name = "WRank";

            // Because DRank is at most 5 either way, TRank stays within 5 of WRank; for example
            // WRank=40 with DRank=-2 gives TRank=38.
            FormulaData TRank = DRank + WRank; TRank.Name = "TRank"; TRank.SetAttrs("width2,ColorBlack");

            // The limits split WRank's possible values: 40 and 50 fall in koB1, 20 and 30 in koB2,
            // 10 in koB3, -10 in koB4, -20 and -30 in koB5, -40 and -50 in koB7; a WRank of 0
            // matches no band and is left unfilled.
            FormulaData koB1 = FILLRGN(WRank >= 33.32, WRank, 0); koB1.SetAttrs("Brush#80008000");
            FormulaData koB2 = FILLRGN(WRank <= 33.31 & WRank > 16.66, WRank, 0); koB2.SetAttrs("Brush#8000FF00");
            FormulaData koB3 = FILLRGN(WRank < 16.65 & WRank > 0, WRank, 0); koB3.SetAttrs("Brush#FFADFF2F");
            FormulaData koB4 = FILLRGN(WRank < 0 & WRank >= -16.65, WRank, 0); koB4.SetAttrs("Brush#FFFFA500");
            FormulaData koB5 = FILLRGN(WRank <= -16.66 & WRank >= -33.31, WRank, 0); koB5.SetAttrs("Brush#80FF0000");
            FormulaData koB7 = FILLRGN(WRank <= -33.32, WRank, 0); koB7.SetAttrs("Brush#808B008B");
            // TRank minus WRank equals DRank, so koB8 shades the gap when DRank is positive and
            // koB9 when it is negative; a DRank of 0 fills neither.
            FormulaData koB8 = FILLRGN(TRank > WRank, TRank, WRank); koB8.SetAttrs("Brush#FF0000FF");
            FormulaData koB9 = FILLRGN(TRank < WRank, TRank, WRank); koB9.SetAttrs("Brush#FFFF0000");

            // Return the data to be used in the chart.
            return new FormulaPackage(new FormulaData[] { WRank, TRank, koB1, koB2, koB3, koB4, koB5, koB7, koB8, koB9 }, "");
        }

        public override string LongName { get { return "Rank"; } }
        public override string Description { get { return ""; } }
    }
}
