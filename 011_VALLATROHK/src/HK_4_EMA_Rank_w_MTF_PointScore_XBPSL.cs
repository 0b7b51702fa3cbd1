/*
 * Scores how four short and four longer exponential averages of one chosen price series are
 * ordered, and uses the sign of the short ordering's score to pick a side. It then measures how
 * far the bar sits beyond six volatility bands on that side. Run builds every series in one pass:
 * Price feeds eight EMAs, their orderings feed DRank and WRank, and the sign of DRank picks the
 * band branch. The bands feed six step scores that are summed into PointScore, and PointScore is
 * tested for crossing PSL. The public fields hold the parameters declared in the constructor and
 * are read only inside Run.
 */
using System.ComponentModel;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_PointScore_XBPSL : FormulaBase
    {
        /// <summary>
        /// N1–N4 set the short EMA periods, N5–N8 the longer ones, PSL the level PointScore is
        /// tested against, and TYPE1 the price formula.
        /// </summary>
        public double N1, N2, N3, N4, N5, N6, N7, N8, PSL, TYPE1;

        public HK_4_EMA_Rank_w_MTF_PointScore_XBPSL()
        {
            AddParam("N1", "3", "0", "100", "", FormulaParamType.UINT);
            AddParam("N2", "6", "0", "100", "", FormulaParamType.UINT);
            AddParam("N3", "9", "0", "100", "", FormulaParamType.UINT);
            AddParam("N4", "12", "0", "100", "", FormulaParamType.UINT);
            AddParam("N5", "15", "0", "500", "", FormulaParamType.UINT);
            AddParam("N6", "30", "0", "500", "", FormulaParamType.UINT);
            AddParam("N7", "45", "0", "500", "", FormulaParamType.UINT);
            AddParam("N8", "60", "0", "500", "", FormulaParamType.UINT);
            // The -21 and 21 given for PSL match the span of PointScore, whose six step scores add
            // up to at most 1+2+…+6 = 21 either way.
            AddParam("PSL", "0", "-21", "21", "", FormulaParamType.UINT);
            AddParam("Type1", "5", "1", "8", "", FormulaParamType.UINT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // 貯存 Data Provider 成為系統變數，方便很多時候要使用它，
            // 而不需要一層層unit來傳送它
            DataProvider = DP;

            // TYPE1
            FormulaData Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH,
                IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE,
                IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2,
                IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            // TYPE1 1 to 4 picks a single field, 5 to 7 the listed averages, and any other value,
            // 8 included, the four-value mean; e.g. TYPE1 5 with OPEN 10 and CLOSE 12 gives Price
            // 11.
            Price.Name = "Price";

            // Daily
            FormulaData D1 = EMA(Price, N1); D1.Name = "D1";
            FormulaData D2 = EMA(Price, N2); D2.Name = "D2";
            FormulaData D3 = EMA(Price, N3); D3.Name = "D3";
            FormulaData D4 = EMA(Price, N4); D4.Name = "D4";

            // Weekly 
            FormulaData W1 = EMA(Price, N5); W1.Name = "W1";
            // The W averages are taken over the same Price series as the D ones; only the period
            // differs.
            FormulaData W2 = EMA(Price, N6); W2.Name = "W2";
            FormulaData W3 = EMA(Price, N7); W3.Name = "W3";
            FormulaData W4 = EMA(Price, N8); W4.Name = "W4";

            // Daily Bullish Rank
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
            // Each negative term is the exact reverse ordering of a positive term with its score
            // negated, e.g. DM4C1 (D3>D4>D2>D1) mirrors DP4C1 (D1>D2>D4>D3).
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
            // Any tie, and the orderings D2>D4>D1>D3 and D3>D1>D4>D2, match no term, so DRank is 0
            // on those bars.
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1; DRank.Name = "DRank";

            // Weekly Bullish Rank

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

            // Because WRank is a multiple of ten and DRank stays within ±5, the sum keeps both
            // readable: WRank 40 and DRank -2 give 38. TRank > WRank holds exactly when DRank > 0.
            FormulaData TRank = DRank + WRank; TRank.Name = "TRank"; TRank.SetAttrs("width2,ColorBlack");

            // AVTR and SD are the 20-bar mean and standard deviation of HHV(H,2) minus LLV(L,2),
            // the span over the last two bars.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // When DRank > 0, each Val is the 20-bar HHV of H shifted down by AVTR plus a multiple
            // of SD (-1 for Val1 up to +4 for Val6), so Val6 ≤ … ≤ Val1. Otherwise, with DRank 0
            // included, it is the 20-bar LLV of L shifted up the same way, so Val1 is the lowest.
            FormulaData Val6 = IF(TRank > WRank, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF(TRank > WRank, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
            FormulaData Val4 = IF(TRank > WRank, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF(TRank > WRank, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF(TRank > WRank, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            FormulaData Val1 = IF(TRank > WRank, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

            // PSk gives +k when DRank > 0 and L is above Valk, -k when DRank < 0 and H is below
            // Valk, and 0 otherwise, so a bar with DRank 0 always scores 0.
            FormulaData PS1 = IF(TRank > WRank & L > Val1, 1, IF(TRank < WRank & H < Val1, -1, 0)); PS1.Name = "PS1";
            FormulaData PS2 = IF(TRank > WRank & L > Val2, 2, IF(TRank < WRank & H < Val2, -2, 0)); PS2.Name = "PS2";
            FormulaData PS3 = IF(TRank > WRank & L > Val3, 3, IF(TRank < WRank & H < Val3, -3, 0)); PS3.Name = "PS3";
            FormulaData PS4 = IF(TRank > WRank & L > Val4, 4, IF(TRank < WRank & H < Val4, -4, 0)); PS4.Name = "PS4";
            FormulaData PS5 = IF(TRank > WRank & L > Val5, 5, IF(TRank < WRank & H < Val5, -5, 0)); PS5.Name = "PS5";
            FormulaData PS6 = IF(TRank > WRank & L > Val6, 6, IF(TRank < WRank & H < Val6, -6, 0)); PS6.Name = "PS6";

            // Because the Val levels are ordered, clearing one level also clears every later one.
            // PointScore therefore takes only 0, ±6, ±11, ±15, ±18, ±20 or ±21; e.g. L above Val4
            // but not Val3 gives 4+5+6 = 15.
            FormulaData PointScore = PS1 + PS2 + PS3 + PS4 + PS5 + PS6; PointScore.Name = "PointScore"; PointScore.SetAttrs("width2,ColorBlack");

            // PSL is a constant, so PointScore is tested against a flat level; since PointScore
            // moves in the steps listed above, with PSL 10 a drop from 11 to 6 is the step that
            // passes it.
            FormulaData Event = CROSSBELOW(PointScore, PSL); Event.Name = "Event"; Event.SetAttrs("width2,ColorRed");

            // Event is the only series put in the returned package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName matches the name given to the single returned series.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }


    }
}
