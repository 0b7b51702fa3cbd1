/*
 * Builds a chart formula that averages each bar's open, high, low and close and smooths it into
 * four weighted six-stage EMA lines of periods 3, 5, 8 and 13. Each bar then gets a score from -5
 * to 5 based on how those four lines are ordered. The sign of the score picks which side of price
 * a volatility band sits on, using the 20-bar average and deviation of the two-bar range. A bar is
 * flagged long or short once price has stayed beyond that band for two bars, and Run returns the
 * flags plus three shaded regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Tilson_4_MA_Rank_w_DevStop_1 : FormulaBase
    {
        public HK_Tilson_4_MA_Rank_w_DevStop_1()
        {
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the formula before any price series is used, so everything below runs
            // against the provider passed to this call.
            DataProvider = DP;
            // Per-bar mean of open, high, low and close; every moving average below starts from
            // this series.
            var A1 = ((O + H + L + C) / 4);
            A1.Name = "A1";
            // Six EMAs of one period are chained, each smoothing the previous, so e3 to e6 are the
            // third to sixth passes; the a, b and c groups repeat this for periods 5, 8 and 13.
            var e1 = EMA(A1 , 3);
            e1.Name = "e1";
            var e2 = EMA(e1 , 3);
            e2.Name = "e2";
            var e3 = EMA(e2 , 3);
            e3.Name = "e3";
            var e4 = EMA(e3 , 3);
            e4.Name = "e4";
            var e5 = EMA(e4 , 3);
            e5.Name = "e5";
            var e6 = EMA(e5 , 3);
            e6.Name = "e6";
            var e1a = EMA(A1 , 5);
            e1a.Name = "e1a";
            var e2a = EMA(e1a , 5);
            e2a.Name = "e2a";
            var e3a = EMA(e2a , 5);
            e3a.Name = "e3a";
            var e4a = EMA(e3a , 5);
            e4a.Name = "e4a";
            var e5a = EMA(e4a , 5);
            e5a.Name = "e5a";
            var e6a = EMA(e5a , 5);
            e6a.Name = "e6a";
            var e1b = EMA(A1 , 8);
            e1b.Name = "e1b";
            var e2b = EMA(e1b , 8);
            e2b.Name = "e2b";
            var e3b = EMA(e2b , 8);
            e3b.Name = "e3b";
            var e4b = EMA(e3b , 8);
            e4b.Name = "e4b";
            var e5b = EMA(e4b , 8);
            e5b.Name = "e5b";
            var e6b = EMA(e5b , 8);
            e6b.Name = "e6b";
            var e1c = EMA(A1 , 13);
            e1c.Name = "e1c";
            var e2c = EMA(e1c , 13);
            e2c.Name = "e2c";
            var e3c = EMA(e2c , 13);
            e3c.Name = "e3c";
            var e4c = EMA(e3c , 13);
            e4c.Name = "e4c";
            var e5c = EMA(e4c , 13);
            e5c.Name = "e5c";
            var e6c = EMA(e5c , 13);
            e6c.Name = "e6c";
            // The four weights add to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
            // 4.235801032 = 1.0), so on a flat input where every EMA equals the price, each T line
            // equals that price too.
            FormulaData c1 = -0.236029032;
            c1.Name = "c1";
            FormulaData c2 = 1.853859096;
            c2.Name = "c2";
            FormulaData c3 = -4.853631096;
            c3.Name = "c3";
            FormulaData c4 = 4.235801032;
            c4.Name = "c4";
            // Each T line blends the third to sixth passes of one period with weights c4 to c1; T3
            // reacts fastest and T13 slowest.
            var T13 = ((c1 * e6c)+(c2 * e5c)+(c3 * e4c)+(c4 * e3c));
            T13.Name = "T13";
            T13.SetAttrs("Width2,ColorBlue");
            var T8 = ((c1 * e6b)+(c2 * e5b)+(c3 * e4b)+(c4 * e3b));
            T8.Name = "T8";
            T8.SetAttrs("Width2,ColorCyan");
            var T5 = ((c1 * e6a)+(c2 * e5a)+(c3 * e4a)+(c4 * e3a));
            T5.Name = "T5";
            T5.SetAttrs("Width2,ColorRed");
            var T3 = ((c1 * e6)+(c2 * e5)+(c3 * e4)+(c4 * e3));
            T3.Name = "T3";
            T3.SetAttrs("Width2,ColorGreen");
            // SMA1 to SMA4 copy T3, T5, T8 and T13 in that order, so SMA1 is the fastest line and
            // SMA4 the slowest.
            var SMA1 = (T3.Clone());
            SMA1.Name = "SMA1";
            var SMA2 = (T5.Clone());
            SMA2.Name = "SMA2";
            var SMA3 = (T8.Clone());
            SMA3.Name = "SMA3";
            var SMA4 = (T13.Clone());
            SMA4.Name = "SMA4";
            // C# binds > tighter than &, so each condition is three chained strict comparisons
            // describing one full ordering of the four lines; fastest over slowest in exact
            // sequence scores 5.
            var P5 = IF((SMA1 > SMA2) & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF((SMA1 > SMA2) & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            var Con4B = IF((SMA1 > SMA3) & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            var Con4C = IF((SMA2 > SMA1) & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // Each Con term tests a different ordering, and orderings exclude each other, so at
            // most one term is nonzero on a bar and these sums just carry that value.
            var P4 = ((Con4A+ Con4B)+ Con4C);
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            var P3 = IF((SMA2 > SMA1) & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            var Con2A = IF((SMA1 > SMA3) & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            var Con2B = IF((SMA1 > SMA4) & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            var Con2C = IF((SMA2 > SMA3) & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            var Con2D = IF((SMA3 > SMA1) & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            var P2 = ((((Con2A+ Con2B)+ Con2C)+ Con2D));
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            var Con1A = IF((SMA1 > SMA4) & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            var Con1B = IF((SMA3 > SMA2) & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            var P1 = (Con1A+ Con1B);
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The M terms mirror the P terms with negative scores; M5 is the exact reverse of P5,
            // slowest on top.
            var M5 = IF((SMA4 > SMA3) & SMA3 > SMA2 & SMA2 > SMA1, (-5), 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF((SMA3 > SMA4) & SMA4 > SMA2 & SMA2 > SMA1, (-4), 0);
            ConM4A.Name = "ConM4A";
            var ConM4B = IF((SMA4 > SMA2) & SMA2 > SMA3 & SMA3 > SMA1, (-4), 0);
            ConM4B.Name = "ConM4B";
            var ConM4C = IF((SMA4 > SMA3) & SMA3 > SMA1 & SMA1 > SMA2, (-4), 0);
            ConM4C.Name = "ConM4C";
            var M4 = ((ConM4A+ ConM4B)+ ConM4C);
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            var M3 = IF((SMA3 > SMA4) & SMA4 > SMA1 & SMA1 > SMA2, (-3), 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            var ConM2A = IF((SMA2 > SMA4) & SMA4 > SMA3 & SMA3 > SMA1, (-2), 0);
            ConM2A.Name = "ConM2A";
            var ConM2B = IF((SMA3 > SMA2) & SMA2 > SMA4 & SMA4 > SMA1, (-2), 0);
            ConM2B.Name = "ConM2B";
            var ConM2C = IF((SMA4 > SMA1) & SMA1 > SMA3 & SMA3 > SMA2, (-2), 0);
            ConM2C.Name = "ConM2C";
            var ConM2D = IF((SMA4 > SMA2) & SMA2 > SMA1 & SMA1 > SMA3, (-2), 0);
            ConM2D.Name = "ConM2D";
            var M2 = ((((ConM2A+ ConM2B)+ ConM2C)+ ConM2D));
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            var ConM1A = IF((SMA2 > SMA3) & SMA3 > SMA4 & SMA4 > SMA1, (-1), 0);
            ConM1A.Name = "ConM1A";
            var ConM1B = IF((SMA4 > SMA1) & SMA1 > SMA2 & SMA2 > SMA3, (-1), 0);
            ConM1B.Name = "ConM1B";
            var M1 = (ConM1A+ ConM1B);
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Total is the score of the single matching ordering, from -5 to 5; the orderings
            // SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, and any bar with two equal lines, match
            // no term and give 0.
            var Total = ((P5+ P4)+ P3+ P2+ P1+ M5+ M4+ M3+ M2+ M1);
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");
            // The two-bar range is the highest high minus the lowest low over this bar and the
            // previous one; AVTR averages it and SD takes its deviation, both over 20 bars.
            var AVTR = MA(HHV(H,2) - LLV(L,2) , 20);
            AVTR.Name = "AVTR";
            var SD = STD(HHV(H,2) - LLV(L,2) , 20);
            SD.Name = "SD";
            // With a positive score the band trails below price as the 20-bar highest of high
            // minus the offset; otherwise, including a score of 0, it sits above price as the
            // 20-bar lowest of low plus the offset. Val6 to Val1 step the SD multiple from 4 down
            // to -1.
            var Val6 = IF(Total > 0, HHV(H - AVTR - 4*SD , 20), LLV(L + AVTR + 4*SD , 20));
            Val6.Name = "Val6";
            Val6.SetAttrs("pointdot");
            var Val5 = IF(Total > 0, HHV(H - AVTR - 3*SD , 20), LLV(L + AVTR + 3*SD , 20));
            Val5.Name = "Val5";
            Val5.SetAttrs("pointdot");
            var Val4 = IF(Total > 0, HHV(H - AVTR - 2*SD , 20), LLV(L + AVTR + 2*SD , 20));
            Val4.Name = "Val4";
            Val4.SetAttrs("pointdot");
            var Val3 = IF(Total > 0, HHV(H - AVTR - SD , 20), LLV(L + AVTR + SD , 20));
            Val3.Name = "Val3";
            Val3.SetAttrs("pointdot");
            var Val2 = IF(Total > 0, HHV(H - AVTR , 20), LLV(L + AVTR , 20));
            Val2.Name = "Val2";
            Val2.SetAttrs("pointdot");
            // Val1 has the smallest offset and is the only band the flags test; with H = 50, AVTR
            // = 3 and SD = 1 on every bar under a positive score, Val1 = 50 - 3 + 1 = 48.
            var Val1 = IF(Total > 0, HHV(H - AVTR + SD , 20), LLV(L + AVTR - SD , 20));
            Val1.Name = "Val1";
            Val1.SetAttrs("pointdot");
            // SUM of the comparison over 2 bars equals 2 only when the low cleared Val1 on both
            // this bar and the previous one, so one bar above the band is not enough.
            var Long = IF(Total > 0 & SUM((L > Val1), 2) == 2, 1, 0);
            Long.Name = "Long";
            // Mirror of Long: a negative score and highs under Val1 on both of the last two bars.
            var Short = IF( Total < 0 & SUM((H < Val1 ),2) == 2, 1, 0);
            Short.Name = "Short";
            // short_ shades the bars where Long is 1, and long_ shades those where Short is 1.
            var short_ = FILLRGN((Long > 0), 0, Long);
            short_.SetAttrs("Brush#50008000");
            var long_ = FILLRGN((Short > 0), 0, Short);
            long_.SetAttrs("Brush#50800000");
            // Shades bars carrying neither flag, which includes every bar scored 0.
            var Between = FILLRGN(Long == 0 & Short == 0, 0, 1);
            Between.SetAttrs("Brush#501E90FF");
            // Only the two flags and three shaded regions go into the returned array; the T lines,
            // score series and bands are left out.
            return new FormulaPackage(new FormulaData[]{Long, Short, short_, long_, Between}, "");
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
