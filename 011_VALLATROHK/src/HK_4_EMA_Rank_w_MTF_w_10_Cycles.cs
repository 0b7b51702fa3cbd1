/*
 * Builds a chart indicator that scores how two groups of four averages of one chosen price are
 * ordered, and combines that score with a ten-stage oscillator to mark bars as Long, Short or
 * neither. The constructor registers the tunable parameters, and Run reads them from the public
 * fields. Run builds every FormulaData series from ones defined above it, so statement order
 * follows data dependency. D1–D4 give DRank in −5..5, W1–W4 give WRank in −50..50, and the CY
 * windows drive the OST oscillator. Only Long, Short and three fill regions leave Run; every other
 * series is intermediate.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Formula whose inputs are the public double fields below; the shown code only reads them, so
    /// they must hold the parameter values before Run is called.
    /// </summary>
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_w_10_Cycles : FormulaBase
    {
        
        /// <summary>
        /// Chooses PRICE in Run by exact comparison with 1 through 7. Any other value, such as 8 or
        /// a fraction like 2.5, falls through to (OPEN+HIGH+LOW+CLOSE)/4.
        /// </summary>
        public double TYPE1;
        
        /// <summary>
        /// CY1 to CY10 are the window lengths of the ten oscillator stages: CYk feeds both P(k−1)
        /// and A(k−1). So CY10 drives P9 and A9, the stage weighted 10 in OST.
        /// </summary>
        public double CY1;
        
        public double CY2;
        
        public double CY3;
        
        public double CY4;
        
        public double CY5;
        
        public double CY6;
        
        public double CY7;
        
        public double CY8;
        
        public double CY9;
        
        public double CY10;
        
        /// <summary>
        /// N1 to N4 are the EMA periods of D1 to D4. Equal periods make the matching D series
        /// equal, and because every rank test uses strict &gt;, such a tie scores 0.
        /// </summary>
        public double N1;
        
        public double N2;
        
        public double N3;
        
        public double N4;
        
        /// <summary>
        /// N5 to N8 play the same role for W1 to W4 and WRank.
        /// </summary>
        public double N5;
        
        public double N6;
        
        public double N7;
        
        public double N8;
        
        /// <summary>
        /// Registers nineteen parameters, one for each public field: ten CY windows, eight N
        /// periods and Type1.
        /// </summary>
        public HK_4_EMA_Rank_w_MTF_w_10_Cycles()
        {
            this.AddParam("CY1", "3", "2", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("CY10", "233", "11", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("CY2", "5", "3", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("CY3", "8", "4", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("CY4", "13", "5", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("CY5", "21", "6", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("CY6", "34", "7", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("CY7", "55", "8", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("CY8", "89", "9", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("CY9", "144", "10", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("N1", "3", "2", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("N2", "6", "4", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("N3", "9", "6", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("N4", "12", "8", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("N5", "15", "10", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("N6", "30", "12", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("N7", "45", "14", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("N8", "60", "16", "1000", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
            this.AddParam("Type1", "5", "1", "8", "", JalveVel.Edge.Scripting.FormulaParamType.Continuous);
        }
        
        /// <summary>
        /// Computes everything in one pass over whole series, with no state kept between calls
        /// apart from the provider stored first.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored ahead of every expression below that reads price data.
            this.DataProvider = DP;
            // Nested IFs act as a switch on TYPE1. For example, TYPE1 = 6 selects (HIGH+LOW)/2, so
            // a bar with HIGH 12 and LOW 10 gives PRICE 11.
            FormulaData PRICE = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((TYPE1 == 1d), OPEN, VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((TYPE1 == 2d), HIGH, VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((TYPE1 == 3d), LOW, VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((TYPE1 == 4d), CLOSE, VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((TYPE1 == 5d), ((OPEN + CLOSE) / 2d), VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((TYPE1 == 6d), ((HIGH + LOW) / 2d), VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((TYPE1 == 7d), ((HIGH + LOW + CLOSE) / 3d), ((((OPEN + HIGH) 
                            + LOW) + CLOSE) 
                            / 4d))))))));
            PRICE.Name = "Price";
            // The first group of four averages of the same PRICE; only their relative order
            // matters below, not their values.
            FormulaData D1 = EMA(PRICE, this.N1);
            D1.Name = "D1";
            FormulaData D2 = EMA(PRICE, this.N2);
            D2.Name = "D2";
            FormulaData D3 = EMA(PRICE, this.N3);
            D3.Name = "D3";
            FormulaData D4 = EMA(PRICE, this.N4);
            D4.Name = "D4";
            FormulaData W1 = EMA(PRICE, this.N5);
            W1.Name = "W1";
            FormulaData W2 = EMA(PRICE, this.N6);
            W2.Name = "W2";
            FormulaData W3 = EMA(PRICE, this.N7);
            W3.Name = "W3";
            FormulaData W4 = EMA(PRICE, this.N8);
            W4.Name = "W4";
            // Each rank term tests one strict ordering of D1–D4, listed from highest to lowest.
            // Distinct orderings exclude each other, so at most one term is nonzero on a bar. DP5
            // is the full order D1>D2>D3>D4.
            FormulaData DP5 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D1 > D2) 
                            & (D2 > D3)) 
                            & (D3 > D4)), 5d, 0d);
            DP5.Name = "DP5";
            // The three DP4 orders each differ from DP5's order by one adjacent swap: 1243, 1324
            // and 2134.
            FormulaData DP4C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D1 > D2) 
                            & (D2 > D4)) 
                            & (D4 > D3)), 4d, 0d);
            DP4C1.Name = "DP4C1";
            FormulaData DP4C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D1 > D3) 
                            & (D3 > D2)) 
                            & (D2 > D4)), 4d, 0d);
            DP4C2.Name = "DP4C2";
            FormulaData DP4C3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D2 > D1) 
                            & (D1 > D3)) 
                            & (D3 > D4)), 4d, 0d);
            DP4C3.Name = "DP4C3";
            FormulaData DP4 = ((DP4C1 + DP4C2) 
                        + DP4C3);
            DP4.Name = "DP4";
            // DP3 is the order with both outer pairs swapped, D2>D1>D4>D3.
            FormulaData DP3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D2 > D1) 
                            & (D1 > D4)) 
                            & (D4 > D3)), 3d, 0d);
            DP3.Name = "DP3";
            // The four DP2 orders and the two DP1 orders cover the remaining orders scored
            // positive. All six orders that start with D1 are scored positive.
            FormulaData DP2C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D1 > D3) 
                            & (D3 > D4)) 
                            & (D4 > D2)), 2d, 0d);
            DP2C1.Name = "DP2C1";
            FormulaData DP2C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D1 > D4) 
                            & (D4 > D2)) 
                            & (D2 > D3)), 2d, 0d);
            DP2C2.Name = "DP2C2";
            FormulaData DP2C3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D2 > D3) 
                            & (D3 > D1)) 
                            & (D1 > D4)), 2d, 0d);
            DP2C3.Name = "DP2C3";
            FormulaData DP2C4 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D3 > D1) 
                            & (D1 > D2)) 
                            & (D2 > D4)), 2d, 0d);
            DP2C4.Name = "DP2C4";
            FormulaData DP2 = ((((DP2C1 + DP2C2) 
                        + DP2C3) 
                        + DP2C4));
            DP2.Name = "DP2";
            FormulaData DP1C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D1 > D4) 
                            & (D4 > D3)) 
                            & (D3 > D2)), 1d, 0d);
            DP1C1.Name = "DP1C1";
            FormulaData DP1C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D3 > D2) 
                            & (D2 > D1)) 
                            & (D1 > D4)), 1d, 0d);
            DP1C2.Name = "DP1C2";
            FormulaData DP1 = (DP1C1 + DP1C2);
            DP1.Name = "DP1";
            // Each DM term is the exact reverse of a DP term with the score negated. DM5 reverses
            // DP5, and DM4C1 (3421) reverses DP4C1 (1243). Reversing the order of D1–D4 therefore
            // negates DRank.
            FormulaData DM5 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D4 > D3) 
                            & (D3 > D2)) 
                            & (D2 > D1)), -5d, 0d);
            DM5.Name = "DM5";
            FormulaData DM4C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D3 > D4) 
                            & (D4 > D2)) 
                            & (D2 > D1)), -4d, 0d);
            DM4C1.Name = "DM4C1";
            FormulaData DM4C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D4 > D2) 
                            & (D2 > D3)) 
                            & (D3 > D1)), -4d, 0d);
            DM4C2.Name = "DM4C2";
            FormulaData DM4C3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D4 > D3) 
                            & (D3 > D1)) 
                            & (D1 > D2)), -4d, 0d);
            DM4C3.Name = "DM4C3";
            FormulaData DM4 = ((DM4C1 + DM4C2) 
                        + DM4C3);
            DM4.Name = "DM4";
            FormulaData DM3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D3 > D4) 
                            & (D4 > D1)) 
                            & (D1 > D2)), -3d, 0d);
            DM3.Name = "DM3";
            FormulaData DM2C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D2 > D4) 
                            & (D4 > D3)) 
                            & (D3 > D1)), -2d, 0d);
            DM2C1.Name = "DM2C1";
            FormulaData DM2C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D3 > D2) 
                            & (D2 > D4)) 
                            & (D4 > D1)), -2d, 0d);
            DM2C2.Name = "DM2C2";
            FormulaData DM2C3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D4 > D1) 
                            & (D1 > D3)) 
                            & (D3 > D2)), -2d, 0d);
            DM2C3.Name = "DM2C3";
            FormulaData DM2C4 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D4 > D2) 
                            & (D2 > D1)) 
                            & (D1 > D3)), -2d, 0d);
            DM2C4.Name = "DM2C4";
            FormulaData DM2 = ((((DM2C1 + DM2C2) 
                        + DM2C3) 
                        + DM2C4));
            DM2.Name = "DM2";
            FormulaData DM1C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D2 > D3) 
                            & (D3 > D4)) 
                            & (D4 > D1)), -1d, 0d);
            DM1C1.Name = "DM1C1";
            FormulaData DM1C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((D4 > D1) 
                            & (D1 > D2)) 
                            & (D2 > D3)), -1d, 0d);
            DM1C2.Name = "DM1C2";
            FormulaData DM1 = (DM1C1 + DM1C2);
            DM1.Name = "DM1";
            // Sums the twenty-two tests into −5..5. Because at most one fires, the sum is that
            // single score. Example: D1..D4 = 10, 9, 8, 7 fires only DP5, giving 5. The orders
            // D2>D4>D1>D3 and D3>D1>D4>D2 match no test, so they score 0, as does any tie.
            FormulaData DRank = (((((((((DP5 + DP4) 
                            + DP3) 
                            + DP2) 
                            + DP1) 
                            + DM5) 
                            + DM4) 
                            + DM3) 
                            + DM2) 
                            + DM1);
            DRank.Name = "DRank";
            // Repeats the same twenty-two order tests on W1–W4 with every score multiplied by ten.
            FormulaData WP5 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W1 > W2) 
                            & (W2 > W3)) 
                            & (W3 > W4)), 50d, 0d);
            WP5.Name = "WP5";
            FormulaData WP4C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W1 > W2) 
                            & (W2 > W4)) 
                            & (W4 > W3)), 40d, 0d);
            WP4C1.Name = "WP4C1";
            FormulaData WP4C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W1 > W3) 
                            & (W3 > W2)) 
                            & (W2 > W4)), 40d, 0d);
            WP4C2.Name = "WP4C2";
            FormulaData WP4C3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W2 > W1) 
                            & (W1 > W3)) 
                            & (W3 > W4)), 40d, 0d);
            WP4C3.Name = "WP4C3";
            FormulaData WP4 = ((WP4C1 + WP4C2) 
                        + WP4C3);
            WP4.Name = "WP4";
            FormulaData WP3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W2 > W1) 
                            & (W1 > W4)) 
                            & (W4 > W3)), 30d, 0d);
            WP3.Name = "WP3";
            FormulaData WP2C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W1 > W3) 
                            & (W3 > W4)) 
                            & (W4 > W2)), 20d, 0d);
            WP2C1.Name = "WP2C1";
            FormulaData WP2C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W1 > W4) 
                            & (W4 > W2)) 
                            & (W2 > W3)), 20d, 0d);
            WP2C2.Name = "WP2C2";
            FormulaData WP2C3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W2 > W3) 
                            & (W3 > W1)) 
                            & (W1 > W4)), 20d, 0d);
            WP2C3.Name = "WP2C3";
            FormulaData WP2C4 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W3 > W1) 
                            & (W1 > W2)) 
                            & (W2 > W4)), 20d, 0d);
            WP2C4.Name = "WP2C4";
            FormulaData WP2 = ((((WP2C1 + WP2C2) 
                        + WP2C3) 
                        + WP2C4));
            WP2.Name = "WP2";
            FormulaData WP1C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W1 > W4) 
                            & (W4 > W3)) 
                            & (W3 > W2)), 10d, 0d);
            WP1C1.Name = "WP1C1";
            FormulaData WP1C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W3 > W2) 
                            & (W2 > W1)) 
                            & (W1 > W4)), 10d, 0d);
            WP1C2.Name = "WP1C2";
            FormulaData WP1 = (WP1C1 + WP1C2);
            WP1.Name = "WP1";
            FormulaData WM5 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W4 > W3) 
                            & (W3 > W2)) 
                            & (W2 > W1)), -50d, 0d);
            WM5.Name = "WM5";
            FormulaData WM4C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W3 > W4) 
                            & (W4 > W2)) 
                            & (W2 > W1)), -40d, 0d);
            WM4C1.Name = "WM4C1";
            FormulaData WM4C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W4 > W2) 
                            & (W2 > W3)) 
                            & (W3 > W1)), -40d, 0d);
            WM4C2.Name = "WM4C2";
            FormulaData WM4C3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W4 > W3) 
                            & (W3 > W1)) 
                            & (W1 > W2)), -40d, 0d);
            WM4C3.Name = "WM4C3";
            FormulaData WM4 = ((WM4C1 + WM4C2) 
                        + WM4C3);
            WM4.Name = "WM4";
            FormulaData WM3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W3 > W4) 
                            & (W4 > W1)) 
                            & (W1 > W2)), -30d, 0d);
            WM3.Name = "WM3";
            FormulaData WM2C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W2 > W4) 
                            & (W4 > W3)) 
                            & (W3 > W1)), -20d, 0d);
            WM2C1.Name = "WM2C1";
            FormulaData WM2C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W3 > W2) 
                            & (W2 > W4)) 
                            & (W4 > W1)), -20d, 0d);
            WM2C2.Name = "WM2C2";
            FormulaData WM2C3 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W4 > W1) 
                            & (W1 > W3)) 
                            & (W3 > W2)), -20d, 0d);
            WM2C3.Name = "WM2C3";
            FormulaData WM2C4 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W4 > W2) 
                            & (W2 > W1)) 
                            & (W1 > W3)), -20d, 0d);
            WM2C4.Name = "WM2C4";
            FormulaData WM2 = ((((WM2C1 + WM2C2) 
                        + WM2C3) 
                        + WM2C4));
            WM2.Name = "WM2";
            FormulaData WM1C1 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W2 > W3) 
                            & (W3 > W4)) 
                            & (W4 > W1)), -10d, 0d);
            WM1C1.Name = "WM1C1";
            FormulaData WM1C2 = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((((W4 > W1) 
                            & (W1 > W2)) 
                            & (W2 > W3)), -10d, 0d);
            WM1C2.Name = "WM1C2";
            FormulaData WM1 = (WM1C1 + WM1C2);
            WM1.Name = "WM1";
            // Lies in −50..50 in steps of 10, by the same at-most-one-term argument as DRank.
            FormulaData WRank = (((((((((WP5 + WP4) 
                            + WP3) 
                            + WP2) 
                            + WP1) 
                            + WM5) 
                            + WM4) 
                            + WM3) 
                            + WM2) 
                            + WM1);
            WRank.Name = "WRank";
            // DRank never exceeds 5 in size, so it cannot cancel a step of WRank. Example: WRank
            // 40 and DRank −2 give 38. It also follows that TRank > WRank holds exactly when DRank
            // > 0.
            FormulaData TRank = (DRank + WRank);
            TRank.Name = "TRank";
            TRank.SetAttrs("width2,ColorBlack");
            // Places C within the L/H window of CY1 bars, then applies EMA with period 3. Example:
            // LLV 100, HHV 110 and C 105 give 0.5. When HHV does not exceed LLV, the IF makes the
            // divisor 1, so the ratio becomes C − LLV instead of a division by zero.
            FormulaData P0 = EMA((C - LLV(L, CY1)) / IF(HHV(H, CY1) > LLV(L, CY1), HHV(H, CY1) - LLV(L, CY1), (FormulaData)1)
                        , 3d);
            P0.Name = "P0";
            // P1 to P9 repeat P0's formula with windows CY2 to CY10.
            FormulaData P1 = EMA((C - LLV(L, CY2)) / IF(HHV(H, CY2) > LLV(L, CY2), HHV(H, CY2) - LLV(L, CY2), (FormulaData)1)
                        , 3d);
            P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, CY3)) / IF(HHV(H, CY3) > LLV(L, CY3), HHV(H, CY3) - LLV(L, CY3), (FormulaData)1)
                        , 3d);
            P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, CY4)) / IF(HHV(H, CY4) > LLV(L, CY4), HHV(H, CY4) - LLV(L, CY4), (FormulaData)1)
                        , 3d);
            P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, CY5)) / IF(HHV(H, CY5) > LLV(L, CY5), HHV(H, CY5) - LLV(L, CY5), (FormulaData)1)
                        , 3d);
            P4.Name = "P4";
            FormulaData P5 = EMA((C - LLV(L, CY6)) / IF(HHV(H, CY6) > LLV(L, CY6), HHV(H, CY6) - LLV(L, CY6), (FormulaData)1)
                        , 3d);
            P5.Name = "P5";
            FormulaData P6 = EMA((C - LLV(L, CY7)) / IF(HHV(H, CY7) > LLV(L, CY7), HHV(H, CY7) - LLV(L, CY7), (FormulaData)1)
                        , 3d);
            P6.Name = "P6";
            FormulaData P7 = EMA((C - LLV(L, CY8)) / IF(HHV(H, CY8) > LLV(L, CY8), HHV(H, CY8) - LLV(L, CY8), (FormulaData)1)
                        , 3d);
            P7.Name = "P7";
            FormulaData P8 = EMA((C - LLV(L, CY9)) / IF(HHV(H, CY9) > LLV(L, CY9), HHV(H, CY9) - LLV(L, CY9), (FormulaData)1)
                        , 3d);
            P8.Name = "P8";
            FormulaData P9 = EMA((C - LLV(L, CY10)) / IF(HHV(H, CY10) > LLV(L, CY10), HHV(H, CY10) - LLV(L, CY10), (FormulaData)1)
                        , 3d);
            P9.Name = "P9";
            // Rescales P0 against its own lowest and highest values over the same CY1 window, then
            // applies EMA with period 3. Example: P0 0.7 within a window range of 0.4..0.8 gives
            // 0.75 before smoothing.
            FormulaData A0 = EMA((P0 - LLV(P0, CY1)) / (HHV(P0, CY1) - LLV(P0, CY1))
                        , 3d);
            A0.Name = "A0";
            // A1 to A9 repeat the rescaling for P1 to P9 with their matching CY windows.
            FormulaData A1 = EMA((P1 - LLV(P1, CY2)) / (HHV(P1, CY2) - LLV(P1, CY2))
                        , 3d);
            A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, CY3)) / (HHV(P2, CY3) - LLV(P2, CY3))
                        , 3d);
            A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, CY4)) / (HHV(P3, CY4) - LLV(P3, CY4))
                        , 3d);
            A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, CY5)) / (HHV(P4, CY5) - LLV(P4, CY5))
                        , 3d);
            A4.Name = "A4";
            FormulaData A5 = EMA((P5 - LLV(P5, CY6)) / (HHV(P5, CY6) - LLV(P5, CY6))
                        , 3d);
            A5.Name = "A5";
            FormulaData A6 = EMA((P6 - LLV(P6, CY7)) / (HHV(P6, CY7) - LLV(P6, CY7))
                        , 3d);
            A6.Name = "A6";
            FormulaData A7 = EMA((P7 - LLV(P7, CY8)) / (HHV(P7, CY8) - LLV(P7, CY8))
                        , 3d);
            A7.Name = "A7";
            FormulaData A8 = EMA((P8 - LLV(P8, CY9)) / (HHV(P8, CY9) - LLV(P8, CY9))
                        , 3d);
            A8.Name = "A8";
            FormulaData A9 = EMA((P9 - LLV(P9, CY10)) / (HHV(P9, CY10) - LLV(P9, CY10))
                        , 3d);
            A9.Name = "A9";
            // Weighted average of A0..A9 with weights 1 to 10, whose sum 55 is the divisor, so
            // longer windows count more. The result is smoothed by MA with period 2 twice and
            // scaled by 100. Example: every A steady at 0.5 gives 0.5·55/55 = 0.5, then OST 50.
            FormulaData OST = (MA(MA(((((((((((A0 
                            + (A1 * 2d)) 
                            + (A2 * 3d)) 
                            + (A3 * 4d)) 
                            + (A4 * 5d)) 
                            + (A5 * 6d)) 
                            + (A6 * 7d)) 
                            + (A7 * 8d)) 
                            + (A8 * 9d)) 
                            + (A9 * 10d)) 
                            / 55d)
                            , 2d)
                            , 2d) 
                        * 100d);
            OST.Name = "OST";
            // Con1 and Con2 split OST at 50 with no gap, so any comparable value satisfies exactly
            // one of them.
            FormulaData Con1 = (OST >= 50d);
            Con1.Name = "Con1";
            FormulaData Con2 = (OST < 50d);
            Con2.Name = "Con2";
            // Con3 and Con4 compare OST with REF(OST, 1). An OST equal to that reference satisfies
            // neither, so no Rise or Fall flag is set on that bar.
            FormulaData Con3 = (OST > REF(OST, 1d));
            Con3.Name = "Con3";
            FormulaData Con4 = (OST < REF(OST, 1d));
            Con4.Name = "Con4";
            // Each of the four flags pairs one level condition with one direction condition, so at
            // most one is 1 on a bar. BullRise means OST ≥ 50 and rising.
            FormulaData BullRise = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((Con1 
                            & Con3), 1d, 0d);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((Con1 
                            & Con4), 1d, 0d);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((Con2 
                            & Con4), 1d, 0d);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = VALLATRO.HK.HK_4_EMA_Rank_w_MTF_w_10_Cycles.IF((Con2 
                            & Con3), 1d, 0d);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            // Because TRank > WRank reduces to DRank > 0 and the two Rise flags together cover
            // every rising OST, Long holds when DRank is positive and OST rose. The WRank score
            // itself does not decide the signal.
            FormulaData Long = (((TRank > WRank) 
                            & (BullRise == 1d)) 
                        | ((TRank > WRank) 
                            & (BearRise == 1d)));
            Long.Name = "Long";
            Long.SetAttrs("ColorBlue");
            // Mirrors Long: DRank < 0 and OST fell. Long and Short need DRank of opposite signs,
            // so they never hold together.
            FormulaData Short = (((TRank < WRank) 
                            & (BullFall == 1d)) 
                        | ((TRank < WRank) 
                            & (BearFall == 1d)));
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Three filled regions take their conditions from Long and Short. Since those two
            // exclude each other, at most one of plong and pshort covers a bar, and pnone covers
            // bars where neither holds, such as DRank 0 or an unchanged OST.
            FormulaData plong = FILLRGN((Long > 0d), 1d, 0d);
            plong.SetAttrs("Brush#350000FF");
            FormulaData pshort = FILLRGN((Short > 0d), 1d, 0d);
            pshort.SetAttrs("Brush#35FF0000");
            FormulaData pnone = FILLRGN(((Long == 0d) 
                            & (Short == 0d)), 1d, 0d);
            pnone.SetAttrs("Brush#45FFFF00");
            // Only these five series are returned. TRank, the Bull/Bear flags and the other
            // intermediates shape them but are not returned.
            return new FormulaPackage(new FormulaData[] {
                        Long,
                        Short,
                        plong,
                        pshort,
                        pnone}, "");
        }
        
        /// <summary>
        /// Fixed display string. It does not depend on parameters or data.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Binary System";
            }
        }
        
        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
