/*
 * Builds a trading signal from four smoothed price lines and a six-bar breakout rule, and returns
 * Long and Short series with chart shading. The bar's average of open, high, low and close is
 * passed through four chains of six EMAs (periods 3, 5, 8 and 13). Each chain is mixed with the
 * same four weights into one line. The order of those four lines on each bar is scored from -5 to
 * +5 into TD. Closes that break the prior six-bar high or low set crossing events; Long holds when
 * the latest upward break is newer than the latest downward one and TD is positive, and Short is
 * the mirror case.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_6_Day_Range_Switch_w_Tilson : FormulaBase
    {
        public HK_PS_6_Day_Range_Switch_w_Tilson()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // A1 averages the bar's four prices, e.g. O 10, H 12, L 9, C 11 gives 42 / 4 = 10.5.
            // Each block below feeds A1 through six EMAs in a row, each smoothing the output of
            // the one before.
            var A1 = (O + H + L + C) / 4;
            A1.Name = "A1";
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


            // The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032). When the price is flat and every EMA equals it, each T line therefore
            // equals that price too.
            var c1 = (FormulaData)(-0.236029032);
            c1.Name = "c1";
            var c2 = (FormulaData)1.8538590959999999;
            c2.Name = "c2";
            var c3 = (FormulaData)(-4.853631096);
            c3.Name = "c3";
            var c4 = (FormulaData)4.2358010319999995;
            c4.Name = "c4";

            // Only the third to sixth EMA of each chain enter the mix; the first two only feed
            // later stages.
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

            // SMA1 to SMA4 run from the fastest line (period 3) to the slowest (period 13), so
            // SMA1 > SMA2 > SMA3 > SMA4 puts short-term smoothing above long-term.
            var SMA1 = T3.Clone();    // Clone so the original data does not get damaged. 
            SMA1.Name = "SMA1";
            var SMA2 = T5.Clone();    // Clone so the original data does not get damaged. 
            SMA2.Name = "SMA2";
            var SMA3 = T8.Clone();    // Clone so the original data does not get damaged. 
            SMA3.Name = "SMA3";
            var SMA4 = T13.Clone();    // Clone so the original data does not get damaged. 
            SMA4.Name = "SMA4";


            // Each IF tests one strict order of the four lines, and a bar can match at most one
            // order, so at most one term in TD is non-zero. Each negative test further down is the
            // exact reverse order of a positive one, with the score negated.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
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


            //The First graph
            var TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            // TD is the single matching score, from -5 to +5. The orders 2>4>1>3 and 3>1>4>2 match
            // no test and give 0, as does any bar where two lines are equal, because every
            // comparison is strict.
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");

            //The second graph (close above 6 day range/statistical resistance)
            var D9 = IF(C > REF(MAX(H, REF(H, 1), REF(H, 2), REF(H, 3), REF(H, 4), REF(H, 5)), 1), MIN(L, REF(L, 1), REF(L, 2), REF(L, 3), REF(L, 4), REF(L, 5)), MAX(H, REF(H, 1), REF(H, 2), REF(H, 3), REF(H, 4), REF(H, 5)));
            // D9 compares the close with the highest high of the six bars ending one bar back. If
            // the close is above it, D9 becomes the lowest low of the last six bars; otherwise it
            // is the six-bar highest high. E.g. prior six-bar high 50 and close 51 give D9 equal
            // to the six-bar low, say 44.
            D9.Name = "D9";
            var D10 = IF(C < REF(MIN(L, REF(L, 1), REF(L, 2), REF(L, 3), REF(L, 4), REF(L, 5)), 1), MAX(H, REF(H, 1), REF(H, 2), REF(H, 3), REF(H, 4), REF(H, 5)), MIN(L, REF(L, 1), REF(L, 2), REF(L, 3), REF(L, 4), REF(L, 5)));
            // D10 mirrors D9: a close below the prior six-bar lowest low makes it the six-bar
            // highest high; otherwise it is the six-bar lowest low.
            D10.Name = "D10";

            // A6 marks bars where the close crosses up through D9. B6 marks bars where D10 crosses
            // up through the close, that is, where the close falls through D10.
            var A6 = JalveVel.Edge.Scripting.FormulaBase.CROSS(C, D9);
            A6.Name = "A6";
            var B6 = JalveVel.Edge.Scripting.FormulaBase.CROSS(D10, C);
            B6.Name = "B6";

            // BARSSINCE counts bars back to the latest event, so the smaller count is the more
            // recent event. Long needs the latest A6 to be newer than the latest B6 and TD above
            // zero. When both counts are equal, neither Long nor Short holds.
            var Long = BARSSINCE(A6) < BARSSINCE(B6) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(A6) > BARSSINCE(B6) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Each FILLRGN shades between 0 and the given value while its condition holds.
            // ClearShade fills from 0 to 1 on bars where neither Long nor Short holds.
            var LongShade = FILLRGN((Long > 0), 0, Long);
            LongShade.SetAttrs("Brush#50008000");
            var ShortShade = FILLRGN((Short > 0), 0, Short);
            ShortShade.SetAttrs("Brush#50800000");
            var ClearShade = FILLRGN(Long == 0 & Short == 0, 0, 1);
            ClearShade.SetAttrs("Brush#501E90FF");


            // Only these five series are returned; TD and the T lines serve as inputs and are not
            // part of the package.
            return new FormulaPackage(new[] { Long, Short, LongShade, ShortShade, ClearShade }, "");
        }

        public override string LongName => "System";

        public override string Description => "";
    }
}
