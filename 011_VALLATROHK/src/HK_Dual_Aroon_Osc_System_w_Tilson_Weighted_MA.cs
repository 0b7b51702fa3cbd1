/*
 * Ranks four Tillson-style weighted-MA curves of the bar's OHLC average against each other to
 * score trend alignment from -5 to 5. It then gates that score with a crossover of two smoothed
 * Aroon oscillators to mark long and short regions. Run builds everything as whole-series
 * FormulaData expressions in one pass: the WEIGHTEDMA chains feed the T lines, their ordering
 * tests sum into TD, and TD combines with the Aroon state into LE and SE.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

#region Using directives

using System.Drawing;
using System.Drawing.Drawing2D;

#endregion

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dual_Aroon_Osc_System_w_Tilson_Weighted_MA : FormulaBase
    {
        public HK_Dual_Aroon_Osc_System_w_Tilson_Weighted_MA()
        {
        }

        /// <summary>
        /// Builds the formula package for the given provider. Nothing is kept between calls except
        /// the DataProvider property set at the start.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so every price series and function call below
            // works on this provider.
            DataProvider = DP;

            // Typical price as the mean of open, high, low and close; all four moving-average
            // chains start from this one series.
            FormulaData A1 = (O + H + L + C) / 4;
            A1.Name = "A1";
            // Each chain applies WEIGHTEDMA six times in a row with one length. The T line for
            // that length uses only the third through sixth stages, so e1 and e2 serve only as
            // inputs to deeper stages.
            FormulaData e1   = WEIGHTEDMA(A1, 3);
            e1.Name = "e1";
            FormulaData e2   = WEIGHTEDMA(e1, 3);
            e2.Name = "e2";
            FormulaData e3   = WEIGHTEDMA(e2, 3);
            e3.Name = "e3";
            FormulaData e4   = WEIGHTEDMA(e3, 3);
            e4.Name = "e4";
            FormulaData e5   = WEIGHTEDMA(e4, 3);
            e5.Name = "e5";
            FormulaData e6   = WEIGHTEDMA(e5, 3);
            e6.Name = "e6";

            FormulaData e1a  = WEIGHTEDMA(A1, 5);
            e1a.Name = "e1a";
            FormulaData e2a  = WEIGHTEDMA(e1a, 5);
            e2a.Name = "e2a";
            FormulaData e3a  = WEIGHTEDMA(e2a, 5);
            e3a.Name = "e3a";
            FormulaData e4a  = WEIGHTEDMA(e3a, 5);
            e4a.Name = "e4a";
            FormulaData e5a  = WEIGHTEDMA(e4a, 5);
            e5a.Name = "e5a";
            FormulaData e6a  = WEIGHTEDMA(e5a, 5);
            e6a.Name = "e6a";

            FormulaData e1b  = WEIGHTEDMA(A1, 8);
            e1b.Name = "e1b";
            FormulaData e2b  = WEIGHTEDMA(e1b, 8);
            e2b.Name = "e2b";
            FormulaData e3b  = WEIGHTEDMA(e2b, 8);
            e3b.Name = "e3b";
            FormulaData e4b  = WEIGHTEDMA(e3b, 8);
            e4b.Name = "e4b";
            FormulaData e5b  = WEIGHTEDMA(e4b, 8);
            e5b.Name = "e5b";
            FormulaData e6b  = WEIGHTEDMA(e5b, 8);
            e6b.Name = "e6b";

            FormulaData e1c  = WEIGHTEDMA(A1, 13);
            e1c.Name = "e1c";
            FormulaData e2c  = WEIGHTEDMA(e1c, 13);
            e2c.Name = "e2c";
            FormulaData e3c  = WEIGHTEDMA(e2c, 13);
            e3c.Name = "e3c";
            FormulaData e4c  = WEIGHTEDMA(e3c, 13);
            e4c.Name = "e4c";
            FormulaData e5c  = WEIGHTEDMA(e4c, 13);
            e5c.Name = "e5c";
            FormulaData e6c  = WEIGHTEDMA(e5c, 13);
            e6c.Name = "e6c";

            // The four weights sum to exactly 1, so a flat input passes through unchanged: if
            // every stage equals 100, T is 100 × 1 = 100.
            FormulaData c1   = -0.236029032;
            c1.Name = "c1";
            FormulaData c2   = 1.8538590959999999;
            c2.Name = "c2";
            FormulaData c3   = -4.853631096;
            c3.Name = "c3";
            FormulaData c4   = 4.2358010319999995;
            c4.Name = "c4";

            // Each T line is built from its own chain; T3 uses length 3 and T13 uses length 13, so
            // lag grows from T3 to T13.
            FormulaData T13  = c1 * e6c +     c2 * e5c +      c3 * e4c +       c4 * e3c;
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8   = c1 *  e6b +    c2 *  e5b +     c3 *  e4b +      c4 *  e3b;
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5   = c1 *  e6a +    c2 *  e5a +     c3 *  e4a +      c4 *  e3a;
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            FormulaData T3   = c1 *  e6 +     c2 *  e5 +      c3 *  e4 +       c4 *  e3;
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");
            // The copies give the ordering tests names running fast (SMA1, length 3) to slow
            // (SMA4, length 13).
            FormulaData SMA1 = T3.Clone();
            SMA1.Name = "SMA1";
            FormulaData SMA2 = T5.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = T8.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = T13.Clone();
            SMA4.Name = "SMA4";

            // Each condition is one strict ordering of the four lines from highest to lowest,
            // scored by how bullish it is: fully fast-above-slow (1>2>3>4) gives 5, and the full
            // reverse gives -5 in M5. Because comparisons are strict, any tie makes every
            // condition false.
            FormulaData P5   = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            // Orderings with the same score are separate IF terms added together. Only one
            // ordering can hold on a bar, so the sum is 0 or that single score.
            FormulaData Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3, 4 , 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4, 4 , 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4, 4 , 0);
            Con4C.Name = "Con4C";

            FormulaData P4   = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3   = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2, 2 , 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3, 2 , 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4, 2 , 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4, 2 , 0);
            Con2D.Name = "Con2D";

            FormulaData P2   = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1   = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData M5   = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1, -4 , 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1, -4 , 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -4 , 0);
            ConM4C.Name = "ConM4C";

            FormulaData M4   = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3   = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1, -2 , 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1, -2 , 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -2 , 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -2 , 0);
            ConM2D.Name = "ConM2D";

            FormulaData M2   = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -1, 0);
            ConM1B.Name = "ConM1B";

            FormulaData M1   = ConM1A +  ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // 22 of the 24 possible orderings are covered, so TD runs from -5 to 5. The uncovered
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 leave TD at 0, as do ties.
            FormulaData TD   = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            TD.Name = "TD";
            TD.SetAttrs("ColorBlack");

            // A1 is reused for the 10-period Aroon oscillator smoothed by three 2-bar MAs; from
            // here on it no longer holds the OHLC average. A2 does the same with 20 periods.
            A1   = MA(MA(MA(FML(DP, "AroonOsc(10)[Oscillator]"), 2), 2), 2);
            A1.Name = "A1";
            FormulaData A2   = MA(MA(MA(FML(DP, "AroonOsc(20)[Oscillator]"), 2), 2), 2);
            A2.Name = "A2";
            // Up needs the fast oscillator above both the slow one and zero; Down needs it below
            // both, so a bar can be neither.
            FormulaData Up   = A1>A2 & A1>0;
            Up.Name = "Up";
            FormulaData Down = A1<A2 & A1<0;
            Down.Name = "Down";
            // Long when the last Up bar is more recent than the last Down bar, as counted by
            // BARSSINCE, and the ranking score is positive. SE mirrors this with Down and a
            // negative score, so LE and SE never hold on the same bar.
            FormulaData LE   = BARSSINCE(Up)<BARSSINCE(Down) & TD>0;
            LE.Name = "LE";
            LE.SetAttrs("ColorGreen");
            FormulaData SE   = BARSSINCE(Down)<BARSSINCE(Up) & TD<0;
            SE.Name = "SE";
            SE.SetAttrs("ColorRed");

            // Shades from zero to the LE line only on bars where LE is set; SE_F does the same for
            // SE.
            FormulaData LE_F = FILLRGN(LE>0, 0, LE);
            LE_F.SetAttrs("Brush#50008000");
            FormulaData SE_F = FILLRGN(SE>0, 0, SE);
            SE_F.SetAttrs("Brush#50800000");
            // Fills a band from 0 to 1 on bars that are neither long nor short, which includes
            // every bar where TD is 0.
            FormulaData None = FILLRGN(LE==0 & SE==0, 0, 1);
            None.SetAttrs("Brush#501E90FF");
            // Only these five series are packaged; the T lines, point series and TD carry display
            // attributes but are not returned.
            return new FormulaPackage(new FormulaData[] { LE, SE, LE_F, SE_F, None }, "");
        }

        /// <summary>
        /// Display name for the formula; Description below is empty.
        /// </summary>
        public override string LongName  { get { return "System"; } }
        public override string Description  { get { return ""; } }
    }
}
