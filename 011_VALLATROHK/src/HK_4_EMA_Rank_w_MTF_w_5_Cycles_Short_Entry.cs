/*
 * Builds a bar-by-bar short-entry signal for the charting formula framework from two independent
 * measures. A price source chosen by TYPE1 feeds a fast set of four EMAs and a slow set of four
 * EMAs, and each bar's ordering within a set is scored, with the slow score weighted ten times.
 * Five close-in-range positions over the CY1–CY5 lengths are rescaled, weighted and smoothed into
 * an oscillator, OST, running roughly from 0 to 100. Short holds when the fast ordering is bearish
 * and OST is falling. Event marks the bar where Short switches on, and it is the only series Run
 * returns.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_w_5_Cycles_Short_Entry : FormulaBase
    {
        /// <summary>
        /// CY1–CY5 are the look-back lengths for the five high-low ranges behind Z0–Z4 and A0–A4.
        /// CY5 feeds A4, which gets the largest weight in OST.
        /// </summary>
        public double CY1;
        public double CY2;
        public double CY3;
        public double CY4;
        public double CY5;
        /// <summary>
        /// N1–N4 are the EMA lengths of the fast set D1–D4, and N5–N8 those of the slow set W1–W4.
        /// With lengths rising inside each set (as in 3, 6, 9, 12), a steady uptrend puts D1
        /// highest and scores the full +5.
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
        /// Selects the price source in Run: 1 open, 2 high, 3 low, 4 close, 5 (open+close)/2, 6
        /// (high+low)/2, 7 (high+low+close)/3, and any other value the average of all four.
        /// </summary>
        public double TYPE1;

        /// <summary>
        /// Registers one parameter for each tunable field read in Run, each with three numeric
        /// strings and an empty last argument.
        /// </summary>
        public HK_4_EMA_Rank_w_MTF_w_5_Cycles_Short_Entry()
        {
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

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series expression below is built from the price
            // data.
            DataProvider = DP;

            // TYPE1 is a single number, so the nested IF picks the same source for every bar. With
            // TYPE1 5, open 10 and close 12, Price is 11.
            FormulaData Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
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
            // Each IF tests one strict ordering of D1–D4, and no two can hold at once, so at most
            // one fires per bar. Of the 24 orderings, 22 are scored. D2>D4>D1>D3, D3>D1>D4>D2 and
            // any tie between two EMAs leave every term 0.
            FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
            DP5.Name = "DP5";
            FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
            DP4C1.Name = "DP4C1";
            FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
            DP4C2.Name = "DP4C2";
            FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
            DP4C3.Name = "DP4C3";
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
            // Each negative pattern is the exact reverse of a positive one and carries the
            // opposite score. For example, D3>D4>D2>D1 (-4) mirrors D1>D2>D4>D3 (+4).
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
            // Because at most one term is nonzero, DRank is that term's score, between -5 and 5.
            // For example, D1>D2>D4>D3 gives 4.
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DRank.Name = "DRank";
            // The slow set uses the same ordering table with scores ten times larger, so WRank
            // runs from -50 to 50 in steps of 10 and is 0 on the two unscored orderings or a tie.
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
            // With |DRank| at most 5 and WRank a multiple of 10, the two parts stay separable.
            // WRank 40 with DRank -3 gives 37.
            FormulaData TRank = DRank + WRank;
            TRank.Name = "TRank";
            TRank.SetAttrs("width2,ColorBlack");

            // This is the position of the close within the CY1-bar high-low range, 0 at the low
            // and 1 at the high, smoothed over 3 bars. With LLV 90, HHV 110 and close 105 it is
            // 0.75. If the range is flat, high equals low and the division is by 1 instead.
            FormulaData Z0 = EMA((C - LLV(L, CY1)) / IF(HHV(H, CY1) > LLV(L, CY1), HHV(H, CY1) - LLV(L, CY1), (FormulaData)1), 3);
            Z0.Name = "Z0";
            FormulaData Z1 = EMA((C - LLV(L, CY2)) / IF(HHV(H, CY2) > LLV(L, CY2), HHV(H, CY2) - LLV(L, CY2), (FormulaData)1), 3);
            Z1.Name = "Z1";
            FormulaData Z2 = EMA((C - LLV(L, CY3)) / IF(HHV(H, CY3) > LLV(L, CY3), HHV(H, CY3) - LLV(L, CY3), (FormulaData)1), 3);
            Z2.Name = "Z2";
            FormulaData Z3 = EMA((C - LLV(L, CY4)) / IF(HHV(H, CY4) > LLV(L, CY4), HHV(H, CY4) - LLV(L, CY4), (FormulaData)1), 3);
            Z3.Name = "Z3";
            FormulaData Z4 = EMA((C - LLV(L, CY5)) / IF(HHV(H, CY5) > LLV(L, CY5), HHV(H, CY5) - LLV(L, CY5), (FormulaData)1), 3);
            Z4.Name = "Z4";
            // Rescales Z0 to its position within Z0's own CY1-bar range, then smooths it over 3
            // bars. If Z0 spans 0.2 to 0.8 and is now 0.5, the raw value is 0.5.
            FormulaData A0 = EMA((Z0 - LLV(Z0, CY1)) / (HHV(Z0, CY1) - LLV(Z0, CY1)), 3);
            A0.Name = "A0";
            FormulaData A1 = EMA((Z1 - LLV(Z1, CY2)) / (HHV(Z1, CY2) - LLV(Z1, CY2)), 3);
            A1.Name = "A1";
            FormulaData A2 = EMA((Z2 - LLV(Z2, CY3)) / (HHV(Z2, CY3) - LLV(Z2, CY3)), 3);
            A2.Name = "A2";
            FormulaData A3 = EMA((Z3 - LLV(Z3, CY4)) / (HHV(Z3, CY4) - LLV(Z3, CY4)), 3);
            A3.Name = "A3";
            FormulaData A4 = EMA((Z4 - LLV(Z4, CY5)) / (HHV(Z4, CY5) - LLV(Z4, CY5)), 3);
            A4.Name = "A4";
            // Weights 1 to 5 sum to 15, so the weighted mean stays within the range of the A
            // values. With every A at 0.6 the mean is 0.6, and after the two 2-bar averages and
            // ×100 a steady value gives 60.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";
            // Con1 and Con2 split OST at 50 and are complementary for any numeric OST. Con3 and
            // Con4 compare OST with the previous bar, and both are false when it is unchanged.
            FormulaData Con1 = OST >= 50;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 50;
            Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";
            // The four flags cover every combination of side and direction. Exactly one is 1 when
            // OST moved, and all are 0 on a bar where OST is flat.
            FormulaData BullRise = IF(Con1 & Con3, 1, 0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, 1, 0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, 1, 0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF(Con2 & Con3, 1, 0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            // Since TRank equals DRank plus WRank, TRank > WRank reduces to DRank > 0. BullRise or
            // BearRise together equal Con3, so Long means the fast ordering is bullish and OST is
            // rising on either side of 50. In C#, == binds before &, and & before |.
            FormulaData Long = TRank > WRank & BullRise == 1 | TRank > WRank & BearRise == 1;
            Long.Name = "Long";
            Long.SetAttrs("ColorBlue");
            // By the same reduction, Short means DRank < 0 and OST falling. For example, DRank -2
            // with WRank 50 gives TRank 48, which is below 50, so the first half holds when
            // BullFall or BearFall is 1.
            FormulaData Short = TRank < WRank & BullFall == 1 | TRank < WRank & BearFall == 1;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Short is only 0 or 1, so crossing 0.5 marks the bar where it switches on. A run of
            // consecutive Short bars yields one Event at its start.
            FormulaData Event = CROSSABOVE(Short, 0.5);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorRed");

            // Only Event is packaged. The other named series exist as inputs to it.
            return new FormulaPackage(new FormulaData[] { Event });
        }

        /// <summary>
        /// The name matches the Name given to the returned Event series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
