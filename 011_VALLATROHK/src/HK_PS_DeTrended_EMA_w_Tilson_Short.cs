/*
 * Builds a short-side event signal from two independent tests on each bar. Four weighted curves
 * come from the bar's average price through chains of six EMAs of lengths 3, 5, 8 and 13, and the
 * ordering of those four curves is scored into TD, from -5 to 5. Separately, the close is
 * double-smoothed twice over N bars, and the ratio of the two results marks bullish or bearish
 * events. Long and Short pair the most recent event with the sign of TD and are drawn as filled
 * regions. Event marks where Short changes state.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_DeTrended_EMA_w_Tilson_Short : FormulaBase
    {
        /// <summary>
        /// EMA length for the close-based smoothing in Run. No code in this class assigns it, so it
        /// holds whatever the N parameter registered in the constructor supplies.
        /// </summary>
        public double N;

        public HK_PS_DeTrended_EMA_w_Tilson_Short()
        {
            // Registers N as an integer parameter with 55 as its default, inside 2 to 100. Values
            // near 2 make the Var chain respond within a few bars.
            AddParam("N", "55", "2", "100", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            #pragma warning disable 0219

            FormulaData A1;
            FormulaData e1;
            FormulaData e2;
            FormulaData e3;
            FormulaData e4;
            FormulaData e5;
            FormulaData e6;
            FormulaData e1a;
            FormulaData e2a;
            FormulaData e3a;
            FormulaData e4a;
            FormulaData e5a;
            FormulaData e6a;
            FormulaData e1b;
            FormulaData e2b;
            FormulaData e3b;
            FormulaData e4b;
            FormulaData e5b;
            FormulaData e6b;
            FormulaData e1c;
            FormulaData e2c;
            FormulaData e3c;
            FormulaData e4c;
            FormulaData e5c;
            FormulaData e6c;
            FormulaData c1;
            FormulaData c2;
            FormulaData c3;
            FormulaData c4;
            FormulaData T13;
            FormulaData T8;
            FormulaData T5;
            FormulaData T3;
            FormulaData SMA1;
            FormulaData SMA2;
            FormulaData SMA3;
            FormulaData SMA4;
            FormulaData P5;
            FormulaData Con4A;
            FormulaData Con4B;
            FormulaData Con4C;
            FormulaData P4;
            FormulaData P3;
            FormulaData Con2A;
            FormulaData Con2B;
            FormulaData Con2C;
            FormulaData Con2D;
            FormulaData P2;
            FormulaData Con1A;
            FormulaData Con1B;
            FormulaData P1;
            FormulaData M5;
            FormulaData ConM4A;
            FormulaData ConM4B;
            FormulaData ConM4C;
            FormulaData M4;
            FormulaData M3;
            FormulaData ConM2A;
            FormulaData ConM2B;
            FormulaData ConM2C;
            FormulaData ConM2D;
            FormulaData M2;
            FormulaData ConM1A;
            FormulaData ConM1B;
            FormulaData M1;
            FormulaData TD;
            FormulaData Var1;
            FormulaData Var2;
            FormulaData Var3;
            FormulaData Var4;
            FormulaData Var5;
            FormulaData a;
            FormulaData b;
            FormulaData Long;
            FormulaData Short;
            FormulaData Event;

            // A1 averages open, high, low and close per bar, so 10, 12, 9 and 11 give 10.5. Every
            // EMA chain below starts from A1 rather than from the close.
            A1 = (O + H + L + C) / 4;
            A1.Name = "A1";
            // Each chain feeds an EMA into the next EMA of the same length, six levels deep. Only
            // levels 3 to 6 enter the weighted sums, but levels 1 and 2 must still be computed
            // because each level is built from the one before.
            e1 = EMA(A1, 3);
            e1.Name = "e1";
            e2 = EMA(e1, 3);
            e2.Name = "e2";
            e3 = EMA(e2, 3);
            e3.Name = "e3";
            e4 = EMA(e3, 3);
            e4.Name = "e4";
            e5 = EMA(e4, 3);
            e5.Name = "e5";
            e6 = EMA(e5, 3);
            e6.Name = "e6";

            e1a = EMA(A1, 5);
            e1a.Name = "e1a";
            e2a = EMA(e1a, 5);
            e2a.Name = "e2a";
            e3a = EMA(e2a, 5);
            e3a.Name = "e3a";
            e4a = EMA(e3a, 5);
            e4a.Name = "e4a";
            e5a = EMA(e4a, 5);
            e5a.Name = "e5a";
            e6a = EMA(e5a, 5);
            e6a.Name = "e6a";

            e1b = EMA(A1, 8);
            e1b.Name = "e1b";
            e2b = EMA(e1b, 8);
            e2b.Name = "e2b";
            e3b = EMA(e2b, 8);
            e3b.Name = "e3b";
            e4b = EMA(e3b, 8);
            e4b.Name = "e4b";
            e5b = EMA(e4b, 8);
            e5b.Name = "e5b";
            e6b = EMA(e5b, 8);
            e6b.Name = "e6b";

            e1c = EMA(A1, 13);
            e1c.Name = "e1c";
            e2c = EMA(e1c, 13);
            e2c.Name = "e2c";
            e3c = EMA(e2c, 13);
            e3c.Name = "e3c";
            e4c = EMA(e3c, 13);
            e4c.Name = "e4c";
            e5c = EMA(e4c, 13);
            e5c.Name = "e5c";
            e6c = EMA(e5c, 13);
            e6c.Name = "e6c";

            // The four weights add up to exactly 1: -0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1. So a price held flat long enough for the EMAs to settle on it
            // yields a curve at that same price. Changing one weight without rebalancing the
            // others shifts every curve away from price.
            c1 = -0.236029032;
            c1.Name = "c1";
            c2 = 1.8538590959999999;
            c2.Name = "c2";
            c3 = -4.853631096;
            c3.Name = "c3";
            c4 = 4.2358010319999995;
            c4.Name = "c4";
            // T13, T8, T5 and T3 apply the same weights to levels 3 to 6 of the 13, 8, 5 and 3
            // chains. The shorter chains react sooner to price changes.
            T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c;
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b;
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");

            // SMA1 to SMA4 are copies of T3, T5, T8 and T13, ordered from shortest chain to
            // longest. The scoring below reads only these copies.
            SMA1 = T3.Clone();
            SMA1.Name = "SMA1";
            SMA2 = T5.Clone();
            SMA2.Name = "SMA2";
            SMA3 = T8.Clone();
            SMA3.Name = "SMA3";
            SMA4 = T13.Clone();
            SMA4.Name = "SMA4";

            // Each IF tests one complete strict ordering of the four curves, highest first. The
            // full order 1,2,3,4 scores 5, and its reverse 4,3,2,1 scores -5 in M5. Every ordering
            // scored on the P side has its reverse scored with the opposite sign on the M side.
            P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            // The three orderings that differ from the full order by one adjacent swap share the
            // score 4: 1,2,4,3, then 1,3,2,4, then 2,1,3,4.
            Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            // Lower P scores cover orderings further from the full order: four orderings score 2
            // and two score 1.
            Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // The M terms mirror the P terms. For example 3,4,2,1 in ConM4A is the reverse of
            // 1,2,4,3 in Con4A.
            M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // At most one term is non-zero on any bar, because strict orderings exclude each
            // other, so TD is simply the score of the current ordering. Of the 24 possible
            // orderings, 22 are scored. The orderings 2,4,1,3 and 3,1,4,2 match no term and give
            // 0, as does any bar where two curves are equal.
            TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");

            // Var3 is twice EMA(close, N) minus the EMA of that EMA. Var1 and Var2 are then
            // overwritten to apply the same step to Var3, giving Var4. Var3 must be computed
            // before the overwrite because it reads the first-pass values.
            Var1 = EMA(CLOSE, N);
            Var1.Name = "Var1";
            Var2 = EMA(Var1, N);
            Var2.Name = "Var2";
            Var3 = Var1 - Var2 + Var1;
            Var3.Name = "Var3";
            Var1 = EMA(Var3, N);
            Var1.Name = "Var1";
            Var2 = EMA(Var1, N);
            Var2.Name = "Var2";
            Var4 = Var1 - Var2 + Var1;
            Var4.Name = "Var4";
            // Var5 compares the once-processed series with the twice-processed one. With Var3 =
            // 105 and Var4 = 100 it is exactly 1.05, which is not above 1.05, so a stays false
            // until the gap exceeds 5 percent.
            Var5 = Var3 / Var4;
            Var5.Name = "Var5";
            a = Var3 > Var4 & Var5 > 1.05;
            a.Name = "a";
            b = Var3 < Var4 & Var5 < 0.95;
            b.Name = "b";
            // The smaller BARSSINCE count belongs to the more recent event. With a 3 bars ago and
            // b 10 bars ago, 3 < 10 selects the long side, provided TD is positive. Long and Short
            // cannot both hold, since < and > exclude each other.
            Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Each fill is drawn between 0 and the Long or Short value on bars where that state is
            // on.
            FormulaData fillLong = FILLRGN(Long > 0, 0, Long);
            fillLong.SetAttrs("Brush#50008000");
            FormulaData fillShort = FILLRGN(Short > 0, 0, Short);
            fillShort.SetAttrs("Brush#50800000");
            // Short is built from comparisons joined by &, and 0.5 lies between its false and true
            // values, so crossing 0.5 marks a bar where Short changes state. Only the two fills
            // and Event go into the returned package.
            Event = CROSS(Short, 0.5);
            Event.Name = "Event";

            FormulaData[] fd = new FormulaData[]
            {
                fillLong,
                fillShort,
                Event,
            };

            #pragma warning restore 0219

            return new FormulaPackage(fd, "");
        }

        #region Meta-Data
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }

}
