/*
 * Defines four HK-category chart formulas. Each one's Run assigns DataProvider before reading any
 * price series and returns a FormulaPackage of series to plot. The stops formula builds eight EMAs
 * of the open/close midpoint and scores how each group of four is ordered. The sign of the shorter
 * group's score then chooses between two ATR-padded channel lines, and the band between its two
 * outputs is filled. The three heat-map formulas share the same moving-average tests on open,
 * close, high and low. One fills bands on the bars where a bullish or bearish test holds, and the
 * other two return only the bar where one of those tests switches on.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Scores the stacking order of two EMA groups and uses that score to choose which of two
    /// channel stops is plotted as each of its two lines.
    /// </summary>
    [UserCategory("HK")]
    public class HK_TN_ChandeKroll_Stops_Variable : FormulaBase
    {
        /// <summary>
        /// Window of the second lowest/highest pass over the ATR-padded lines.
        /// </summary>
        public double CKN;
        /// <summary>
        /// Multiplier applied to ATR(SN) when padding the stop lines.
        /// </summary>
        public double MLT;
        /// <summary>
        /// N1 to N4 are the lengths of the four EMAs D1 to D4 that make up the first ranked group.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        /// <summary>
        /// N5 to N8 are the lengths of the four EMAs W1 to W4 that make up the second ranked group.
        /// </summary>
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        /// <summary>
        /// Window for the lowest high, the highest low and the ATR in the stop calculation.
        /// </summary>
        public double SN;
        /// <summary>
        /// Registers the eleven inputs, each under the same name as its field, with three numeric
        /// strings in which the first always lies between the other two.
        /// </summary>
        public HK_TN_ChandeKroll_Stops_Variable()
        {
            AddParam("CKN", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("MLT", "1", "0", "5", "", FormulaParamType.Double);
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Double);
            AddParam("N2", "6", "4", "125", "", FormulaParamType.Double);
            AddParam("N3", "9", "6", "150", "", FormulaParamType.Double);
            AddParam("N4", "12", "8", "175", "", FormulaParamType.Double);
            AddParam("N5", "15", "10", "225", "", FormulaParamType.Double);
            AddParam("N6", "30", "12", "275", "", FormulaParamType.Double);
            AddParam("N7", "45", "14", "325", "", FormulaParamType.Double);
            AddParam("N8", "60", "16", "375", "", FormulaParamType.Double);
            AddParam("SN", "10", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Midpoint of open and close, e.g. open 10 and close 12 give 11; every EMA below
            // smooths this series rather than the close.
            var Price = (O + C) / 2;
            Price.Name = "Price";
            // With the default lengths the D group uses 3, 6, 9 and 12 bars and the W group uses
            // 15, 30, 45 and 60.
            var D1 = EMA(Price, N1);
            D1.Name = "D1";
            var D2 = EMA(Price, N2);
            D2.Name = "D2";
            var D3 = EMA(Price, N3);
            D3.Name = "D3";
            var D4 = EMA(Price, N4);
            D4.Name = "D4";
            var W1 = EMA(Price, N5);
            W1.Name = "W1";
            var W2 = EMA(Price, N6);
            W2.Name = "W2";
            var W3 = EMA(Price, N7);
            W3.Name = "W3";
            var W4 = EMA(Price, N8);
            W4.Name = "W4";
            
            // Each IF tests one strict ordering of D1 to D4, so at most one of these tests is true
            // on a bar. The fully descending order D1>D2>D3>D4 scores 5, and its exact reverse
            // scores -5 further down.
            var DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
            DP5.Name = "DP5";
            
            //DP4
            var DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
            DP4C1.Name = "DP4C1";
            var DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
            DP4C2.Name = "DP4C2";
            var DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
            DP4C3.Name = "DP4C3";
            // Each summand tests a different strict ordering, so the sum is either 4 or 0, never 8
            // or 12; the same holds for DP2, DP1 and the negative sums.
            var DP4 = DP4C1 + DP4C2 + DP4C3;
            DP4.Name = "DP4";
            
            //DP3
            var DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0);
            DP3.Name = "DP3";
            
            //DP2
            var DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0);
            DP2C1.Name = "DP2C1";
            var DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0);
            DP2C2.Name = "DP2C2";
            var DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0);
            DP2C3.Name = "DP2C3";
            var DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0);
            DP2C4.Name = "DP2C4";
            var DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
            DP2.Name = "DP2";
            
            //DP1
            var DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
            DP1C1.Name = "DP1C1";
            var DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
            DP1C2.Name = "DP1C2";
            var DP1 = DP1C1 + DP1C2;
            DP1.Name = "DP1";
            
            //DM5
            var DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0);
            DM5.Name = "DM5";
            
            //DM4
            var DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
            DM4C1.Name = "DM4C1";
            var DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0);
            DM4C2.Name = "DM4C2";
            var DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0);
            DM4C3.Name = "DM4C3";
            var DM4 = DM4C1 + DM4C2 + DM4C3;
            DM4.Name = "DM4";
            
            //DM3
            var DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0);
            DM3.Name = "DM3";
            
            //DM2
            var DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0);
            DM2C1.Name = "DM2C1";
            var DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0);
            DM2C2.Name = "DM2C2";
            var DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0);
            DM2C3.Name = "DM2C3";
            var DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0);
            DM2C4.Name = "DM2C4";
            var DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
            DM2.Name = "DM2";
            
            //DM1
            var DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
            DM1C1.Name = "DM1C1";
            var DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
            DM1C2.Name = "DM1C2";
            var DM1 = DM1C1 + DM1C2;
            DM1.Name = "DM1";
            
            // DRank ranges from -5 to 5. It is 0 when any two EMAs are equal, and also for the two
            // orderings D2>D4>D1>D3 and D3>D1>D4>D2, which none of the tests cover.
            var DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DRank.Name = "DRank";
            
            //WEEKLY
            var WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0);
            WP5.Name = "WP5";
            
            var WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0);
            WP4C1.Name = "WP4C1";
            var WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0);
            WP4C2.Name = "WP4C2";
            var WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0);
            WP4C3.Name = "WP4C3";
            var WP4 = WP4C1 + WP4C2 + WP4C3;
            WP4.Name = "WP4";
            
            var WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0);
            WP3.Name = "WP3";
            
            var WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0);
            WP2C1.Name = "WP2C1";
            var WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0);
            WP2C2.Name = "WP2C2";
            var WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0);
            WP2C3.Name = "WP2C3";
            var WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0);
            WP2C4.Name = "WP2C4";
            var WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
            WP2.Name = "WP2";
            
            var WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0);
            WP1C1.Name = "WP1C1";
            var WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0);
            WP1C2.Name = "WP1C2";
            var WP1 = WP1C1 + WP1C2;
            WP1.Name = "WP1";
            
            var WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
            WM5.Name = "WM5";
            
            var WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
            WM4C1.Name = "WM4C1";
            var WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0);
            WM4C2.Name = "WM4C2";
            var WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0);
            WM4C3.Name = "WM4C3";
            var WM4 = WM4C1 + WM4C2 + WM4C3;
            WM4.Name = "WM4";
            
            var WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0);
            WM3.Name = "WM3";
            
            var WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0);
            WM2C1.Name = "WM2C1";
            var WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0);
            WM2C2.Name = "WM2C2";
            var WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0);
            WM2C3.Name = "WM2C3";
            var WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0);
            WM2C4.Name = "WM2C4";
            var WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
            WM2.Name = "WM2";
            
            var WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0);
            WM1C1.Name = "WM1C1";
            var WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0);
            WM1C2.Name = "WM1C2";
            var WM1 = WM1C1 + WM1C2;
            WM1.Name = "WM1";
            
            var WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
            WRank.Name = "WRank";
            
            // For example, DRank 4 and WRank -30 give a TRank of -26.
            var TRank = DRank + WRank;
            TRank.Name = "TRank";
            TRank.SetAttrs("width2,ColorBlack");
            
            //STOPS
            
            var LS1 = LLV(HIGH, SN) + MLT * ATR(SN);
            LS1.Name = "LS1";
            // Takes the lowest LS1 over the last CKN bars, so CKL follows the lowest of these
            // padded values.
            var CKL = LLV(LS1, CKN);
            CKL.Name = "CKL";
            CKL.SetAttrs("Width2,ColorGreen");
            // Mirror of LS1: the highest low over SN bars lowered by MLT times ATR, after which
            // CKS takes its highest value over CKN bars.
            var SS1 = HHV(LOW, SN) - MLT * ATR(SN);
            SS1.Name = "SS1";
            var CKS = HHV(SS1, CKN);
            CKS.Name = "CKS";
            CKS.SetAttrs("Width2,ColorRed");
            var MXS = MAX(CKL, CKS);
            MXS.Name = "MXS";
            var MNS = MIN(CKL, CKS);
            MNS.Name = "MNS";
            
            // Because TRank minus WRank equals DRank, this test is true exactly when DRank > 0, so
            // WRank has no effect on the choice. For example, DRank 5 and WRank -50 give -45 >
            // -50, which selects CKL.
            var STP1 = IF(TRank > WRank, CKL, CKS);
            STP1.Name = "STP1";
            STP1.SetAttrs("Width2,ColorRed");
            // True exactly when DRank < 0. When DRank is 0, both STP1 and STP2 take CKS, the two
            // lines coincide and neither fill below is drawn.
            var STP2 = IF(TRank < WRank, CKL, CKS);
            STP2.Name = "STP2";
            STP2.SetAttrs("Width2,ColorGreen");
            
            // STP1 and STP2 are always CKL and CKS in some order, or both CKS. X0 fills the band
            // on bars where STP2 lies above STP1, and X1 fills it on bars where STP2 lies below.
            var X0 = FILLRGN(STP2 > STP1, STP2, STP1);
            X0.SetAttrs("Brush#1500FF00");
            var X1 = FILLRGN(STP2 < STP1, STP1, STP2);
            X1.SetAttrs("Brush#15FF0000");
            
            // Only the two stop lines and the two fills are output; the rank series and the stop
            // components stay intermediate.
            return new FormulaPackage(new FormulaData[] { STP1, STP2, X0, X1 }, "");
        }

        public override string LongName => "Stops";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Marks bars meeting a bullish or a bearish moving-average test with full-height filled bands.
    /// </summary>
    [UserCategory("HK")]
    public class HK_TN_HeatMap_Green_Red : FormulaBase
    {
        public HK_TN_HeatMap_Green_Red()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // Bullish test: open, close and low all above the 25-bar average of the close, and the
            // 5-bar average above the 15-bar one.
            var HMG = (OPEN > MA(CLOSE,25)) & (CLOSE > MA(CLOSE,25)) & (MA(CLOSE, 5) > MA(CLOSE, 15)) & (LOW > MA(CLOSE, 25));
            HMG.Name = "HMG";
            HMG.SetAttrs("width2,ColorGreen");
            
            // Bearish test, using 45-, 35- and 15-bar averages; nothing here stops this test and
            // the bullish test from holding on the same bar.
            var HMR = (OPEN < MA(CLOSE, 45)) & (CLOSE < MA(CLOSE, 35)) & (OPEN < MA(CLOSE, 15)) & (HIGH < MA(CLOSE, 15));
            HMR.Name = "HMR";
            HMR.SetAttrs("Width2,ColorRed");
            
            // Turns each test into an explicit 0/1 series, so the fills and the event formulas can
            // compare against 1 and 0.5.
            var Bullish = IF(HMG == 1, 1, 0);
            Bullish.Name = "Bullish";
            Bullish.SetAttrs("width2,ColorGreen");
            var Bearish = IF(HMR == 1, 1, 0);
            Bearish.Name = "Bearish";
            Bearish.SetAttrs("width2,ColorRed");
            // Fills between levels 1 and 0 on bullish bars; if both tests hold on one bar, both
            // fills are drawn.
            var X0 = FILLRGN(Bullish == 1, 1, 0);
            X0.SetAttrs("ExtendLR,Brush#5000FF00");
            var X1 = FILLRGN(Bearish == 1, 1, 0);
            X1.SetAttrs("ExtendLR,Brush#50FF0000");

            // The 0/1 series are returned along with the fills, so the raw flags can be plotted
            // too.
            return new FormulaPackage(new FormulaData[] { Bullish, Bearish, X0, X1 }, "");
        }

        public override string LongName => "";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Same tests as the heat map, but its output is only the bar on which the bullish flag turns
    /// on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_TN_HeatMap_Green_Red_Long : FormulaBase
    {
        public HK_TN_HeatMap_Green_Red_Long()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var HMG = (OPEN > MA(CLOSE, 25)) & (CLOSE > MA(CLOSE, 25)) &
                      (MA(CLOSE, 5) > MA(CLOSE, 15)) & (LOW > MA(CLOSE, 25));
            HMG.Name = "HMG";
            HMG.SetAttrs("width2,ColorGreen");

            var HMR = (OPEN < MA(CLOSE, 45)) & (CLOSE < MA(CLOSE, 35)) &
                      (OPEN < MA(CLOSE, 15)) & (HIGH < MA(CLOSE, 15));
            HMR.Name = "HMR";
            HMR.SetAttrs("Width2,ColorRed");

            var Bullish = IF(HMG == 1, 1, 0);
            Bullish.Name = "Bullish";
            Bullish.SetAttrs("width2,ColorGreen");
            var Bearish = IF(HMR == 1, 1, 0);
            Bearish.Name = "Bearish";
            Bearish.SetAttrs("width2,ColorRed");
            // Bullish only takes the values 0 or 1, so crossing 0.5 means a step from 0 to 1; the
            // sequence 0, 0, 1, 1 fires on the third bar only.
            var X0 = CROSSABOVE(Bullish, 0.5);
            X0.Name = "Event";
            X0.SetAttrs("width2,ColorGreen");

            // The event series is the formula's single output.
            return new FormulaPackage(new FormulaData[] { X0 }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}

namespace VALLATRO.HK
{
    /// <summary>
    /// Counterpart of the long event formula, firing on the bar where the bearish flag turns on.
    /// </summary>
    [UserCategory("HK")]
    public class HK_TN_HeatMap_Green_Red_Short : FormulaBase
    {
        public HK_TN_HeatMap_Green_Red_Short()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var HMG = (OPEN > MA(CLOSE, 25)) & (CLOSE > MA(CLOSE, 25)) &
                      (MA(CLOSE, 5) > MA(CLOSE, 15)) & (LOW > MA(CLOSE, 25));
            HMG.Name = "HMG";
            HMG.SetAttrs("width2,ColorGreen");

            var HMR = (OPEN < MA(CLOSE, 45)) & (CLOSE < MA(CLOSE, 35)) &
                      (OPEN < MA(CLOSE, 15)) & (HIGH < MA(CLOSE, 15));
            HMR.Name = "HMR";
            HMR.SetAttrs("Width2,ColorRed");

            var Bullish = IF(HMG == 1, 1, 0);
            Bullish.Name = "Bullish";
            Bullish.SetAttrs("width2,ColorGreen");
            var Bearish = IF(HMR == 1, 1, 0);
            Bearish.Name = "Bearish";
            Bearish.SetAttrs("width2,ColorRed");
            // Fires on the bar where Bearish steps from 0 to 1, and stays quiet while the bearish
            // test goes on holding.
            var X0 = CROSSABOVE(Bearish, 0.5);
            X0.Name = "Event";
            X0.SetAttrs("width2,ColorRed");

            // The event series is the formula's single output.
            return new FormulaPackage(new FormulaData[] { X0 }, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
