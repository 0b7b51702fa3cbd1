/*
 * Marks each bar as long, short or hold from two things: how four smoothed averages are ranked
 * against each other, and a trailing stop built from recent range statistics. Each bar's OHLC
 * average is smoothed by six chained EMAs, once for each of the periods 3, 5, 8 and 13. Each
 * chain's third to sixth EMAs are blended into one Tillson-style line. The ordering of the four
 * lines gives a score from -5 to +5. The sign of that score decides whether the stop sits below or
 * above price. Run returns the two signal flags and three shaded regions.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Tilson_4_MA_Rank_w_DevStop_6 : FormulaBase 
    {
		public HK_Tilson_4_MA_Rank_w_DevStop_6(){}
        public override FormulaPackage Run(IDataProvider DP)
        {
           // The provider is assigned first so that the O, H, L and C series read below come from
           // the given data.
           DataProvider = DP;
// For example, open 10, high 12, low 9 and close 11 give A1 = 10.5.
FormulaData A1 = (O + H + L + C) / (FormulaData)4; A1.Name = "A1";
// Each EMA here smooths the previous one. The blocks for periods 5, 8 and 13 repeat this chain
// with only the period changed.
FormulaData e1 = EMA(A1, (FormulaData)3); e1.Name = "e1";
FormulaData e2 = EMA(e1, (FormulaData)3); e2.Name = "e2";
FormulaData e3 = EMA(e2, (FormulaData)3); e3.Name = "e3";
FormulaData e4 = EMA(e3, (FormulaData)3); e4.Name = "e4";
FormulaData e5 = EMA(e4, (FormulaData)3); e5.Name = "e5";
FormulaData e6 = EMA(e5, (FormulaData)3); e6.Name = "e6";
FormulaData e1a = EMA(A1, (FormulaData)5); e1a.Name = "e1a";
FormulaData e2a = EMA(e1a, (FormulaData)5); e2a.Name = "e2a";
FormulaData e3a = EMA(e2a, (FormulaData)5); e3a.Name = "e3a";
FormulaData e4a = EMA(e3a, (FormulaData)5); e4a.Name = "e4a";
FormulaData e5a = EMA(e4a, (FormulaData)5); e5a.Name = "e5a";
FormulaData e6a = EMA(e5a, (FormulaData)5); e6a.Name = "e6a";
FormulaData e1b = EMA(A1, (FormulaData)8); e1b.Name = "e1b";
FormulaData e2b = EMA(e1b, (FormulaData)8); e2b.Name = "e2b";
FormulaData e3b = EMA(e2b, (FormulaData)8); e3b.Name = "e3b";
FormulaData e4b = EMA(e3b, (FormulaData)8); e4b.Name = "e4b";
FormulaData e5b = EMA(e4b, (FormulaData)8); e5b.Name = "e5b";
FormulaData e6b = EMA(e5b, (FormulaData)8); e6b.Name = "e6b";
FormulaData e1c = EMA(A1, (FormulaData)13); e1c.Name = "e1c";
FormulaData e2c = EMA(e1c, (FormulaData)13); e2c.Name = "e2c";
FormulaData e3c = EMA(e2c, (FormulaData)13); e3c.Name = "e3c";
FormulaData e4c = EMA(e3c, (FormulaData)13); e4c.Name = "e4c";
FormulaData e5c = EMA(e4c, (FormulaData)13); e5c.Name = "e5c";
FormulaData e6c = EMA(e5c, (FormulaData)13); e6c.Name = "e6c";
// The four weights add up to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032 =
// 1), so a flat input gives the same flat line out of each T series.
FormulaData c1 = (FormulaData)(-0.236029032); c1.Name = "c1";
FormulaData c2 = (FormulaData)(1.853859096); c2.Name = "c2";
FormulaData c3 = (FormulaData)(-4.853631096); c3.Name = "c3";
FormulaData c4 = (FormulaData)(4.235801032); c4.Name = "c4";
// Only the third to sixth EMAs of each chain are used. The first two serve only to feed the chain.
FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; T13.Name = "T13"; T13.SetAttrs(@"Width2,ColorBlue");
FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; T8.Name = "T8"; T8.SetAttrs(@"Width2,ColorCyan");
FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T5.Name = "T5"; T5.SetAttrs(@"Width2,ColorRed");
FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3"; T3.SetAttrs(@"Width2,ColorGreen");
// After these copies, SMA1 is the fastest line (period 3) and SMA4 the slowest (period 13). Every
// ranking test below reads these four copies.
FormulaData SMA1 = T3.Clone(); SMA1.Name = "SMA1";
FormulaData SMA2 = T5.Clone(); SMA2.Name = "SMA2";
FormulaData SMA3 = T8.Clone(); SMA3.Name = "SMA3";
FormulaData SMA4 = T13.Clone(); SMA4.Name = "SMA4";
// Each test demands one complete strict ordering of the four lines, and no two tests name the same
// ordering. So at most one of them is true on a bar, and any tie fails them all. The
// fastest-over-slowest ordering scores +5.
FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, (FormulaData)5, (FormulaData)0); P5.Name = "P5"; P5.SetAttrs(@"Width2,PointDot,ColorGreen");
FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, (FormulaData)4, (FormulaData)0); Con4A.Name = "Con4A";
FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, (FormulaData)4, (FormulaData)0); Con4B.Name = "Con4B";
FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, (FormulaData)4, (FormulaData)0); Con4C.Name = "Con4C";
// Because its three parts never fire together, P4 is always either 4 or 0. P2, P1, M4, M2 and M1
// below work the same way.
FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs(@"Width2,PointDot,ColorGreen");
FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, (FormulaData)3, (FormulaData)0); P3.Name = "P3"; P3.SetAttrs(@"Width2,PointDot,ColorGreen");
FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, (FormulaData)2, (FormulaData)0); Con2A.Name = "Con2A";
FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, (FormulaData)2, (FormulaData)0); Con2B.Name = "Con2B";
FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, (FormulaData)2, (FormulaData)0); Con2C.Name = "Con2C";
FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, (FormulaData)2, (FormulaData)0); Con2D.Name = "Con2D";
FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs(@"Width2,PointDot,ColorGreen");
FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, (FormulaData)1, (FormulaData)0); Con1A.Name = "Con1A";
FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, (FormulaData)1, (FormulaData)0); Con1B.Name = "Con1B";
FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs(@"Width2,PointDot,ColorGreen");
// The negative scores mirror the positive ones. M5 is the fully reversed ordering, with the
// slowest line on top.
FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (FormulaData)(-5), (FormulaData)0); M5.Name = "M5"; M5.SetAttrs(@"Width2,PointDot,ColorRed");
FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (FormulaData)(-4), (FormulaData)0); ConM4A.Name = "ConM4A";
FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (FormulaData)(-4), (FormulaData)0); ConM4B.Name = "ConM4B";
FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (FormulaData)(-4), (FormulaData)0); ConM4C.Name = "ConM4C";
FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs(@"Width2,PointDot,ColorRed");
FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (FormulaData)(-3), (FormulaData)0); M3.Name = "M3"; M3.SetAttrs(@"Width2,PointDot,ColorRed");
FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (FormulaData)(-2), (FormulaData)0); ConM2A.Name = "ConM2A";
FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (FormulaData)(-2), (FormulaData)0); ConM2B.Name = "ConM2B";
FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (FormulaData)(-2), (FormulaData)0); ConM2C.Name = "ConM2C";
FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (FormulaData)(-2), (FormulaData)0); ConM2D.Name = "ConM2D";
FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs(@"Width2,PointDot,ColorRed");
FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (FormulaData)(-1), (FormulaData)0); ConM1A.Name = "ConM1A";
FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (FormulaData)(-1), (FormulaData)0); ConM1B.Name = "ConM1B";
FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs(@"Width2,PointDot,ColorRed");
// Total stays within -5..5. It is 0 when two lines tie, and also for the orderings
// SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, which no test covers.
FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs(@"ColorBlack");
// The range spans two bars. For example, highs 105 and 108 with lows 100 and 103 give 108 - 100 =
// 8. AVTR is the 20-bar mean of this range and SD its 20-bar standard deviation.
FormulaData AVTR = MA(HHV(H, (FormulaData)2) - LLV(L, (FormulaData)2), (FormulaData)20); AVTR.Name = "AVTR";
FormulaData SD = STD(HHV(H, (FormulaData)2) - LLV(L, (FormulaData)2), (FormulaData)20); SD.Name = "SD";
// When Total is positive, the stop is the highest of H - AVTR - 4*SD over 20 bars. For example, H
// = 110, AVTR = 3 and SD = 0.5 give 105 for that bar. When Total is zero or negative, the else
// branch puts the stop above price instead.
FormulaData Val6 = IF(Total > (FormulaData)0, HHV(H - AVTR - (FormulaData)4 * SD, (FormulaData)20), LLV(L + AVTR + (FormulaData)4 * SD, (FormulaData)20)); Val6.Name = "Val6"; Val6.SetAttrs(@"pointdot");
FormulaData Val5 = IF(Total > (FormulaData)0, HHV(H - AVTR - (FormulaData)3 * SD, (FormulaData)20), LLV(L + AVTR + (FormulaData)3 * SD, (FormulaData)20)); Val5.Name = "Val5"; Val5.SetAttrs(@"pointdot");
FormulaData Val4 = IF(Total > (FormulaData)0, HHV(H - AVTR - (FormulaData)2 * SD, (FormulaData)20), LLV(L + AVTR + (FormulaData)2 * SD, (FormulaData)20)); Val4.Name = "Val4"; Val4.SetAttrs(@"pointdot");
FormulaData Val3 = IF(Total > (FormulaData)0, HHV(H - AVTR - SD, (FormulaData)20), LLV(L + AVTR + SD, (FormulaData)20)); Val3.Name = "Val3"; Val3.SetAttrs(@"pointdot");
FormulaData Val2 = IF(Total > (FormulaData)0, HHV(H - AVTR, (FormulaData)20), LLV(L + AVTR, (FormulaData)20)); Val2.Name = "Val2"; Val2.SetAttrs(@"pointdot");
FormulaData Val1 = IF(Total > (FormulaData)0, HHV(H - AVTR + SD, (FormulaData)20), LLV(L + AVTR - SD, (FormulaData)20)); Val1.Name = "Val1"; Val1.SetAttrs(@"pointdot");
// SUM of the comparison over 2 bars equals 2 only when both this bar's low and the previous bar's
// low were above that bar's Val6.
FormulaData Long = IF(Total > (FormulaData)0 & SUM(L > Val6, (FormulaData)2) == (FormulaData)2, (FormulaData)1, (FormulaData)0); Long.Name = "Long";
// Short cannot be 1 on the same bar as Long, because the two need opposite signs of Total.
FormulaData Short = IF(Total < (FormulaData)0 & SUM(H < Val6, (FormulaData)2) == (FormulaData)2, (FormulaData)1, (FormulaData)0); Short.Name = "Short";
// The region is filled from 0 up to Long, which is 1 on signal bars. The brush attribute sets the
// fill colour.
FormulaData LongArea = FILLRGN(Long > (FormulaData)0, (FormulaData)0, Long); LongArea.SetAttrs(@"Brush#50008000");
FormulaData ShortArea = FILLRGN(Short > (FormulaData)0, (FormulaData)0, Short); ShortArea.SetAttrs(@"Brush#50800000");
// Since Long and Short exclude each other, exactly one of the three fill conditions holds on every
// bar.
FormulaData HoldArea = FILLRGN(Long == (FormulaData)0 & Short == (FormulaData)0, (FormulaData)0, (FormulaData)1); HoldArea.SetAttrs(@"Brush#501E90FF");
// Only the flags and the fills are output. The ranking lines and stop levels are computed but
// never returned, and the information string is left empty.
return new FormulaPackage(
                new FormulaData[] {Long,Short,LongArea,ShortArea,HoldArea},
                ""//may be a empty Value,or a String contain infomation about this Formula.
            );
        }
        /// <summary>
        /// The display name is "System" and the description is empty.
        /// </summary>
        public override string LongName { get { return "System"; } }
        public override string Description { get { return ""; } }


    }
}
