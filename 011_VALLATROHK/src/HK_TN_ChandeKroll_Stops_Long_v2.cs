/*
 * Scores how two sets of four exponential moving averages of the open/close midpoint are ordered,
 * and turns that into a trend rank. It also builds two Chande-Kroll-style stop lines and returns a
 * signal series taken from them. Run builds eight averages from the N1–N8 periods. It maps each
 * set's strict ordering to a rank: the short set gives −5..5 and the long set gives −50..50 in
 * tens, and the two are added as TRank. The sign of the short-set rank alone decides which stop
 * line feeds STP1 and which feeds STP2. The returned package holds only the Event series,
 * comparing STP2 against STP1.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_TN_ChandeKroll_Stops_Long_v2 : FormulaBase
	{
        /// <summary>
        /// N1–N4 hold the short averaging periods and N5–N8 the long ones; each field shares its
        /// name with a parameter registered in the constructor.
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
        /// Registers one parameter per period field, in field order, with the short set first and
        /// then the long set.
        /// </summary>
        public HK_TN_ChandeKroll_Stops_Long_v2()
        {
            AddParam("N1", "3", "2", "100", "");
            AddParam("N2", "6", "4", "125", "");
            AddParam("N3", "9", "6", "150", "");
            AddParam("N4", "12", "8", "175", "");

            AddParam("N5", "15", "10", "225", "");
            AddParam("N6", "30", "12", "275", "");
            AddParam("N7", "45", "14", "325", "");
            AddParam("N8", "60", "16", "375", "");
         }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series below is built from price data.
            DataProvider = DP;

            //***********************

            FormulaData Price = (O + C) / 2; Price.Name = "Price";
            
            // Only comparisons among D1–D4 are used later, so their order, not their level,
            // decides DRank.
            FormulaData D1 = EMA(Price, N1); D1.Name = "D1";
            FormulaData D2 = EMA(Price, N2); D2.Name = "D2";
            FormulaData D3 = EMA(Price, N3); D3.Name = "D3";
            FormulaData D4 = EMA(Price, N4); D4.Name = "D4";
            
            FormulaData W1 = EMA(Price, N5); W1.Name = "W1";
            FormulaData W2 = EMA(Price, N6); W2.Name = "W2";
            FormulaData W3 = EMA(Price, N7); W3.Name = "W3";
            FormulaData W4 = EMA(Price, N8); W4.Name = "W4";


            // Each IF tests one strict descending order of D1–D4 and yields its score, else 0. A
            // bar can satisfy at most one order, so the DRank sum equals that order's score. 22 of
            // the 24 orders carry a score. D2>D4>D1>D3, D3>D1>D4>D2 and any tie all score 0.
            // Example: D1=10, D2=9, D3=8, D4=7 gives DP5=5 and DRank=5, while the reverse order
            // gives DM5=−5.
            FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0); DP5.Name = "DP5";
            FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0); DP4C1.Name = "DP4C1";
            FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0); DP4C2.Name = "DP4C2";
            FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0); DP4C3.Name = "DP4C3";
            // Three different orders share the score 4; at most one is non-zero, so the sum is 4
            // or 0.
            FormulaData DP4 = DP4C1 + DP4C2 + DP4C3; DP4.Name = "DP4";

            FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0); DP3.Name = "DP3";

            FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0); DP2C1.Name = "DP2C1";
            FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0); DP2C2.Name = "DP2C2";
            FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0); DP2C3.Name = "DP2C3";
            FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0); DP2C4.Name = "DP2C4";
            FormulaData DP2 = (DP2C1 + DP2C2 + DP2C3 + DP2C4); DP2.Name = "DP2";

            FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0); DP1C1.Name = "DP1C1";
            FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0); DP1C2.Name = "DP1C2";
            FormulaData DP1 = (DP1C1 + DP1C2); DP1.Name = "DP1";

            FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0); DM5.Name = "DM5";

            FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0); DM4C1.Name = "DM4C1";
            FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0); DM4C2.Name = "DM4C2";
            FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0); DM4C3.Name = "DM4C3";
            FormulaData DM4 = (DM4C1 + DM4C2 + DM4C3); DM4.Name = "DM4";

            FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0); DM3.Name = "DM3";

            FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0); DM2C1.Name = "DM2C1";
            FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0); DM2C2.Name = "DM2C2";
            FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0); DM2C3.Name = "DM2C3";
            FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0); DM2C4.Name = "DM2C4";
            FormulaData DM2 = (DM2C1 + DM2C2 + DM2C3 + DM2C4); DM2.Name = "DM2";

            FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0); DM1C1.Name = "DM1C1";
            FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0); DM1C2.Name = "DM1C2";
            FormulaData DM1 = (DM1C1 + DM1C2); DM1.Name = "DM1";

            // DRank ranges from −5 to 5 in whole steps.
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1; DRank.Name = "DRank";

            //***********************

            FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0); WP5.Name = "WP5";

            FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0); WP4C1.Name = "WP4C1";
            FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0); WP4C2.Name = "WP4C2";
            FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0); WP4C3.Name = "WP4C3";
            FormulaData WP4 = (WP4C1 + WP4C2 + WP4C3); WP4.Name = "WP4";

            FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0); WP3.Name = "WP3";

            FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0); WP2C1.Name = "WP2C1";
            FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0); WP2C2.Name = "WP2C2";
            FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0); WP2C3.Name = "WP2C3";
            FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0); WP2C4.Name = "WP2C4";
            FormulaData WP2 = (WP2C1 + WP2C2 + WP2C3 + WP2C4); WP2.Name = "WP2";

            FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0); WP1C1.Name = "WP1C1";
            FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0); WP1C2.Name = "WP1C2";
            FormulaData WP1 = (WP1C1 + WP1C2); WP1.Name = "WP1";

            FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0); WM5.Name = "WM5";

            FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0); WM4C1.Name = "WM4C1";
            FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0); WM4C2.Name = "WM4C2";
            FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0); WM4C3.Name = "WM4C3";
            FormulaData WM4 = (WM4C1 + WM4C2 + WM4C3); WM4.Name = "WM4";

            FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0); WM3.Name = "WM3";

            FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0); WM2C1.Name = "WM2C1";
            FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0); WM2C2.Name = "WM2C2";
            FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0); WM2C3.Name = "WM2C3";
            FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0); WM2C4.Name = "WM2C4";
            FormulaData WM2 = (WM2C1 + WM2C2 + WM2C3 + WM2C4); WM2.Name = "WM2";

            FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0); WM1C1.Name = "WM1C1";
            FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0); WM1C2.Name = "WM1C2";
            FormulaData WM1 = (WM1C1 + WM1C2); WM1.Name = "WM1";

            // WRank applies the same 22 orders to W1–W4, scaled by ten, so it ranges from −50 to
            // 50. In TRank the long set supplies the tens and the short set the units. Example:
            // W2>W1>W3>W4 gives 40, and with DRank=5 TRank becomes 45.
            FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1; WRank.Name =  "WRank";

            //***********************

            FormulaData TRank = DRank + WRank; TRank.Name = "TRank"; TRank.SetAttrs("width2,ColorBlack");

            //***********************

            FormulaData LS1 = LLV(HIGH, 10) + (1 * ATR(10)); LS1.Name = "LS1";
            // LS1 is the lowest high over 10 bars plus one ATR(10). CKL then takes the lowest LS1
            // over the last 9 bars.
            FormulaData CKL = LLV(LS1, 9); CKL.Name = "CKL"; CKL.SetAttrs("Width2,ColorGreen");

            // SS1 is the highest low over 10 bars minus one ATR(10).
            FormulaData SS1 = HHV(LOW, 10) - (1 * ATR(10)); SS1.Name = "SS1";
            // CKS takes the highest SS1 over the last 9 bars, mirroring CKL.
            FormulaData CKS = HHV(SS1, 9); CKS.Name = "CKS"; CKS.SetAttrs("Width2,ColorRed");

            FormulaData MXS = MAX(CKL, CKS); MXS.Name = "MXS";
            FormulaData MNS = MIN(CKL, CKS); MNS.Name = "MNS";

            // Because TRank = DRank + WRank, TRank > WRank holds exactly when DRank > 0, so WRank
            // never changes this choice. With DRank > 0, STP1 is CKL and STP2 is CKS. With DRank <
            // 0 the two lines swap. With DRank = 0 both conditions fail, so both lines take CKS.
            FormulaData STP1 = IF(TRank > WRank, CKL, CKS); STP1.Name = "STP1"; STP1.SetAttrs("Width2,ColorRed");
            FormulaData STP2 = IF(TRank < WRank, CKL, CKS); STP2.Name = "STP2"; STP2.SetAttrs("Width2,ColorGreen");

            // When DRank is 0 both lines equal CKS, so STP2 is not above STP1 on that bar. A flip
            // in DRank's sign swaps CKL and CKS between the two lines, which by itself can change
            // which line is on top.
            FormulaData Event = CROSSABOVE(STP2, STP1); Event.Name = "Event"; Event.SetAttrs("width2,ColorGreen");

            //***********************

            return new FormulaPackage(Event);
        }

        /// <summary>
        /// Reuses the name of the only series returned by Run.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";


    }

}
