/*
 * Scores trend alignment for the symbol in SYM1: its open, high, low and close series are reduced
 * to one price series picked by TYPE1, and eight EMAs of that price are split into two groups of
 * four. Each group's order from largest to smallest maps to a fixed score: -5 to 5 for D1..D4 and
 * -50 to 50 for W1..W4. The two scores add up to TRank. Run then returns WRank, TRank and fill
 * regions that shade WRank by band and shade the gap between the two lines.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO
{
    namespace LANDERA
    {
        [UserCategory("LANDERA")]
        public class HK_4_EMA_Rank_w_MTF_Index : FormulaBase
        {
            /// <summary>
            /// N1..N4 are the periods of the four EMAs in the D group, and N5..N8 are those of the
            /// W group. AddParam in the constructor sets their defaults and bounds.
            /// </summary>
            public double N1;
            public double N2;
            public double N3;
            public double N4;
            public double N5;
            public double N6;
            public double N7;
            public double N8;
            /// <summary>
            /// Symbol whose high, low, close and open series feed every calculation in Run. The
            /// chart's own symbol is not used unless SYM1 names it.
            /// </summary>
            public string SYM1 = "";
            /// <summary>
            /// Selects which price combination Run builds. Values 1 to 7 pick a specific mix, and
            /// anything else falls through to the four-price average.
            /// </summary>
            public double TYPE1;


            public HK_4_EMA_Rank_w_MTF_Index()
            {
                // Judging by Type1 ("5", "1", "8"), which matches the 1..8 branches in Run, the
                // strings after each name read as default, minimum and maximum. The D periods
                // default to 3, 6, 9 and 12 within 0..100, and the W periods default to 15, 30, 45
                // and 60 within 0..500.
                AddParam("N1", "3", "0", "100", "", FormulaParamType.FP_INTEGER);
                AddParam("N2", "6", "0", "100", "", FormulaParamType.FP_INTEGER);
                AddParam("N3", "9", "0", "100", "", FormulaParamType.FP_INTEGER);
                AddParam("N4", "12", "0", "100", "", FormulaParamType.FP_INTEGER);
                AddParam("N5", "15", "0", "500", "", FormulaParamType.FP_INTEGER);
                AddParam("N6", "30", "0", "500", "", FormulaParamType.FP_INTEGER);
                AddParam("N7", "45", "0", "500", "", FormulaParamType.FP_INTEGER);
                AddParam("N8", "60", "0", "500", "", FormulaParamType.FP_INTEGER);
                AddParam("Sym1", "SPY", "", "", "", FormulaParamType.FP_SYMBOL);
                AddParam("Type1", "5", "1", "8", "", FormulaParamType.FP_INTEGER);
            }

            public override FormulaPackage Run(IDataProvider DP)
            {
                // The provider is stored before the FML calls that load SYM1's series.
                DataProvider = DP;
                FormulaData SH = FML(SYM1, "H");
                SH.Name = "SH";
                FormulaData SL = FML(SYM1, "L");
                SL.Name = "SL";
                FormulaData SC = FML(SYM1, "C");
                SC.Name = "SC";
                FormulaData SO = FML(SYM1, "O");
                SO.Name = "SO";
                // Per bar, 1 gives open, 2 high, 3 low, 4 close, 5 (O+C)/2, 6 (H+L)/2, 7
                // (H+L+C)/3, and any other value (O+H+L+C)/4. For example, TYPE1 = 7 with H = 12,
                // L = 8 and C = 10 gives (12+8+10)/3 = 10.
                FormulaData Price = IF(TYPE1 == 1, SO, IF(TYPE1 == 2, SH, IF(TYPE1 == 3, SL, IF(TYPE1 == 4, SC, IF(TYPE1 == 5, (SO + SC)/2, IF(TYPE1 == 6, (SH + SL)/2, IF(TYPE1 == 7, (SH + SL + SC)/3, (SO + SH + SL + SC)/4)))))));
                Price.Name = "Price";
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
                // Each test is a full strict ordering of D1..D4, so at most one of the tests below
                // can be true on a bar. Ties match none of them. The scores follow how close the
                // order is to D1>D2>D3>D4, which scores 5, and to its reverse, which scores -5.
                FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
                DP5.Name = "DP5";
                FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
                DP4C1.Name = "DP4C1";
                FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
                DP4C2.Name = "DP4C2";
                FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
                DP4C3.Name = "DP4C3";
                // Because the orderings are mutually exclusive, adding the sub-cases gives either
                // the single matching score or 0.
                FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
                DP4.Name = "DP4";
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
                FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
                DP1C1.Name = "DP1C1";
                FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
                DP1C2.Name = "DP1C2";
                FormulaData DP1 = DP1C1 + DP1C2;
                DP1.Name = "DP1";
                // The negative tests mirror the positive ones: reversing an ordering that scores
                // +k gives an ordering that scores -k. For example, D1>D2>D4>D3 scores 4 and
                // D3>D4>D2>D1 scores -4.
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
                // Of the 24 possible orderings, 22 are tested here. D2>D4>D1>D3 and D3>D1>D4>D2
                // match no test, so they score 0, as do bars with equal EMAs. DRank is therefore
                // an integer from -5 to 5.
                FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
                DRank.Name = "DRank";
                // The W group reuses the same 22 orderings and scores, multiplied by ten. WRank is
                // therefore -50..50 in steps of 10, and 0 for the two untested orderings or for
                // ties.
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
                // The short-period and long-period scores occupy separate scales, so both can be
                // read from TRank. For example, D1>D2>D3>D4 (5) combined with W2>W1>W3>W4 (40)
                // gives TRank 45.
                FormulaData TRank = DRank + WRank;
                TRank.Name = "TRank";
                // TRank is drawn as a wider line. The attribute strings below set the fill brush
                // for each shaded region.
                TRank.SetAttrs("width2,ColorBlack");
                // The six bands shade between WRank and zero depending on WRank's level. Since
                // WRank moves in steps of 10, the bands in effect separate 40/50, 20/30, 10, -10,
                // -20/-30 and -40/-50. A WRank of 0 falls in no band and is left unshaded.
                FormulaData OP = FILLRGN((WRank >= 33.32), WRank, 0);
                OP.SetAttrs("Brush#80008000");
                FormulaData OC = FILLRGN(WRank <= 33.31 & WRank > 16.66, WRank, 0);
                OC.SetAttrs("Brush#8000FF00");
                FormulaData NP = FILLRGN(WRank < 16.65 & WRank > 0, WRank, 0);
                NP.SetAttrs("Brush#FFADFF2F");
                FormulaData NC = FILLRGN(WRank < 0 & WRank >= -16.65, WRank, 0);
                NC.SetAttrs("Brush#FFFFA500");
                FormulaData OC2 = FILLRGN(WRank <= -16.66 & WRank >= -33.31, WRank, 0);
                OC2.SetAttrs("Brush#80FF0000");
                FormulaData OP2 = FILLRGN((WRank <= -33.32), WRank, 0);
                OP2.SetAttrs("Brush#808B008B");
                // TRank differs from WRank exactly by DRank. UP therefore shades bars where DRank
                // is positive, DN shades bars where it is negative, and bars with DRank 0 get
                // neither.
                FormulaData UP = FILLRGN((TRank > WRank), TRank, WRank);
                UP.SetAttrs("Brush#FF0000FF");
                FormulaData DN = FILLRGN((TRank < WRank), TRank, WRank);
                DN.SetAttrs("Brush#FFFF0000");
                // DRank, the EMAs and the intermediate scores are not returned. DRank can still be
                // read as the gap between the TRank and WRank lines.
                return new FormulaPackage(new[]
                                          {
                                              WRank, TRank, OP, OC, NP, NC,
                                              OC2, OP2, UP, DN
                                          }, "");
            }

            /// <summary>
            /// Display name shown for the indicator.
            /// </summary>
            public override string LongName
            {
                get { return "Rank Index"; }
            }

            /// <summary>
            /// No description text is provided, so this returns an empty string.
            /// </summary>
            public override string Description
            {
                get { return ""; }
            }
        }
    }
}
