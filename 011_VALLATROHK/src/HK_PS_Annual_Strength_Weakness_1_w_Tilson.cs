/*
 * Scores how four smoothed price lines are ranked and lets a yearly return filter decide which
 * scores raise a flag. Each bar's open, high, low and close are averaged and passed through four
 * cascades of six EMAs, with periods 3, 5, 8 and 13. The last four stages of each cascade are
 * blended into one line. The ranking of the four lines, fastest to slowest, maps to a score from
 * -5 to 5. A sum of four 63-bar returns must agree in sign with that score to raise a Long or
 * Short flag, and each flag is drawn as a filled region.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_1_w_Tilson : FormulaBase
    {
        public HK_PS_Annual_Strength_Weakness_1_w_Tilson()
        {
        }
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the provider on the base before any price series below is read.
            DataProvider = DP;


            // Per-bar mean of the four prices, e.g. O=10, H=12, L=9, C=11 gives 42 / 4 = 10.5.
            var A1 = (O + H + L + C) / 4;
            A1.Name = "A1";

            // Each block chains six EMAs of one period, every stage smoothing the one before it;
            // only stages 3 to 6 of each chain feed the blend below.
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
            // 4.235801032 = 1), so a constant input comes out of every blended line as the same
            // constant.
            var c1 = (FormulaData)(-0.236029032);
            c1.Name = "c1";
            var c2 = (FormulaData)1.853859096;
            c2.Name = "c2";
            var c3 = (FormulaData)(-4.853631096);
            c3.Name = "c3";
            var c4 = (FormulaData)4.235801032;
            c4.Name = "c4";

            // The same weights are applied to every cascade, so only the EMA period differs: T3
            // reacts fastest and T13 slowest.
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


            // SMA1 to SMA4 correspond to T3, T5, T8 and T13, so SMA1 > SMA2 > SMA3 > SMA4 means
            // faster lines sit above slower ones.
            var SMA1 = T3.Clone();
            SMA1.Name = "SMA1";
            var SMA2 = T5.Clone();
            SMA2.Name = "SMA2";
            var SMA3 = T8.Clone();
            SMA3.Name = "SMA3";
            var SMA4 = T13.Clone();
            SMA4.Name = "SMA4";

            // Each IF tests one strict ordering of the four lines. Because the orderings are
            // distinct, at most one is true on a bar, so each P and M sum below holds either its
            // score or 0. Equal values fail every strict test.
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

            // Mirrors the positive scores, so the fully reversed stack SMA4 > SMA3 > SMA2 > SMA1
            // gives -5.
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
            // TD holds the single matching score, from -5 to 5. Of the 24 possible orderings, 22
            // are scored. SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2 match no test
            // and give 0, as do ties.
            var TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");
            // Adds four 63-bar RORPCT values over back-to-back windows ending now and 63, 126 and
            // 189 bars ago, which covers 252 bars. The values are added, not compounded, e.g. 5,
            // -2, 3 and 1 give 7.
            var annualRoc = RORPCT(C, 63) + RORPCT(REF(C, 63), 63) + RORPCT(REF(C, 126), 63) + RORPCT(REF(C, 189), 63);
            annualRoc.Name = "var1";
            // A sum of exactly 0 sets neither flag, so the BARSSINCE comparisons below keep the
            // state from the last non-zero bar.
            var rocUp = annualRoc > 0;
            rocUp.Name = "a";
            var rocDown = annualRoc < 0;
            rocDown.Name = "b";

            // True when the return sum was positive more recently than negative and TD is above
            // zero. For example, rocUp 0 bars ago, rocDown 12 bars ago and TD 4 give true.
            var Long = BARSSINCE(rocUp) < BARSSINCE(rocDown) & TD > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            // The mirror of Long: the sum was last negative more recently than positive and TD is
            // below zero.
            var Short = BARSSINCE(rocUp) > BARSSINCE(rocDown) & TD < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            // Shades between zero and the flag on bars where the flag is true.
            var fill1 = FILLRGN(Long > 0, (FormulaData)0, Long);
            fill1.SetAttrs("Brush#50008000");
            var fill2 = FILLRGN(Short > 0, (FormulaData)0, Short);
            fill2.SetAttrs("Brush#50800000");

            // Only the two flags and their fills are output; TD and the blended lines are
            // intermediate series.
            return new FormulaPackage(
            new FormulaData[] {
            Long,Short,fill1,fill2
            }
            , "");
        }
        public override string LongName
        {
            get
            {
                return "System";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }//class

}//ns
