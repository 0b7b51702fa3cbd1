/*
 * Computes a trend score for each bar from how eight exponential moving averages of the open-close
 * midpoint are ordered, and uses it to choose between two ATR-based stop lines. The result is a
 * series that marks bars where one chosen stop crosses below the other. The constructor registers
 * eight period parameters. Run builds every series in one pass, in this order: price, four short
 * and four long averages, a daily rank from -5 to 5, a weekly rank in tens from -50 to 50, their
 * sum, the two stop lines and the crossing event. Only the Event series leaves Run.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;

    [UserCategory("HK")]
    public class HK_TN_ChandeKroll_Stops_Short_v2 : FormulaBase
    {
        /// <summary>
        /// Averaging periods: N1 to N4 feed the short averages D1 to D4, and N5 to N8 feed the long
        /// averages W1 to W4. Each field's name matches a parameter registered in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;

        public HK_TN_ChandeKroll_Stops_Short_v2()
        {
            // Parameters are registered in field order, N1 through N8, and the numbers in each
            // call grow with the index, so by default the D averages use shorter periods than the
            // W averages.
            AddParam("N1", "3", "2", "100", "");
            AddParam("N2", "6", "4", "125", "");
            AddParam("N3", "9", "6", "150", "");
            AddParam("N4", "12", "8", "175", "");
            AddParam("N5", "15", "10", "225", "");
            AddParam("N6", "30", "12", "275", "");
            AddParam("N7", "45", "14", "325", "");
            AddParam("N8", "60", "16", "375", "");
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any price series or indicator below is read.
            base.DataProvider = DP;


            #region Quick Look

            // Midpoint of open and close, e.g. O=10 and C=12 give 11; every average below smooths
            // this series rather than the close.
            FormulaData P = (O + C) / 2;
            P.Name = "Price";

            // short periods Moving Average used in ranking logic
            FormulaData D1 = EMA(P, N1);

            D1.Name = "D1";
            FormulaData D2 = EMA(P, N2);
            D2.Name = "D2";
            FormulaData D3 = EMA(P, N3);
            D3.Name = "D3";
            FormulaData D4 = EMA(P, N4);
            D4.Name = "D4";

            // long periods Moving Average used in ranking logic
            FormulaData W1 = EMA(P, N5);
            W1.Name = "W1";
            FormulaData W2 = EMA(P, N6);
            W2.Name = "W2";
            FormulaData W3 = EMA(P, N7);
            W3.Name = "W3";
            FormulaData W4 = EMA(P, N8);
            W4.Name = "W4";

            // Daily profit potential - maximum profit potential when moving averages fully converge
            FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
            DP5.Name = "DP5";
            FormulaData DP4_C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
            DP4_C1.Name = "DP4C1";
            FormulaData DP4_C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
            DP4_C2.Name = "DP4C2";
            FormulaData DP4_C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
            DP4_C3.Name = "DP4C3";
            // The three orderings are mutually exclusive, so the sum is either 4 or 0, never 8 or
            // 12.
            FormulaData DP4 = DP4_C1 + DP4_C2 + DP4_C3;
            DP4.Name = "DP4";
            FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0);
            DP3.Name = "DP3";
            FormulaData DP2_C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0);
            DP2_C1.Name = "DP2C1";
            FormulaData DP2_C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0);
            DP2_C2.Name = "DP2C2";
            FormulaData DP2_C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0);
            DP2_C3.Name = "DP2C3";
            FormulaData DP2_C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0);
            DP2_C4.Name = "DP2C4";
            FormulaData DP2 = DP2_C1 + DP2_C2 + DP2_C3 + DP2_C4;
            DP2.Name = "DP2";
            FormulaData DP1_C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
            DP1_C1.Name = "DP1C1";
            FormulaData DP1_C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
            DP1_C2.Name = "DP1C2";
            FormulaData DP1 = DP1_C1 + DP1_C2;
            DP1.Name = "DP1";

            // Daily loss potential - maximum loss potential when moving averages fully diverge
            FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0);
            DM5.Name = "DM5";
            FormulaData DM4_C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
            DM4_C1.Name = "DM4C1";
            FormulaData DM4_C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0);
            DM4_C2.Name = "DM4C2";
            FormulaData DM4_C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0);
            DM4_C3.Name = "DM4C3";
            FormulaData DM4 = DM4_C1 + DM4_C2 + DM4_C3;
            DM4.Name = "DM4";
            FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0);
            DM3.Name = "DM3";
            FormulaData DM2_C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0);
            DM2_C1.Name = "DM2C1";
            FormulaData DM2_C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0);
            DM2_C2.Name = "DM2C2";
            FormulaData DM2_C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0);
            DM2_C3.Name = "DM2C3";
            FormulaData DM2_C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0);
            DM2_C4.Name = "DM2C4";
            FormulaData DM2 = DM2_C1 + DM2_C2 + DM2_C3 + DM2_C4;
            DM2.Name = "DM2";
            FormulaData DM1_C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
            DM1_C1.Name = "DM1C1";
            FormulaData DM1_C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
            DM1_C2.Name = "DM1C2";
            FormulaData DM1 = DM1_C1 + DM1_C2;
            DM1.Name = "DM1";

            // ranking for the short Moving Average
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DRank.Name = "DRank";

            // Weekly profit potential - maximum profit potential when moving averages fully converge
            FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0);
            WP5.Name = "WP5";
            FormulaData WP4_C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0);
            WP4_C1.Name = "WP4C1";
            FormulaData WP4_C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0);
            WP4_C2.Name = "WP4C2";
            FormulaData WP4_C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0);
            WP4_C3.Name = "WP4C3";
            FormulaData WP4 = WP4_C1 + WP4_C2 + WP4_C3;
            WP4.Name = "WP4";
            FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0);
            WP3.Name = "WP3";
            FormulaData WP2_C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0);
            WP2_C1.Name = "WP2C1";
            FormulaData WP2_C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0);
            WP2_C2.Name = "WP2C2";
            FormulaData WP2_C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0);
            WP2_C3.Name = "WP2C3";
            FormulaData WP2_C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0);
            WP2_C4.Name = "WP2C4";
            FormulaData WP2 = WP2_C1 + WP2_C2 + WP2_C3 + WP2_C4;
            WP2.Name = "WP2";
            FormulaData WP1_C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0);
            WP1_C1.Name = "WP1C1";
            FormulaData WP1_C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0);
            WP1_C2.Name = "WP1C2";
            FormulaData WP1 = WP1_C1 + WP1_C2;
            WP1.Name = "WP1";

            // Weekly loss potential - maximum loss potential when moving averages fully diverge
            FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
            WM5.Name = "WM5";
            FormulaData WM4_C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
            WM4_C1.Name = "WM4C1";
            FormulaData WM4_C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0);
            WM4_C2.Name = "WM4C2";
            FormulaData WM4_C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0);
            WM4_C3.Name = "WM4C3";
            FormulaData WM4 = WM4_C1 + WM4_C2 + WM4_C3;
            WM4.Name = "WM4";
            FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0);
            WM3.Name = "WM3";
            FormulaData WM2_C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0);
            WM2_C1.Name = "WM2C1";
            FormulaData WM2_C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0);
            WM2_C2.Name = "WM2C2";
            FormulaData WM2_C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0);
            WM2_C3.Name = "WM2C3";
            FormulaData WM2_C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0);
            WM2_C4.Name = "WM2C4";
            FormulaData WM2 = WM2_C1 + WM2_C2 + WM2_C3 + WM2_C4;
            WM2.Name = "WM2";
            FormulaData WM1_C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0);
            WM1_C1.Name = "WM1C1";
            FormulaData WM1_C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0);
            WM1_C2.Name = "WM1C2";
            FormulaData WM1 = WM1_C1 + WM1_C2;
            WM1.Name = "WM1";

            // ranking for the long Moving Average
            FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
            WRank.Name = "WRank";

            //combined ranking
            FormulaData TRank = DRank + WRank;
            TRank.Name = "TRank";
            TRank.SetAttrs("width2,ColorBlack");

            #endregion

            #region ChandeKroll Stops
            // Lowest high of the last 10 bars plus one 10-bar ATR; CKL then takes the lowest of
            // that over 9 bars. The factor 1 sets the ATR distance.
            FormulaData LS1 = LLV(HIGH, 10) + (1 * ATR(10));
            LS1.Name = "LS1";
            FormulaData CKL = LLV(LS1, 9);
            CKL.Name = "CKL";
            CKL.SetAttrs("Width2,ColorGreen");

            // Highest low of the last 10 bars minus one 10-bar ATR; CKS then takes the highest of
            // that over 9 bars.
            FormulaData SS1 = HHV(LOW, 10) - (1 * ATR(10));
            SS1.Name = "SS1";
            FormulaData CKS = HHV(SS1, 9);
            CKS.Name = "CKS";
            CKS.SetAttrs("Width2,ColorRed");

            FormulaData MXS = MAX(CKL, CKS);
            MXS.Name = "MXS";
            FormulaData MNS = MIN(CKL, CKS);
            MNS.Name = "MNS";
            #endregion

            #region Stops
            // TRank > WRank holds exactly when DRank > 0, so STP1 is CKL on bars with a positive
            // daily rank and CKS otherwise.
            FormulaData STP1 = IF(TRank > WRank, CKL, CKS);
            STP1.Name = "STP1";
            STP1.SetAttrs("Width2,ColorRed");

            // STP2 is CKL only when DRank < 0; when DRank is 0, both stops are CKS and equal.
            FormulaData STP2 = IF(TRank < WRank, CKL, CKS);
            STP2.Name = "STP2";
            STP2.SetAttrs("Width2,ColorGreen");

            // A crossing can come from the stop lines moving or from the daily rank changing sign,
            // which swaps them. With CKL=105 and CKS=100, DRank going from -2 to 3 takes STP2 from
            // 105, above STP1 at 100, to 100, below STP1 at 105.
            FormulaData Event = CROSSBELOW(STP2, STP1);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorRed");
            #endregion

            // Only Event is packaged; the other series are built to derive it.
            return new FormulaPackage(new FormulaData[] { Event });
        }

        /// <summary>
        /// Display name of the formula, the same as the name of the returned series.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }//end class
}//end namespace
