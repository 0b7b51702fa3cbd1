/*
 * Builds a long/short trading signal from the bar's average price and returns it as series. Four
 * chains of six repeated Hull moving averages, at periods 5, 8, 13 and 21, are each blended into
 * one smoothed line. The order of those four lines gives a rank score between -5 and +5. The sign
 * of that score chooses between trailing stop levels, which are built from a 20-bar average and
 * standard deviation of the two-bar range. Long or Short fires when price has held beyond the
 * middle stop for two bars, and the package returns both flags plus three shaded regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Tilson_Hull_4_MA_Rank_w_DevStop_3 : FormulaBase
    {
		public HK_Tilson_Hull_4_MA_Rank_w_DevStop_3()
		{
		}
		public override JalveVel.Edge.Scripting.FormulaPackage Run(DataProvider.IDataProvider DP)
		{
			// The provider is stored before any price series below is touched.
			DataProvider = DP;
			// Every smoothing chain starts from this per-bar mean of open, high, low and close.
			var A1 = (O + H + L + C) / 4;
			A1.Name = "A1";
			// Each chain feeds the previous result back into HULLMA, so e6 has been smoothed six
			// times at period 5.
			var e1 = HULLMA(A1, 5);
			e1.Name = "e1";
			var e2 = HULLMA(e1, 5);
			e2.Name = "e2";
			var e3 = HULLMA(e2, 5);
			e3.Name = "e3";
			var e4 = HULLMA(e3, 5);
			e4.Name = "e4";
			var e5 = HULLMA(e4, 5);
			e5.Name = "e5";
			var e6 = HULLMA(e5, 5);
			e6.Name = "e6";
			var e1a = HULLMA(A1, 8);
			e1a.Name = "e1a";
			var e2a = HULLMA(e1a, 8);
			e2a.Name = "e2a";
			var e3a = HULLMA(e2a, 8);
			e3a.Name = "e3a";
			var e4a = HULLMA(e3a, 8);
			e4a.Name = "e4a";
			var e5a = HULLMA(e4a, 8);
			e5a.Name = "e5a";
			var e6a = HULLMA(e5a, 8);
			e6a.Name = "e6a";
			var e1b = HULLMA(A1, 13);
			e1b.Name = "e1b";
			var e2b = HULLMA(e1b, 13);
			e2b.Name = "e2b";
			var e3b = HULLMA(e2b, 13);
			e3b.Name = "e3b";
			var e4b = HULLMA(e3b, 13);
			e4b.Name = "e4b";
			var e5b = HULLMA(e4b, 13);
			e5b.Name = "e5b";
			var e6b = HULLMA(e5b, 13);
			e6b.Name = "e6b";
			var e1c = HULLMA(A1, 21);
			e1c.Name = "e1c";
			var e2c = HULLMA(e1c, 21);
			e2c.Name = "e2c";
			var e3c = HULLMA(e2c, 21);
			e3c.Name = "e3c";
			var e4c = HULLMA(e3c, 21);
			e4c.Name = "e4c";
			var e5c = HULLMA(e4c, 21);
			e5c.Name = "e5c";
			var e6c = HULLMA(e5c, 21);
			e6c.Name = "e6c";
			// These four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
			// 4.235801032 = 1.0), so a constant input gives the same constant after blending.
			var c1 = (FormulaData)(-0.236029032); c1.Name = "c1";
			var c2 = (FormulaData)(1.8538590959999999); c2.Name = "c2";
			var c3 = (FormulaData)(-4.853631096); c3.Name = "c3";
			var c4 = (FormulaData)(4.2358010319999995); c4.Name = "c4";
			// Each line blends stages three to six of one chain with the same weights.
			var T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; T13.Name = "T13"; T13.SetAttrs("Width2,ColorBlue");
			var T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; T8.Name = "T8"; T8.SetAttrs("Width2,ColorCyan");
			var T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T5.Name = "T5"; T5.SetAttrs("Width2,ColorRed");
			var T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3"; T3.SetAttrs("Width2,ColorGreen");
			var SMA1 = T3.Clone(); SMA1.Name = "SMA1";
			var SMA2 = T5.Clone(); SMA2.Name = "SMA2";
			var SMA3 = T8.Clone(); SMA3.Name = "SMA3";
			var SMA4 = T13.Clone(); SMA4.Name = "SMA4";
			// Each condition is a strict total order of the four lines, so at most one term in the
			// whole scoring block is nonzero on a bar. Any tie, or an order that is not listed,
			// scores 0. The fully stacked order 1 > 2 > 3 > 4 scores +5.
			var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, +5, 0);
			P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
			var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, +4, 0);
			Con4A.Name = "Con4A";
			var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, +4, 0);
			Con4B.Name = "Con4B";
			var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, +4, 0);
			Con4C.Name = "Con4C";
			// Con4A, Con4B and Con4C exclude each other, so P4 is either 4 or 0.
			var P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
			var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, +3, 0);
			P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
			var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, +2, 0);
			Con2A.Name = "Con2A";
			var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, +2, 0);
			Con2B.Name = "Con2B";
			var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, +2, 0);
			Con2C.Name = "Con2C";
			var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, +2, 0);
			Con2D.Name = "Con2D";
			var P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
			var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, +1, 0);
			Con1A.Name = "Con1A";
			var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, +1, 0);
			Con1B.Name = "Con1B";
			var P1 = Con1A + Con1B;
			P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
			// These mirror the positive scores: the fully reversed order 4 > 3 > 2 > 1 scores -5.
			var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
			var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
			ConM4A.Name = "ConM4A";
			var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4B.Name = "ConM4B";
			var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
			ConM4C.Name = "ConM4C";
			var M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
			var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
			M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
			var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
			ConM2A.Name = "ConM2A";
			var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2B.Name = "ConM2B";
			var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2C.Name = "ConM2C";
			var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name = "ConM2D";
			var M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
			var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1A.Name = "ConM1A";
			var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1B.Name = "ConM1B";
			var M1 = ConM1A + ConM1B;
			M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
			// Only one term can be nonzero, so Total is the single matched score in the range -5
			// to +5.
			var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total"; Total.SetAttrs("ColorBlack");
			// HHV(H,2) - LLV(L,2) is the range across the current and previous bar, averaged over
			// 20 bars here.
			var AVTR = MA(HHV(H,2) - LLV(L,2), 20); AVTR.Name = "AVTR";
			var SD = STD(HHV(H,2) - LLV(L,2), 20); SD.Name = "SD";
			// With a positive Total the stop sits below price and is ratcheted by the 20-bar
			// highest value. Otherwise it sits above price and uses the 20-bar lowest value. For
			// example, H = 100, AVTR = 2 and SD = 0.5 give 100 - 2 - 4*0.5 = 96 for one bar. A
			// Total of 0 takes the upper branch.
			var Val6 = IF(Total > 0, HHV(H - AVTR - (4 * SD), 20), LLV(L + AVTR + (4 * SD), 20)); Val6.Name = "Val6"; Val6.SetAttrs("pointdot");
			var Val5 = IF(Total > 0, HHV(H - AVTR - (3 * SD), 20), LLV(L + AVTR + (3 * SD), 20)); Val5.Name = "Val5"; Val5.SetAttrs("pointdot");
			var Val4 = IF(Total > 0, HHV(H - AVTR - (2 * SD), 20), LLV(L + AVTR + (2 * SD), 20)); Val4.Name = "Val4"; Val4.SetAttrs("pointdot");
			var Val3 = IF(Total > 0, HHV(H - AVTR - (1 * SD), 20), LLV(L + AVTR + (1 * SD), 20)); Val3.Name = "Val3"; Val3.SetAttrs("pointdot");
			var Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("pointdot");
			// Val1 adds SD back instead of subtracting it, so it sits closer to price than Val2.
			var Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("pointdot");
			// SUM of the boolean over two bars equals 2 only when both this bar's low and the
			// previous bar's low are above Val3.
			var Long = IF(Total > 0 & SUM(L > Val3, 2) == 2, 1, 0); Long.Name = "Long";
			// Total must be strictly negative, so a zero score never produces a short.
			var Short = IF(Total < 0 & SUM(H < Val3, 2) == 2, 1, 0); Short.Name = "Short";
			var LongRgn = FILLRGN(Long > 0, 0, Long); LongRgn.SetAttrs("Brush#50008000");
			var ShortRgn = FILLRGN(Short > 0, 0, Short); ShortRgn.SetAttrs("Brush#50800000");
			// This region fills the bars where neither flag is set.
			var CloseRgn = FILLRGN(Long == 0 & Short == 0, 0, 1); CloseRgn.SetAttrs("Brush#501E90FF");
			return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] { Long, Short, LongRgn, ShortRgn, CloseRgn }, "");
		}


		/// <summary>
		/// Reports the fixed long name string.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "System";
			}
		}

		/// <summary>
		/// Reports an empty description.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
    }
}
