/*
 * Builds long and short trading signals from two inputs: a score based on how four smoothed price
 * lines are ranked, and which way a CCI ratio last crossed its own 9-bar EMA. Run averages O, H, L
 * and C, then smooths that average through four chains of six EMAs, with periods 3, 5, 8 and 13.
 * It mixes the last four stages of each chain with fixed weights to get the lines T3, T5, T8 and
 * T13. The ranking of these lines gives a score TD from -5 to 5. Long holds when the latest upward
 * cross is newer than the latest downward one and TD is positive; Short is the mirror case, and
 * both are returned with shaded fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Has one parameter, N, and builds every output series again on each call to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PS_CCI_MA_Crossover_w_Tilson : FormulaBase
    {
        /// <summary>
        /// Registered in the constructor under its own name, with default 34 and bounds 3 to 100.
        /// </summary>
        public double N;
        //--
        public HK_PS_CCI_MA_Crossover_w_Tilson()
        {
            AddParam(paramName: nameof(N), defaultValue: "34", minimum: "3", maximum: "100");
            }
        /// <summary>
        /// Builds the whole chain in order: the price average, the EMA chains, the weighted lines,
        /// the ranking score, the CCI crosses and then the signals. Each step reads series made by
        /// the steps before it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores DP on the formula before any series below is computed; FML is also passed DP
            // directly.
            this.DataProvider = DP;
            //-----
            var A1 = (O + H + L + C) / 4; // =[[ (O + H + L + C) / 4]] A1
            A1.Name = "A1";

        // Each chain feeds every EMA the output of the one before it, so e6 has been smoothed six
        // times; only stages three to six are used later.
        var e1 = EMA(A1, 3); // =[[EMA(A1,3)]] e1
            e1.Name = "e1";

        var e2 = EMA(e1, 3);  // =[[EMA(e1,3)]] e2
            e2.Name = "e2";

        var e3 = EMA(e2, 3) ;  // =[[EMA(e2,3)]] e3
            e3.Name = "e3";

        var e4 = EMA(e3, 3);  // =[[EMA(e3,3)]] e4
            e4.Name = "e4";

        var e5 = EMA(e4, 3) ; // =[[EMA(e4,3)]] e5
            e5.Name = "e5";

        var e6 = EMA(e5, 3);  // =[[EMA(e5,3)]] e6
            e6.Name = "e6";

        var e1a = EMA(A1, 5);  // =[[EMA(A1,5)]] e1a
            e1a.Name = "e1a";

        var e2a = EMA(e1a, 5);  // =[[EMA(e1a,5)]] e2a
            e2a.Name = "e2a";

        var e3a = EMA(e2a, 5); // =[[EMA(e2a,5)]] e3a
            e3a.Name = "e3a";

        var e4a = EMA(e3a, 5); // =[[EMA(e3a,5)]] e4a
            e4a.Name = "e4a";

        var e5a = EMA(e4a, 5); // =[[EMA(e4a,5)]] e5a
            e5a.Name = "e5a";

        var e6a = EMA(e5a, 5); // =[[EMA(e5a,5)]] e6a
            e6a.Name = "e6a";

        var e1b = EMA(A1, 8); // =[[EMA(A1,8)]] e1b
            e1b.Name = "e1b";

        var e2b = EMA(e1b, 8); // =[[EMA(e1b,8)]] e2b
            e2b.Name = "e2b";

        var e3b = EMA(e2b, 8); // =[[EMA(e2b,8)]] e3b
            e3b.Name = "e3b";

        var e4b = EMA(e3b, 8); // =[[EMA(e3b,8)]] e4b
            e4b.Name = "e4b";

        var e5b = EMA(e4b, 8);  // =[[EMA(e4b,8)]] e5b
            e5b.Name = "e5b";

        var e6b = EMA(e5b, 8); // =[[EMA(e5b,8)]] e6b
            e6b.Name = "e6b";

        var e1c = EMA(A1, 13); // =[[EMA(A1,13)]] e1c
            e1c.Name = "e1c";

        var e2c = EMA(e1c, 13); // =[[EMA(e1c,13)]] e2c
            e2c.Name = "e2c";

        var e3c = EMA(e2c, 13); // =[[EMA(e2c,13)]] e3c
            e3c.Name = "e3c";

        var e4c = EMA(e3c, 13); // =[[EMA(e3c,13)]] e4c
            e4c.Name = "e4c";

        var e5c = EMA(e4c, 13); // =[[EMA(e4c,13)]] e5c
            e5c.Name = "e5c";

        var e6c = EMA(e5c, 13); // =[[EMA(e5c,13)]] e6c
            e6c.Name = "e6c";

            //--
            FormulaData c1 = -0.236029032; // =[[ -0.236029032]] c1
            // The weights c1 to c4 add up to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032), so a flat price series comes out of each weighted line unchanged.
            c1.Name = "c1";

        FormulaData c2 = 1.853859096; // =[[1.853859096]] c2
            c2.Name = "c2";

        FormulaData c3 = -4.853631096; // =[[-4.853631096]] c3
            c3.Name = "c3";

        FormulaData c4 = 4.235801032 ; // =[[ 4.235801032]] c4
            c4.Name = "c4";

            //--
            var T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; // =[[ c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c]] T13; T13,Width2,ColorBlue
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");

            // Every T line applies the same weights to stages six, five, four and three of its own
            // chain, so T3 reacts fastest and T13 slowest.
            var T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; // =[[ c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b]] T8; T8,Width2,ColorCyan
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");

            var T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; // =[[ c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a]] T5; T5,Width2,ColorRed
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");

            var T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; // =[[ c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3]] T3; T3,Width2,ColorGreen
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // SMA1 to SMA4 are copies of the lines ordered from fastest to slowest; all the
            // ranking tests below compare these copies.
            var SMA1 = T3.Clone();
            SMA1.Name = "SMA1";

            var SMA2 = T5.Clone();
            SMA2.Name = "SMA2";

            var SMA3 = T8.Clone();
            SMA3.Name = "SMA3";

            var SMA4 = T13.Clone();
            SMA4.Name = "SMA4";

            //--
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); //=[[ IF(SMA1 > SMA2 AND SMA2 > SMA3 AND SMA3 > SMA4, 5, 0)]] P5; P5,Width2,PointDot,ColorGreen
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            //PointP4“當(dāng)3MA、5MA和8MA的排列順序快速遷移到13MA時(shí)，產(chǎn)生4點(diǎn)滿倉“
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C; //=[[ P4]]; P4,Width2,PointDot,ColorGreen
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B; 
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Mirror of P5: the fully reversed order, with the slowest line on top, scores -5.
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            //PointM4“當(dāng)3MA、5MA和8MA的排列順序快速遷移到13MA時(shí)，產(chǎn)生-4點(diǎn)滿倉“
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            //=[[ P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1]] TD; TD,ColorBlack
            var TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");

            // From here on, A1 holds the CCI series fetched through FML instead of the price
            // average.
            A1 = FML(DP, "CCI(N)[CCI]");
            A1.Name = "A1";
            // Divides the 13-bar sum of CCI by the 13-bar sum of CCI's 200-bar high-low range.
            // Example: CCI values that sum to 650 over 13 bars, with a range of 400 on each bar
            // (sum 5200), give 0.125.
            var cciRatio = (SUM(A1,13)/SUM((HHV(A1,200)-LLV(A1,200)),13));
            cciRatio.Name = "var1";

            // A marks bars where the ratio crosses above its 9-bar EMA; B marks bars where it
            // crosses below.
            var A = CROSS(cciRatio, EMA(cciRatio, 9)); //=[[A=CROSS(var1,EMA(var1,9))]] A
            A.Name = "A";
            var B = CROSS(EMA(cciRatio, 9), cciRatio); //=[[B=CROSS(EMA(var1,9),var1)]] B
            B.Name = "B";



            //--- 交易策略

            var Long = BARSSINCE(A) < BARSSINCE(B) & TD > 0; // Long; Long,ColorGreen
            // Long needs the latest upward cross to be more recent than the latest downward cross,
            // and TD to be above 0. If TD is 0, neither Long nor Short holds.
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            // Short is the mirror of Long: the downward cross must be the more recent one, and TD
            // must be below 0.
            var Short = BARSSINCE(A) > BARSSINCE(B) & TD < 0; // Short; Short,ColorRed
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Shades the area between 0 and the Long series on the bars where Long is above 0;
            // hcolorS below does the same for Short.
            var hcolorL = FILLRGN(Long > 0, 0, Long); //=[[ FILLRGN( Long > 0,0,Long)]]0,Brush#50008000
            hcolorL.SetAttrs("Brush#50008000");
           
            var hcolorS = FILLRGN(Short > 0, 0, Short); // =[[FILLRGN( Short > 0,0,Short)]]0,Brush#50800000
            hcolorS.SetAttrs("Brush#50800000");

            // The package holds the two signal series followed by their fills, in that order.
            return new FormulaPackage(new FormulaData[] {
                    Long, Short, hcolorL, hcolorS
                }, ""); //只傳回值，不URL


        }

        /// <summary>
        /// Display name reported for this formula.
        /// </summary>
        public override string LongName
        { get { return "System"; } }

        /// <summary>
        /// No description text is provided.
        /// </summary>
        public override string Description
        { get { return ""; } }

    }
}
