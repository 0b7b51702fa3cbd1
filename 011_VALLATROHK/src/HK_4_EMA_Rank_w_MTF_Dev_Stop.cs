/*
 * Builds a volatility stop study from eight exponential averages of the midpoint between each
 * bar's open and close. Four shorter averages are scored by their order from -5 to 5, and four
 * longer ones from -50 to 50. The sign of the shorter score chooses the side for six bands. The
 * bands trail recent highs or recent lows, offset by the 20-bar mean two-bar range plus a multiple
 * of that range's 20-bar standard deviation. Run returns the six bands and five fills between
 * neighbouring bands.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_Dev_Stop : FormulaBase
    {
        
        /// <summary>
        /// Periods for the eight averages: N1 to N4 feed the shorter set D1 to D4, and N5 to N8
        /// feed the longer set W1 to W4.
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
        /// Registers one parameter per field under the same name, with defaults rising from 3 to
        /// 60.
        /// </summary>
        public HK_4_EMA_Rank_w_MTF_Dev_Stop()
        {
            AddParam("N1", "3", "0", "100", "", FormulaParamType.Number);
            AddParam("N2", "6", "0", "100", "", FormulaParamType.Number);
            AddParam("N3", "9", "0", "100", "", FormulaParamType.Number);
            AddParam("N4", "12", "0", "100", "", FormulaParamType.Number);
            AddParam("N5", "15", "0", "100", "", FormulaParamType.Number);
            AddParam("N6", "30", "0", "100", "", FormulaParamType.Number);
            AddParam("N7", "45", "0", "100", "", FormulaParamType.Number);
            AddParam("N8", "60", "0", "100", "", FormulaParamType.Number);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before O, C, H and L are read below.
            DataProvider = DP;
            // This is the midpoint of open and close, not of high and low, and every average below
            // is taken of this series.
            FormulaData Price = (O + C) / 2; Price.Name = "Price";
            FormulaData D1 = EMA(Price, N1); D1.Name = "D1";
            FormulaData D2 = EMA(Price, N2); D2.Name = "D2";
            FormulaData D3 = EMA(Price, N3); D3.Name = "D3";
            FormulaData D4 = EMA(Price, N4); D4.Name = "D4";
            FormulaData W1 = EMA(Price, N5); W1.Name = "W1";
            FormulaData W2 = EMA(Price, N6); W2.Name = "W2";
            FormulaData W3 = EMA(Price, N7); W3.Name = "W3";
            FormulaData W4 = EMA(Price, N8); W4.Name = "W4";

            // Each IF tests one strict ordering of D1 to D4, so on any bar at most one of these
            // terms is nonzero. A fully fanned order with the fastest on top scores 5. Reversing
            // an order negates its score: D1>D2>D4>D3 gives 4 and D3>D4>D2>D1 gives -4.
            FormulaData DP5 = IF(((D1 > D2) & (D2 > D3) & (D3 > D4)), 5, 0); DP5.Name = "DP5";
            FormulaData DP4C1 = IF(((D1 > D2) & (D2 > D4) & (D4 > D3)), 4, 0); DP4C1.Name = "DP4C1";
            FormulaData DP4C2 = IF(((D1 > D3) & (D3 > D2) & (D2 > D4)), 4, 0); DP4C2.Name = "DP4C2";
            FormulaData DP4C3 = IF(((D2 > D1) & (D1 > D3) & (D3 > D4)), 4, 0); DP4C3.Name = "DP4C3";
            // Adding the alternatives that share a score works as a choice among them, because the
            // orderings exclude each other.
            FormulaData DP4 = (DP4C1 + DP4C2 + DP4C3); DP4.Name = "DP4";
            FormulaData DP3 = IF(((D2 > D1) & (D1 > D4) & (D4 > D3)), 3, 0); DP3.Name = "DP3";
            FormulaData DP2C1 = IF(((D1 > D3) & (D3 > D4) & (D4 > D2)), 2, 0); DP2C1.Name = "DP2C1";
            FormulaData DP2C2 = IF(((D1 > D4) & (D4 > D2) & (D2 > D3)), 2, 0); DP2C2.Name = "DP2C2";
            FormulaData DP2C3 = IF(((D2 > D3) & (D3 > D1) & (D1 > D4)), 2, 0); DP2C3.Name = "DP2C3";
            FormulaData DP2C4 = IF(((D3 > D1) & (D1 > D2) & (D2 > D4)), 2, 0); DP2C4.Name = "DP2C4";
            FormulaData DP2 = (DP2C1 + DP2C2 + DP2C3 + DP2C4); DP2.Name = "DP2";
            FormulaData DP1C1 = IF(((D1 > D4) & (D4 > D3) & (D3 > D2)), 1, 0); DP1C1.Name = "DP1C1";
            FormulaData DP1C2 = IF(((D3 > D2) & (D2 > D1) & (D1 > D4)), 1, 0); DP1C2.Name = "DP1C2";
            FormulaData DP1 = (DP1C1 + DP1C2); DP1.Name = "DP1";
            // The negative scores mirror the positive block, since each condition here is a
            // positive condition read backwards.
            FormulaData DM5 = IF(((D4 > D3) & (D3 > D2) & (D2 > D1)), -5, 0); DM5.Name = "DM5";
            FormulaData DM4C1 = IF(((D3 > D4) & (D4 > D2) & (D2 > D1)), -4, 0); DM4C1.Name = "DM4C1";
            FormulaData DM4C2 = IF(((D4 > D2) & (D2 > D3) & (D3 > D1)), -4, 0); DM4C2.Name = "DM4C2";
            FormulaData DM4C3 = IF(((D4 > D3) & (D3 > D1) & (D1 > D2)), -4, 0); DM4C3.Name = "DM4C3";
            FormulaData DM4 = (DM4C1 + DM4C2 + DM4C3); DM4.Name = "DM4";
            FormulaData DM3 = IF(((D3 > D4) & (D4 > D1) & (D1 > D2)), -3, 0); DM3.Name = "DM3";
            FormulaData DM2C1 = IF(((D2 > D4) & (D4 > D3) & (D3 > D1)), -2, 0); DM2C1.Name = "DM2C1";
            FormulaData DM2C2 = IF(((D3 > D2) & (D2 > D4) & (D4 > D1)), -2, 0); DM2C2.Name = "DM2C2";
            FormulaData DM2C3 = IF(((D4 > D1) & (D1 > D3) & (D3 > D2)), -2, 0); DM2C3.Name = "DM2C3";
            FormulaData DM2C4 = IF(((D4 > D2) & (D2 > D1) & (D1 > D3)), -2, 0); DM2C4.Name = "DM2C4";
            FormulaData DM2 = (DM2C1 + DM2C2 + DM2C3 + DM2C4); DM2.Name = "DM2";
            FormulaData DM1C1 = IF(((D2 > D3) & (D3 > D4) & (D4 > D1)), -1, 0); DM1C1.Name = "DM1C1";
            FormulaData DM1C2 = IF(((D4 > D1) & (D1 > D2) & (D2 > D3)), -1, 0); DM1C2.Name = "DM1C2";
            FormulaData DM1 = (DM1C1 + DM1C2); DM1.Name = "DM1";
            // 22 of the 24 possible orderings carry a score. D3>D1>D4>D2, D2>D4>D1>D3 and any bar
            // where two averages are equal leave DRank at 0, so DRank lies in -5..5.
            FormulaData DRank = (DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1); DRank.Name = "DRank";

            // This applies the same ordering table to W1 to W4 with scores ten times larger, so
            // WRank lies in -50..50.
            FormulaData WP5 = IF(((W1 > W2) & (W2 > W3) & (W3 > W4)), 50, 0); WP5.Name = "WP5";
            FormulaData WP4C1 = IF(((W1 > W2) & (W2 > W4) & (W4 > W3)), 40, 0); WP4C1.Name = "WP4C1";
            FormulaData WP4C2 = IF(((W1 > W3) & (W3 > W2) & (W2 > W4)), 40, 0); WP4C2.Name = "WP4C2";
            FormulaData WP4C3 = IF(((W2 > W1) & (W1 > W3) & (W3 > W4)), 40, 0); WP4C3.Name = "WP4C3";
            FormulaData WP4 = (WP4C1 + WP4C2 + WP4C3); WP4.Name = "WP4";
            FormulaData WP3 = IF(((W2 > W1) & (W1 > W4) & (W4 > W3)), 30, 0); WP3.Name = "WP3";
            FormulaData WP2C1 = IF(((W1 > W3) & (W3 > W4) & (W4 > W2)), 20, 0); WP2C1.Name = "WP2C1";
            FormulaData WP2C2 = IF(((W1 > W4) & (W4 > W2) & (W2 > W3)), 20, 0); WP2C2.Name = "WP2C2";
            FormulaData WP2C3 = IF(((W2 > W3) & (W3 > W1) & (W1 > W4)), 20, 0); WP2C3.Name = "WP2C3";
            FormulaData WP2C4 = IF(((W3 > W1) & (W1 > W2) & (W2 > W4)), 20, 0); WP2C4.Name = "WP2C4";
            FormulaData WP2 = (WP2C1 + WP2C2 + WP2C3 + WP2C4); WP2.Name = "WP2";
            FormulaData WP1C1 = IF(((W1 > W4) & (W4 > W3) & (W3 > W2)), 10, 0); WP1C1.Name = "WP1C1";
            FormulaData WP1C2 = IF(((W3 > W2) & (W2 > W1) & (W1 > W4)), 10, 0); WP1C2.Name = "WP1C2";
            FormulaData WP1 = (WP1C1 + WP1C2); WP1.Name = "WP1";
            FormulaData WM5 = IF(((W4 > W3) & (W3 > W2) & (W2 > W1)), -50, 0); WM5.Name = "WM5";
            FormulaData WM4C1 = IF(((W3 > W4) & (W4 > W2) & (W2 > W1)), -40, 0); WM4C1.Name = "WM4C1";
            FormulaData WM4C2 = IF(((W4 > W2) & (W2 > W3) & (W3 > W1)), -40, 0); WM4C2.Name = "WM4C2";
            FormulaData WM4C3 = IF(((W4 > W3) & (W3 > W1) & (W1 > W2)), -40, 0); WM4C3.Name = "WM4C3";
            FormulaData WM4 = (WM4C1 + WM4C2 + WM4C3); WM4.Name = "WM4";
            FormulaData WM3 = IF(((W3 > W4) & (W4 > W1) & (W1 > W2)), -30, 0); WM3.Name = "WM3";
            FormulaData WM2C1 = IF(((W2 > W4) & (W4 > W3) & (W3 > W1)), -20, 0); WM2C1.Name = "WM2C1";
            FormulaData WM2C2 = IF(((W3 > W2) & (W2 > W4) & (W4 > W1)), -20, 0); WM2C2.Name = "WM2C2";
            FormulaData WM2C3 = IF(((W4 > W1) & (W1 > W3) & (W3 > W2)), -20, 0); WM2C3.Name = "WM2C3";
            FormulaData WM2C4 = IF(((W4 > W2) & (W2 > W1) & (W1 > W3)), -20, 0); WM2C4.Name = "WM2C4";
            FormulaData WM2 = (WM2C1 + WM2C2 + WM2C3 + WM2C4); WM2.Name = "WM2";
            FormulaData WM1C1 = IF(((W2 > W3) & (W3 > W4) & (W4 > W1)), -10, 0); WM1C1.Name = "WM1C1";
            FormulaData WM1C2 = IF(((W4 > W1) & (W1 > W2) & (W2 > W3)), -10, 0); WM1C2.Name = "WM1C2";
            FormulaData WM1 = (WM1C1 + WM1C2); WM1.Name = "WM1";
            FormulaData WRank = (WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1); WRank.Name = "WRank";

            // TRank minus WRank is DRank, so the test TRank > WRank below is true only when DRank
            // is positive. For example, D1>D2>D3>D4 with W2>W1>W3>W4 gives 5 + 40 = 45, and 45 >
            // 40 selects the high-side branch.
            FormulaData TRank = (DRank + WRank); TRank.Name = "TRank";

            TRank.SetAttrs("width2,ColorBlack");

            // The two-bar range is the highest high minus the lowest low over the current and
            // prior bar, and AVTR averages it over 20 bars.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            // SD is the 20-bar standard deviation of the same two-bar range and sets the spacing
            // between bands.
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // When DRank is positive, the band is the highest value over 20 bars of each high
            // minus AVTR and 4 SD. Otherwise it is the lowest value of each low plus the same
            // offset, and a DRank of 0 takes this low-side branch. The whole band jumps between
            // the two formulas when DRank changes sign. Val6 uses the largest multiple, so it lies
            // farthest from the highs or lows.
            FormulaData Val6 = IF((TRank > WRank), HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
            Val6.Name = "Val6";
            Val6.SetAttrs("colorBlack");
            // Val5 to Val2 lower the SD multiple by one each: 3, 2, 1 and then 0.
            FormulaData Val5 = IF((TRank > WRank), HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
            Val5.Name = "Val5";
            Val5.SetAttrs("colorBlue");
            FormulaData Val4 = IF((TRank > WRank), HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
            Val4.Name = "Val4";
            Val4.SetAttrs("colorRed");
            FormulaData Val3 = IF((TRank > WRank), HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
            Val3.Name = "Val3";
            Val3.SetAttrs("colorgreen");
            FormulaData Val2 = IF((TRank > WRank), HHV(H - AVTR, 20), LLV(L + AVTR, 20));
            Val2.Name = "Val2";
            Val2.SetAttrs("colorlime");
            // Val1 subtracts SD from the offset instead of adding it, so it lies nearest the highs
            // or lows. With AVTR 10 and SD 2, its offset is 8, against 10 for Val2 and 18 for
            // Val6.
            FormulaData Val1 = IF((TRank > WRank), HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
            Val1.Name = "Val1";
            Val1.SetAttrs("coloryellow");

            // Each fill spans one pair of neighbouring bands, from Val1 with Val2 through Val5
            // with Val6, and each has its own brush.
            FormulaData Fill1 = FILLRGN(1, Val1, Val2);
            Fill1.SetAttrs("Brush#40FFD700");
            FormulaData Fill2 = FILLRGN(1, Val2, Val3);
            Fill2.SetAttrs("Brush#50ADFF2F");
            FormulaData Fill3 = FILLRGN(1, Val3, Val4);
            Fill3.SetAttrs("Brush#30008000");
            FormulaData Fill4 = FILLRGN(1, Val4, Val5);
            Fill4.SetAttrs("Brush#20FF0000");
            FormulaData Fill5 = FILLRGN(1, Val5, Val6);
            Fill5.SetAttrs("Brush#2087CEEB");

            // The package lists the bands from the widest offset to the narrowest, then the fills
            // in the same order.
            return new FormulaPackage(
                new FormulaData[] { Val6, Val5, Val4, Val3, Val2, Val1, Fill1, Fill2, Fill3, Fill4, Fill5 },
                "");
        }

        public override string LongName => "Dev Stop";

        public override string Description => "";

    }
}
