/*
 * Builds a long-side chart signal from price bars. It averages each bar's open, high, low and
 * close, then runs that average through four chains of six nested EMAs with periods 3, 5, 8 and
 * 13. The deeper layers of each chain are blended with fixed weights into four smoothed lines, and
 * each bar scores from +5 to −5 by how those lines are ordered. A breakout switch on three-bar
 * highs and lows sets direction, and a bar counts as Long when the latest break was upward and the
 * score is positive. Run returns only the two shaded regions and the Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")] 
	public class HK_PS_3_Day_Range_Switch_w_Tilson_Long : FormulaBase
	{
		public HK_PS_3_Day_Range_Switch_w_Tilson_Long() {}
		
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }

		public override FormulaPackage Run(IDataProvider DP)
		{
			// This must run first, because O, H, L, C and the series functions below read bars
			// from the provider.
			DataProvider=DP;

			var A1 = (O + H + L + C) / 4;
			A1.Name = "A1";
			// Each EMA smooths the one before it, so e6 has been smoothed six times; only layers 3
			// to 6 of each chain feed the blends.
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
			var c4 = (FormulaData)4.235801032;
			c4.Name = "c4";
			// The four weights add up to exactly 1.0, so a flat price of 100 gives a T13 of 100
			// once the chain settles.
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
			// These are copies of the blended T lines, not simple moving averages; every ordering
			// test below compares them.
			var SMA1 = T3.Clone();
			SMA1.Name = "SMA1";
			var SMA2 = T5.Clone();
			SMA2.Name = "SMA2";
			var SMA3 = T8.Clone();
			SMA3.Name = "SMA3";
			var SMA4 = T13.Clone();
			SMA4.Name = "SMA4";
			// Each IF tests one strict ordering of the four lines and returns its score or 0. On
			// any bar at most one test holds, and a tie between two lines makes every test false.
			var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			var Con4a = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4a.Name = "Con4A";
			var Con4b = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4b.Name = "Con4B";
			var Con4c = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4c.Name = "Con4C";
			var P4 = Con4a + Con4b + Con4c;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			var Con2a = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
			Con2a.Name = "Con2A";
			var Con2b = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2b.Name = "Con2B";
			var Con2c = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2c.Name = "Con2C";
			var Con2d = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
			Con2d.Name = "Con2D";
			var P2 = Con2a + Con2b + Con2c + Con2d;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			var Con1a = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1a.Name = "Con1A";
			var Con1b = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1b.Name = "Con1B";
			var P1 = Con1a + Con1b;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			var conM4a = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
			conM4a.Name = "ConM4A";
			var conM4b = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
			conM4b.Name = "ConM4B";
			var conM4c = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
			conM4c.Name = "ConM4C";
			var M4 = conM4a + conM4b + conM4c;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			var conM2a = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
			conM2a.Name = "ConM2A";
			var conM2b = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
			conM2b.Name = "ConM2B";
			var conM2c = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
			conM2c.Name = "ConM2C";
			var conM2d = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
			conM2d.Name = "ConM2D";
			var M2 = conM2a + conM2b + conM2c + conM2d;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			var conM1a = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
			conM1a.Name = "ConM1A";
			var conM1b = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
			conM1b.Name = "ConM1B";
			var M1 = conM1a + conM1b;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// Because the orderings exclude each other, TD is a single score between −5 and 5. For
			// example, T3 > T5 > T8 > T13 gives 5, and the full reverse gives −5.
			var TD = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			TD.Name = "TD";
			TD.SetAttrs("ColorBlack");
			// D1 compares the close with the prior bar's three-bar high. If the close breaks above
			// it, D1 switches to the current three-bar low; otherwise it stays at the three-bar
			// high. D2 mirrors this for the low.
			var D1 = IF(C > REF(MAX(H, MAX(REF(H, 1), REF(H, 2))), 1), MIN(L, MIN(REF(L, 1), REF(L, 2))), MAX(H, MAX(REF(H, 1), REF(H, 2))));
			D1.Name = "D1";
			var D2 = IF(C < REF(MIN(L, MIN(REF(L, 1), REF(L, 2))), 1), MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2))));
			D2.Name = "D2";
			var crossAbove = CROSS(C, D1);
			crossAbove.Name = "a";
			var crossBelow = CROSS(D2, C);
			crossBelow.Name = "b";
			// BARSSINCE is smaller for the more recent cross, so Long needs the last upward break
			// to be newer than the last downward one, together with a positive score.
			var Long = BARSSINCE(crossAbove) < BARSSINCE(crossBelow) & TD > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			var Short = BARSSINCE(crossAbove) > BARSSINCE(crossBelow) & TD < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			// The region is shaded between 0 and Long only where Long is true. The brush strings
			// are semi-transparent ARGB colours.
			var bullCloud = FILLRGN(Long > 0, 0, Long);
			bullCloud.SetAttrs("Brush#50008000");
			var bearCloud = FILLRGN(Short > 0, 0, Short);
			bearCloud.SetAttrs("Brush#50800000");
			// Long is a true/false series, so crossing 0.5 marks bars where it switches from false
			// to true.
			var Event = CROSS(Long, 0.5);
			Event.Name = "Event";
			
			// return all data and signals as 'FormulaPackage'
			FormulaPackage p = new FormulaPackage(new FormulaData[] 
			{ 
				bullCloud, bearCloud, Event 
			}, 
			"" );

			return p;
		}
	}
}
