/*
 * Builds a trend signal for a chart formula from each bar's average price, the open, high, low and
 * close over four. That price runs through four six-stage EMA cascades of periods 3, 5, 8 and 13,
 * each cascade is folded into one line by fixed weights, and the rank order of those four lines is
 * scored from -5 to 5. A separate test compares high and low with a 13-bar EMA of the close, and
 * Long or Short holds when that test and the score's sign agree. Run sets the data provider first
 * because every series reads O, H, L and C through it, and it returns two fill regions and a cross
 * event.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_1_w_Tilson_Long : FormulaBase
	{
		public double N = default(double);
		public HK_PS_Bull_Power_Bear_Power_1_w_Tilson_Long()
		{
			this.AddParam("N", "14", "3", "100", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData A1 = ((O + H + L + C) / (FormulaData)4);
			A1.Name = "A1";
			FormulaData e1 = FormulaBase.EMA(A1, 3);
			e1.Name = "e1";
			FormulaData e2 = FormulaBase.EMA(e1, 3);
			e2.Name = "e2";
			FormulaData e3 = FormulaBase.EMA(e2, 3);
			e3.Name = "e3";
			FormulaData e4 = FormulaBase.EMA(e3, 3);
			e4.Name = "e4";
			FormulaData e5 = FormulaBase.EMA(e4, 3);
			e5.Name = "e5";
			FormulaData e6 = FormulaBase.EMA(e5, 3);
			e6.Name = "e6";
			FormulaData e1a = FormulaBase.EMA(A1, 5);
			e1a.Name = "e1a";
			FormulaData e2a = FormulaBase.EMA(e1a, 5);
			e2a.Name = "e2a";
			FormulaData e3a = FormulaBase.EMA(e2a, 5);
			e3a.Name = "e3a";
			FormulaData e4a = FormulaBase.EMA(e3a, 5);
			e4a.Name = "e4a";
			FormulaData e5a = FormulaBase.EMA(e4a, 5);
			e5a.Name = "e5a";
			FormulaData e6a = FormulaBase.EMA(e5a, 5);
			e6a.Name = "e6a";
			FormulaData e1b = FormulaBase.EMA(A1, 8);
			e1b.Name = "e1b";
			FormulaData e2b = FormulaBase.EMA(e1b, 8);
			e2b.Name = "e2b";
			FormulaData e3b = FormulaBase.EMA(e2b, 8);
			e3b.Name = "e3b";
			FormulaData e4b = FormulaBase.EMA(e3b, 8);
			e4b.Name = "e4b";
			FormulaData e5b = FormulaBase.EMA(e4b, 8);
			e5b.Name = "e5b";
			FormulaData e6b = FormulaBase.EMA(e5b, 8);
			e6b.Name = "e6b";
			FormulaData e1c = FormulaBase.EMA(A1, 13);
			e1c.Name = "e1c";
			FormulaData e2c = FormulaBase.EMA(e1c, 13);
			e2c.Name = "e2c";
			FormulaData e3c = FormulaBase.EMA(e2c, 13);
			e3c.Name = "e3c";
			FormulaData e4c = FormulaBase.EMA(e3c, 13);
			e4c.Name = "e4c";
			FormulaData e5c = FormulaBase.EMA(e4c, 13);
			e5c.Name = "e5c";
			FormulaData e6c = FormulaBase.EMA(e5c, 13);
			e6c.Name = "e6c";
			// The four weights sum to 1 (−0.236029032 + 1.853859096 − 4.853631096 + 4.235801032 =
			// 1), so when price is flat and every EMA stage equals it, each T line equals that
			// price too.
			FormulaData c1 = (FormulaData)(-0.236029032);
			c1.Name = "c1";
			FormulaData c2 = (FormulaData)1.8538590959999999;
			c2.Name = "c2";
			FormulaData c3 = (FormulaData)(-4.853631096);
			c3.Name = "c3";
			FormulaData c4 = (FormulaData)4.2358010319999995;
			c4.Name = "c4";
			// Each T line mixes stages three to six of its own cascade, while stages one and two
			// only feed the later stages; T13 from period 13 reacts slowest and T3 fastest.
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
			// SMA1 to SMA4 stand for T3, T5, T8 and T13 in fast-to-slow order, so every comparison
			// below reads the lines' rank order by speed.
			FormulaData SMA1 = T3.Clone();
			SMA1.Name = "SMA1";
			FormulaData SMA2 = T5.Clone();
			SMA2.Name = "SMA2";
			FormulaData SMA3 = T8.Clone();
			SMA3.Name = "SMA3";
			FormulaData SMA4 = T13.Clone();
			SMA4.Name = "SMA4";
			// Each IF below tests one strict ordering of all four lines, so no two can be nonzero
			// on the same bar. The full fast-over-slow order 1>2>3>4 scores 5, its mirror 4>3>2>1
			// in M5 scores -5, and mixed orders get smaller magnitudes.
			FormulaData P5 = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, (FormulaData)5, (FormulaData)0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, (FormulaData)4, (FormulaData)0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, (FormulaData)4, (FormulaData)0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, (FormulaData)4, (FormulaData)0);
			Con4C.Name = "Con4C";
			FormulaData P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, (FormulaData)3, (FormulaData)0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, (FormulaData)2, (FormulaData)0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, (FormulaData)2, (FormulaData)0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, (FormulaData)2, (FormulaData)0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, (FormulaData)2, (FormulaData)0);
			Con2D.Name = "Con2D";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, (FormulaData)1, (FormulaData)0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, (FormulaData)1, (FormulaData)0);
			Con1B.Name = "Con1B";
			FormulaData P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData M5 = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, (FormulaData)(-5), (FormulaData)0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, (FormulaData)(-4), (FormulaData)0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, (FormulaData)(-4), (FormulaData)0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, (FormulaData)(-4), (FormulaData)0);
			ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, (FormulaData)(-3), (FormulaData)0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, (FormulaData)(-2), (FormulaData)0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, (FormulaData)(-2), (FormulaData)0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, (FormulaData)(-2), (FormulaData)0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, (FormulaData)(-2), (FormulaData)0);
			ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, (FormulaData)(-1), (FormulaData)0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, (FormulaData)(-1), (FormulaData)0);
			ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// Twenty-two of the 24 orderings are scored, eleven of each sign. SMA2>SMA4>SMA1>SMA3
			// and SMA3>SMA1>SMA4>SMA2 are not, and any tie fails every strict test, so TD is 0 in
			// those cases and otherwise lies between -5 and 5.
			FormulaData TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			TD.Name = "TD";
			TD.SetAttrs("ColorBlack");
			// With E the 13-bar EMA of the close, a holds when (H − E) + (L − E) > 0, that is,
			// when the bar's midpoint is above E. Example: H=12, L=9, E=10 gives 2 > 1, so a is
			// true, while b tests −1 < −2 and is false. A midpoint exactly on E makes both false.
			FormulaData a = H - FormulaBase.EMA(C, 13) > (FormulaData)0 - (L - FormulaBase.EMA(C, 13));
			a.Name = "a";
			FormulaData b = L - FormulaBase.EMA(C, 13) < (FormulaData)0 - (H - FormulaBase.EMA(C, 13));
			b.Name = "b";
			// Long needs the latest bar where a held to be more recent than the latest bar where b
			// held, and TD above zero. Short is the mirror case, so equal bar counts or a TD of 0
			// give neither.
			FormulaData Long = FormulaBase.BARSSINCE(a) < FormulaBase.BARSSINCE(b) & TD > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = FormulaBase.BARSSINCE(a) > FormulaBase.BARSSINCE(b) & TD < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			// The first region is filled between zero and Long only where Long is above zero, and
			// the second does the same for Short; the brush strings set how each fill looks.
			FormulaData FILLREG1 = FILLRGN(Long > 0, 0, Long);
			FILLREG1.SetAttrs("Brush#50008000");
			FormulaData FILLREG2 = FILLRGN(Short > 0, 0, Short);
			FILLREG2.SetAttrs("Brush#50800000");
			// Event marks the bar where Long rises through 0.5, the bar where it turns from false
			// to true when comparisons yield 1 and 0.
			FormulaData Event = FormulaBase.CROSS(Long, 0.5);
			Event.Name = "Event";
			// Only these three series reach the chart; the named T lines, the scores and TD serve
			// only to build them.
			return new FormulaPackage(new FormulaData[] { FILLREG1, FILLREG2, Event }, "");
		}

		public override string LongName
		{
			get
			{
				// Returns the same text as the name of the Event series.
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
