/*
 * Builds a long/short trend system for price bars. Four smoothed lines are built from the bar's
 * average price, each from a chain of six EMAs with periods 3, 5, 8 and 13. The ranking of those
 * four lines gives a score from -5 to 5. The same four-bar range breakout as the moving-average
 * variant picks a side, and Long or Short holds only when the score's sign agrees with that side.
 * Shaded regions mark long, short and neither, and they are returned together with the Long and
 * Short series.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_4_Day_Range_Switch_w_Tilson : FormulaBase
    {
        public HK_PS_4_Day_Range_Switch_w_Tilson() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;



            var A1 = (O + H + L + C) / 4d; A1.Name = "A1";

            // Each stage smooths the one before it. The three blocks that follow repeat this chain
            // with periods 5, 8 and 13.
            var e1 = EMA(A1, 3d); e1.Name = "e1";
            var e2 = EMA(e1, 3d); e2.Name = "e2";
            var e3 = EMA(e2, 3d); e3.Name = "e3";
            var e4 = EMA(e3, 3d); e4.Name = "e4";
            var e5 = EMA(e4, 3d); e5.Name = "e5";
            var e6 = EMA(e5, 3d); e6.Name = "e6";

            var e1a = EMA(A1, 5d); e1a.Name = "e1a";
            var e2a = EMA(e1a, 5d); e2a.Name = "e2a";
            var e3a = EMA(e2a, 5d); e3a.Name = "e3a";
            var e4a = EMA(e3a, 5d); e4a.Name = "e4a";
            var e5a = EMA(e4a, 5d); e5a.Name = "e5a";
            var e6a = EMA(e5a, 5d); e6a.Name = "e6a";

            var e1b = EMA(A1, 8d); e1b.Name = "e1b";
            var e2b = EMA(e1b, 8d); e2b.Name = "e2b";
            var e3b = EMA(e2b, 8d); e3b.Name = "e3b";
            var e4b = EMA(e3b, 8d); e4b.Name = "e4b";
            var e5b = EMA(e4b, 8d); e5b.Name = "e5b";
            var e6b = EMA(e5b, 8d); e6b.Name = "e6b";

            var e1c = EMA(A1, 13d); e1c.Name = "e1c";
            var e2c = EMA(e1c, 13d); e2c.Name = "e2c";
            var e3c = EMA(e2c, 13d); e3c.Name = "e3c";
            var e4c = EMA(e3c, 13d); e4c.Name = "e4c";
            var e5c = EMA(e4c, 13d); e5c.Name = "e5c";
            var e6c = EMA(e5c, 13d); e6c.Name = "e6c";

            // These coefficients sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032). As a result, a flat A1 comes out as the same flat value in every T
            // line.
            var c1 = (FormulaData)(-0.236029032d); c1.Name = "c1";
            var c2 = (FormulaData)1.853859096d; c2.Name = "c2";
            var c3 = (FormulaData)(-4.853631096d); c3.Name = "c3";
            var c4 = (FormulaData)4.235801032d; c4.Name = "c4";


            // Each line weights the third to sixth stage of its chain. T3 comes from the 3-bar
            // chain and is the fastest, and T13 is the slowest.
            var T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; T13.Name = "T13"; T13.SetAttrs("Width2,ColorBlue");
            var T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; T8.Name = "T8"; T8.SetAttrs("Width2,ColorCyan");
            var T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T5.Name = "T5"; T5.SetAttrs("Width2,ColorRed");
            var T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3"; T3.SetAttrs("Width2,ColorGreen");



            // SMA1 to SMA4 stand for T3, T5, T8 and T13 in that order, so SMA1 > SMA2 > SMA3 >
            // SMA4 means fastest above slowest.
            var SMA1 = T3.Clone(); SMA1.Name = "SMA1";
            var SMA2 = T5.Clone(); SMA2.Name = "SMA2";
            var SMA3 = T8.Clone(); SMA3.Name = "SMA3";
            var SMA4 = T13.Clone(); SMA4.Name = "SMA4";

            // Each IF tests one strict descending order of the four lines. Fast-over-slow order
            // scores 5, and the fully reversed order scores -5. Every scored order's reverse gets
            // the negated score; for example, SMA1 > SMA2 > SMA4 > SMA3 gives 4, and SMA3 > SMA4 >
            // SMA2 > SMA1 gives -4.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5d, 0d); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4d, 0d); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4d, 0d); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4d, 0d); Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3d, 0d); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2d, 0d); Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2d, 0d); Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2d, 0d); Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2d, 0d); Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1d, 0d); Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1d, 0d); Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5d, 0d); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");

            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4d, 0d); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4d, 0d); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4d, 0d); ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3d, 0d); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2d, 0d); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2d, 0d); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2d, 0d); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2d, 0d); ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1d, 0d); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1d, 0d); ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // The 22 tested orders are all distinct, so at most one term is nonzero. Two orders
            // are untested: SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2. These orders,
            // and any tie between lines, give TD 0.
            var TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; TD.Name = "TD"; TD.SetAttrs("ColorBlack");

            // Suppose the highs on the four bars before this one are 10, 11, 12 and 13. The test
            // level is then 13, so a close of 14 switches D1 to the lowest low of this bar and the
            // three before it. A close at or below 13 leaves D1 at the high from two bars back.
            var D1 = IF(C > REF(MAX(MAX(H, REF(H, 3d)), MAX(REF(H, 1d), REF(H, 2d))), 1d), MIN(MIN(L, REF(L, 3d)), MIN(REF(L, 1d), REF(L, 2d))), REF(H, 2d)); D1.Name = "D1";
            var D2 = IF(C < REF(MIN(MIN(L, REF(L, 3d)), MIN(REF(L, 1d), REF(L, 2d))), 1d), MAX(MAX(H, REF(H, 3d)), MAX(REF(H, 1d), REF(H, 2d))), REF(L, 2d)); D2.Name = "D2";

            // a marks the close crossing above D1, and b marks D2 crossing above the close, that
            // is, the close dropping through D2.
            var a = CROSS(C, D1); a.Name = "a";
            var b = CROSS(D2, C); b.Name = "b";


            // Each state needs both the more recent breakout side and a matching TD sign. When the
            // two disagree, both Long and Short are 0.
            var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0d; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0d; Short.Name = "Short"; Short.SetAttrs("ColorRed");

            var Longrgn = FILLRGN(Long > 0d, 0d, Long); Longrgn.SetAttrs("Brush#50008000");;
            var Shortrgn = FILLRGN(Short > 0d, 0d, Short); Shortrgn.SetAttrs("Brush#50800000");
            // Linetrgn shades at height 1 the bars where neither Long nor Short holds, filling the
            // gaps the other two regions leave.
            var Linetrgn = FILLRGN(Long == 0d & Short == 0d, 0d, 1d); Linetrgn.SetAttrs("Brush#501E90FF");




            return new FormulaPackage(new FormulaData[] { Long, Short, Longrgn, Shortrgn, Linetrgn }, "");
        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }


}
