/*
 * Builds a long/short signal from the bar price series. It averages open, high, low and close,
 * then smooths that average into four lines with periods 3, 5, 8 and 13, each using six chained
 * EMAs and a weighted sum. The way those four lines are ordered against each other is scored from
 * -5 to +5. That score is combined with whether the linear regression of close last crossed above
 * or below its moving average over N bars. Run returns the Long and Short series and a shaded
 * region for each.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    using FME = FormulaBase;
    
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_Tilson : FormulaBase
    {
 

        /// <summary>
        /// Window length for the LRC and MA calls in Run. Nothing in this class assigns it, so its
        /// value must be set from outside before Run is called.
        /// </summary>
        public double N;


        public HK_PS_Linear_Regression_Crossover_w_Tilson()
        {
            // Registers the user parameter that Run reads back through the field N. It is declared
            // as an integer, with the strings 21, 2 and 100 passed as its value arguments.
            AddParam("N", "21", "2", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {   

            // Stored before any series is built, because everything below starts from the price
            // fields O, H, L and C.
            DataProvider = DP;


            // Bar price average. For example, O=10, H=12, L=9, C=11 gives 42/4 = 10.5.
            FormulaData A1 = (O + H + L + C) / 4;
            A1.Name = "A1";

            // Each period gets six EMAs, each one smoothing the previous. Only levels 3 to 6 of
            // each chain feed the weighted sums below, but levels 1 and 2 are still needed because
            // the later levels are built from them.
            FormulaData e1 = FME.EMA(A1, 3);
            e1.Name = "e1";
            FormulaData e2 = FME.EMA(e1, 3);
            e2.Name = "e2";
            FormulaData e3 = FME.EMA(e2, 3);
            e3.Name = "e3";
            FormulaData e4 = FME.EMA(e3, 3);
            e4.Name = "e4";
            FormulaData e5 = FME.EMA(e4, 3);
            e5.Name = "e5";
            FormulaData e6 = FME.EMA(e5, 3);
            e6.Name = "e6";

            FormulaData e1a = FME.EMA(A1, 5);
            e1a.Name = "e1a";
            FormulaData e2a = FME.EMA(e1a, 5);
            e2a.Name = "e2a";
            FormulaData e3a = FME.EMA(e2a, 5);
            e3a.Name = "e3a";
            FormulaData e4a = FME.EMA(e3a, 5);
            e4a.Name = "e4a";
            FormulaData e5a = FME.EMA(e4a, 5);
            e5a.Name = "e5a";
            FormulaData e6a = FME.EMA(e5a, 5);
            e6a.Name = "e6a";

            FormulaData e1b = FME.EMA(A1, 8);
            e1b.Name = "e1b";
            FormulaData e2b = FME.EMA(e1b, 8);
            e2b.Name = "e2b";
            FormulaData e3b = FME.EMA(e2b, 8);
            e3b.Name = "e3b";
            FormulaData e4b = FME.EMA(e3b, 8);
            e4b.Name = "e4b";
            FormulaData e5b = FME.EMA(e4b, 8);
            e5b.Name = "e5b";
            FormulaData e6b = FME.EMA(e5b, 8);
            e6b.Name = "e6b";

            FormulaData e1c = FME.EMA(A1, 13);
            e1c.Name = "e1c";
            FormulaData e2c = FME.EMA(e1c, 13);
            e2c.Name = "e2c";
            FormulaData e3c = FME.EMA(e2c, 13);
            e3c.Name = "e3c";
            FormulaData e4c = FME.EMA(e3c, 13);
            e4c.Name = "e4c";
            FormulaData e5c = FME.EMA(e4c, 13);
            e5c.Name = "e5c";
            FormulaData e6c = FME.EMA(e5c, 13);
            e6c.Name = "e6c";

            // The four weights add up to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1). A series that stays flat at some value therefore yields that same
            // value.
            FormulaData c1 = (FormulaData)(-0.236029032);
            c1.Name = "c1";
            FormulaData c2 = (FormulaData)1.8538590959999999;
            c2.Name = "c2";
            FormulaData c3 = (FormulaData)(-4.853631096);
            c3.Name = "c3";
            FormulaData c4 = (FormulaData)4.2358010319999995;
            c4.Name = "c4";

            // The same weights apply to levels 6, 5, 4 and 3 of each chain. Keep the pairing the
            // same across all four lines so they stay comparable.
            FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // SMA1 to SMA4 run from the fastest line (T3) to the slowest (T13), and the scoring
            // below compares only these names. Reordering them would flip the meaning of every
            // score.
            FormulaData SMA1 = T3.Clone();
            SMA1.Name = "SMA1";
            FormulaData SMA2 = T5.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = T8.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = T13.Clone();
            SMA4.Name = "SMA4";

            // TD
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";

            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";

            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The negative scores mirror the positive ones. For example, M5 fires when the order
            // is fully reversed, with slowest on top and fastest at the bottom.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";

            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";

            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";

            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // At most one of the ten groups is nonzero on a bar, so TD ranges from -5 to +5. Any
            // bar where two lines are equal fails every strict comparison and scores 0.
            FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs( "ColorBlack");


            // LRSMA
            FormulaData a = FME.LRC(C, N) > FME.MA(C, N);
            a.Name = "a"; 
            FormulaData b = FME.LRC(C, N) < FME.MA(C, N);
            b.Name = "b";


            // Whichever condition held more recently wins. For example, if a was true 2 bars ago
            // and b 7 bars ago, then 2 < 7, so the bar is Long when TD > 0. When both counts are
            // equal, neither Long nor Short is set.
            FormulaData Long = FME.BARSSINCE(a) < FME.BARSSINCE(b) & TD > (FormulaData )0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = FME.BARSSINCE(a) > FME.BARSSINCE(b) & TD < (FormulaData)0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            
            // Shades between zero and the Long series on bars where Long is above zero. SellSignal
            // does the same for Short.
            FormulaData  BuySignal = FILLRGN( Long > (FormulaData)0, (FormulaData)0, Long);
            BuySignal.SetAttrs("Brush#50008000");
            FormulaData  SellSignal = FILLRGN( Short > (FormulaData)0, (FormulaData)0, Short);
            SellSignal.SetAttrs("Brush#50800000");

            // Only these four series are returned, in this order. The TD and T lines are computed
            // along the way but are not part of the output.
            return new FormulaPackage(new FormulaData[] { Long, Short, BuySignal, SellSignal }, "");

        }


        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get
            {
                return @"";
            }
        }

    }


     

}
