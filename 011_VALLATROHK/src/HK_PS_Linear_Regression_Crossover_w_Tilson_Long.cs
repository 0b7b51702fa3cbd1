/*
 * Builds a long/short chart signal from price data. Four smoothed lines come from the mean of O,
 * H, L and C, each made by six chained EMAs of period 3, 5, 8 or 13 and combined with fixed
 * weights. How these lines are ordered on each bar is scored from -5 to 5. A second test compares
 * LRC and MA of C over N bars and keeps whichever side turned true most recently. Long needs that
 * side to be a and the score to be positive, Short needs b and a negative score; only the shaded
 * regions and the Event crossing of Long are returned.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Linear_Regression_Crossover_w_Tilson_Long : FormulaBase
    {
        /// <summary>
        /// Period handed to LRC and MA in Run.
        /// </summary>
        public double N;
    
        public HK_PS_Linear_Regression_Crossover_w_Tilson_Long()
        {
            // Registers N as a whole-number parameter, with 21 as its default and 2 and 100 as its
            // range.
            AddParam("N", "21", "2", "100", "", FormulaParamType.Whole);
        }
    
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so every series used below draws on this call's provider.
            DataProvider = DP;

            // Equal-weight mean of the four series on each bar; it feeds all four EMA chains.
            var A1 = (O + H + L + C) / 4;
            A1.Name = "A1";
            // Chain of six EMAs, each smoothing the one before with period 3; the a, b and c
            // chains below repeat this with periods 5, 8 and 13.
            var e1 = EMA(A1, 3);
            e1.Name = "e1";
            var e2 = EMA(e1, 3);
            e2.Name = "e2";
            var e3 = EMA(e2, 3);
            e3.Name = "e3";
            var e4 = EMA(e3, 3);
            e4.Name = "e4";
            var e5 = EMA(e4, 3);
            e5.Name = "e5";
            var e6 = EMA(e5, 3);
            e6.Name = "e6";
            var e1a = EMA(A1, 5);
            e1a.Name = "e1a";
            var e2a = EMA(e1a, 5);
            e2a.Name = "e2a";
            var e3a = EMA(e2a, 5);
            e3a.Name = "e3a";
            var e4a = EMA(e3a, 5);
            e4a.Name = "e4a";
            var e5a = EMA(e4a, 5);
            e5a.Name = "e5a";
            var e6a = EMA(e5a, 5);
            e6a.Name = "e6a";
            var e1b = EMA(A1, 8);
            e1b.Name = "e1b";
            var e2b = EMA(e1b, 8);
            e2b.Name = "e2b";
            var e3b = EMA(e2b, 8);
            e3b.Name = "e3b";
            var e4b = EMA(e3b, 8);
            e4b.Name = "e4b";
            var e5b = EMA(e4b, 8);
            e5b.Name = "e5b";
            var e6b = EMA(e5b, 8);
            e6b.Name = "e6b";
            var e1c = EMA(A1, 13);
            e1c.Name = "e1c";
            var e2c = EMA(e1c, 13);
            e2c.Name = "e2c";
            var e3c = EMA(e2c, 13);
            e3c.Name = "e3c";
            var e4c = EMA(e3c, 13);
            e4c.Name = "e4c";
            var e5c = EMA(e4c, 13);
            e5c.Name = "e5c";
            var e6c = EMA(e5c, 13);
            e6c.Name = "e6c";
            var c1 = (FormulaData)(-0.236029032);
            c1.Name = "c1";
            var c2 = (FormulaData)1.853859096;
            c2.Name = "c2";
            var c3 = (FormulaData)(-4.853631096);
            c3.Name = "c3";
            var c4 = (FormulaData)4.2358010319999995;
            c4.Name = "c4";
            // Each T line applies the same weights to its own chain, so T3, T5, T8 and T13 differ
            // only in EMA period.
            var T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            var T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            var T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            var T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");
            // SMA1 to SMA4 are the T lines from shortest to longest period, so each comparison
            // below reads as faster versus slower.
            var SMA1 = T3.Clone();
            SMA1.Name = "SMA1";
            var SMA2 = T5.Clone();
            SMA2.Name = "SMA2";
            var SMA3 = T8.Clone();
            SMA3.Name = "SMA3";
            var SMA4 = T13.Clone();
            SMA4.Name = "SMA4";
            // Each IF tests one strict ordering of all four lines, so at most one can hold on a
            // bar. P5 scores the full fast-over-slow order: 104 > 103 > 102 > 101 gives 5. M5 is
            // its exact reverse and gives -5.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // Sums of exclusive conditions, so P4 is 4 or 0, and P2 and P1 work the same way.
            var P4 = Con4A + Con4B + Con4C;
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
            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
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
            // The P and M groups list 22 distinct orderings, so TD is one score from -5 to 5. The
            // orderings SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2 score 0, and so
            // does any tie, because every comparison is strict.
            var TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");
            // a and b are the two strict sides of the LRC versus MA comparison over N bars; on a
            // bar where the two are equal, neither is set.
            var a = LRC(C, N) > MA(C, N);
            a.Name = "a";
            var b = LRC(C, N) < MA(C, N);
            b.Name = "b";
            // Long needs a to have held more recently than b, meaning fewer bars since a, and TD
            // above zero. Short mirrors this. When both counts are equal, neither is set.
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            // Shades from 0 up to Long on bars where Long holds; R2 does the same for Short.
            var R1 = FILLRGN(Long > 0, 0, Long);
            R1.SetAttrs("Brush#50008000");
            var R2 = FILLRGN(Short > 0, 0, Short);
            R2.SetAttrs("Brush#50800000");
            // Fires when Long rises through 0.5, which marks the first bar of each Long run.
            var Event = CROSS(Long, 0.5);
            Event.Name = "Event";
            // Only these three series are output; the named and styled lines above serve as
            // intermediate steps.
            return new FormulaPackage(new FormulaData[]{R1, R2, Event}, "");
        }
    
        /// <summary>
        /// Matches the name given to the Event series that Run returns.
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
