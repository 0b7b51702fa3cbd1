/*
 * Builds a trading signal from each bar's average price. It smooths the average through four
 * chains of six EMAs, with periods 3, 5, 8 and 13, and combines the last four stages of each chain
 * into a Tilson-style line. The order of the four lines gives a score from -5 to 5. Turning points
 * in the low and high distance from a 13-bar EMA of the close give swing conditions A and B. Long
 * and Short need both the score's sign and which swing came last. Only those two series and their
 * shaded fills are returned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_4_w_Tilson : FormulaBase
	{

		public double N;

		public HK_PS_Bull_Power_Bear_Power_4_w_Tilson()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The first series built here, e1, is each bar's mean of open, high, low and close.
			// For example, 10, 12, 8 and 11 give 10.25, and that value seeds all four EMA chains.
			DataProvider = DP;

			/// Tilson T3 program

			FormulaData e1 = (O + H + L + C) / (FormulaData)4;
			e1.Name = "A1";
			// The period-3 chain is shifted by one name: e2 is its first EMA and e7 its sixth, so
			// Tilson3 uses e7 through e4, where the other chains use stages 6 through 3.
			FormulaData e2 = EMA(e1, 3);
			e2.Name = "e1";
			FormulaData e3 = EMA(e2, 3);
			e3.Name = "e2";
			FormulaData e4 = EMA(e3, 3);
			e4.Name = "e3";
			FormulaData e5 = EMA(e4, 3);
			e5.Name = "e4";
			FormulaData e6 = EMA(e5, 3);
			e6.Name = "e5";
			FormulaData e7 = EMA(e6, 3);
			e7.Name = "e6";

			FormulaData e1a = EMA(e1, 5);
			e1a.Name = "e1a";
			FormulaData e2a = EMA(e1a, 5);
			e2a.Name = "e2a";
			FormulaData e3a = EMA(e2a, 5);
			e3a.Name = "e3a";
			FormulaData e4a = EMA(e3a, 5);
			e4a.Name = "e4a";
			FormulaData e5a = EMA(e4a, 5);
			e5a.Name = "e5a";
			FormulaData e6a = EMA(e5a, 5);
			e6a.Name = "e6a";

			FormulaData e1b = EMA(e1, 8);
			e1b.Name = "e1b";
			FormulaData e2b = EMA(e1b, 8);
			e2b.Name = "e2b";
			FormulaData e3b = EMA(e2b, 8);
			e3b.Name = "e3b";
			FormulaData e4b = EMA(e3b, 8);
			e4b.Name = "e4b";
			FormulaData e5b = EMA(e4b, 8);
			e5b.Name = "e5b";
			FormulaData e6b = EMA(e5b, 8);
			e6b.Name = "e6b";

			FormulaData e1c = EMA(e1, 13);
			e1c.Name = "e1c";
			FormulaData e2c = EMA(e1c, 13);
			e2c.Name = "e2c";
			FormulaData e3c = EMA(e2c, 13);
			e3c.Name = "e3c";
			FormulaData e4c = EMA(e3c, 13);
			e4c.Name = "e4c";
			FormulaData e5c = EMA(e4c, 13);
			e5c.Name = "e5c";
			FormulaData e6c = EMA(e5c, 13);
			e6c.Name = "e6c";

			// The four weights sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
			// 4.235801032). A flat price therefore yields the same flat Tilson value, whatever the
			// period.
			FormulaData c1 = (FormulaData)(-0.236029032);
			c1.Name = "c1";
			FormulaData c2 = (FormulaData)1.853859096;
			c2.Name = "c2";
			FormulaData c3 = (FormulaData)(-4.853631096);
			c3.Name = "c3";
			FormulaData c4 = (FormulaData)4.235801032;
			c4.Name = "c4";

			// Each Tilson line weights the sixth, fifth, fourth and third EMA of its chain by c1
			// to c4, in that order.
			FormulaData Tilson13 = (c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c);
			Tilson13.Name = "T13";
			Tilson13.SetAttrs("Width2,ColorBlue");

			FormulaData Tilson8 = (c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b);
			Tilson8.Name = "T8";
			Tilson8.SetAttrs("Width2,ColorCyan");

			FormulaData Tilson5 = (c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a);
			Tilson5.Name = "T5";
			Tilson5.SetAttrs("Width2,ColorRed");

			FormulaData Tilson3 = (c1 * e7 + c2 * e6 + c3 * e5 + c4 * e4);
			Tilson3.Name = "T3";
			Tilson3.SetAttrs("Width2,ColorGreen");

			// SMA1 to SMA4 are copies of the 3, 5, 8 and 13 Tilson lines. Every condition below
			// tests one strict ordering of these four. A tie between any two fails every test and
			// scores 0.
			FormulaData SMA1 = Tilson3.Clone();
			SMA1.Name = "SMA1";
			FormulaData SMA2 = Tilson5.Clone();
			SMA2.Name = "SMA2";
			FormulaData SMA3 = Tilson8.Clone();
			SMA3.Name = "SMA3";
			FormulaData SMA4 = Tilson13.Clone();
			SMA4.Name = "SMA4";

			// Condition 5 for input
			FormulaData Con5s = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			// Each ordering matches at most one test, so a bar gets one score. For example, T3 10
			// > T5 9 > T8 8 > T13 7 gives P5 = 5, and T5 > T3 > T8 > T13 gives Con4C = 4.
			Con5s.Name = "P5";
			Con5s.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con4Part1 = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4Part1.Name = "Con4A";
			FormulaData Con4Part2 = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4Part2.Name = "Con4B";
			FormulaData Con4Part3 = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4Part3.Name = "Con4C";
			// Condition 4 for input
			FormulaData Con4s = Con4Part1 + Con4Part2 + Con4Part3;
			Con4s.Name = "P4";
			Con4s.SetAttrs("Width2,PointDot,ColorGreen");

			// Condition 3 for input
			FormulaData Con3s = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
			Con3s.Name = "P3";
			Con3s.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con2Part1 = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
			Con2Part1.Name = "Con2A";

			FormulaData Con2Part2 = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2Part2.Name = "Con2B";

			FormulaData Con2Part3 = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2Part3.Name = "Con2C";

			FormulaData Con2Part4 = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
			Con2Part4.Name = "Con2D";

			// Condition 2 for input
			FormulaData Con2 = Con2Part1 + Con2Part2 + Con2Part3 + Con2Part4;
			Con2.Name = "P2";
			Con2.SetAttrs("Width2,PointDot,ColorGreen");

			FormulaData Con1Part1 = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1Part1.Name = "Con1A";
			FormulaData Con1Part2 = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1Part2.Name = "Con1B";

			// Condition 1 for input
			FormulaData Con1 = Con1Part1 + Con1Part2;
			Con1.Name = "P1";
			Con1.SetAttrs("Width2,PointDot,ColorGreen");

			// The five conditions used by the Negative Stream
			FormulaData Nag5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			Nag5.Name = "M5";
			Nag5.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData NagParta = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
			NagParta.Name = "ConM4A";
			FormulaData NagPartb = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
			NagPartb.Name = "ConM4B";
			FormulaData NagPartc = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
			NagPartc.Name = "ConM4C";

			FormulaData Nag4 = NagParta + NagPartb + NagPartc;
			Nag4.Name = "M4";
			Nag4.SetAttrs("Width2,PointDot,ColorRed");


			FormulaData Nag3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
			Nag3.Name = "M3";
			Nag3.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData NagPart2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
			NagPart2A.Name = "ConM2A";
			FormulaData NagPart2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
			NagPart2B.Name = "ConM2B";
			FormulaData NagPart2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
			NagPart2C.Name = "ConM2C";
			FormulaData NagPart2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
			NagPart2D.Name = "ConM2D";

			FormulaData Nag2 = NagPart2A + NagPart2B + NagPart2C + NagPart2D;
			Nag2.Name = "M2";
			Nag2.SetAttrs("Width2,PointDot,ColorRed");

			FormulaData NagPart1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
			NagPart1A.Name = "ConM1A";

			FormulaData NagPart1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
			NagPart1B.Name = "ConM1B";

			FormulaData Nag1 = NagPart1A + NagPart1B;
			Nag1.Name = "M1";
			Nag1.SetAttrs("Width2,PointDot,ColorRed");

			// The basic PS-Bull Power - PS-Bear Power - Index we will chart to produce the lines 
			FormulaData Line = (Con5s + Con4s + Con3s + Con2 + Con1 + Nag5 + Nag4 + Nag3 + Nag2 + Nag1);
			Line.Name = "TD";
			Line.SetAttrs("ColorBlack");

			// bear1 holds when the low minus the 13-bar EMA of the close rose this bar after
			// falling the bar before, so the previous bar was a local trough. bull1 is the mirror
			// case: a local peak of the high minus that EMA.
			FormulaData bear1 = L - EMA(C, 13) > REF(L - EMA(C, 13), 1) &
													REF(L - EMA(C, 13), 1) < REF(L - EMA(C, 13), 2);
			bear1.Name = "bear1";
			FormulaData bull1 = H - EMA(C, 13) < REF(H - EMA(C, 13), 1) &
													REF(H - EMA(C, 13), 1) > REF(H - EMA(C, 13), 2);
			bull1.Name = "bull1";

			// These are values from one bar back, so they hold the trough or peak value that bear1
			// and bull1 detect.
			FormulaData Val1 = REF(L - EMA(C, 13), 1);
			Val1.Name = "Val1";
			FormulaData Val2 = REF(H - EMA(C, 13), 1);
			Val2.Name = "Val2";

			// A holds when the latest trough is higher than the one before and a trough came more
			// recently than a peak.
			FormulaData A = VALUEWHEN(Val1, bear1, 1) > VALUEWHEN(Val1, bear1, 2) &
												BARSSINCE(bear1) < BARSSINCE(bull1);
			A.Name = "A";

			// B holds when the latest peak is lower than the one before and a peak came more
			// recently than a trough.
			FormulaData B = VALUEWHEN(Val2, bull1, 1) < VALUEWHEN(Val2, bull1, 2) &
											BARSSINCE(bear1) > BARSSINCE(bull1);
			B.Name = "B";
			// Long needs A to be more recent than B and a positive score. Short needs the reverse
			// and a negative score. When A and B occurred equally long ago, neither holds.
			FormulaData Long = BARSSINCE(A) < BARSSINCE(B) & Line > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");

			FormulaData Short = BARSSINCE(A) > BARSSINCE(B) & Line < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");

			// The fills shade the area between zero and Long or Short on bars where that signal is
			// above zero.
			FormulaData DK = FILLRGN(Long > 0, 0, Long);
			DK.SetAttrs("Brush#50008000");
			FormulaData XK = FILLRGN(Short > 0, 0, Short);
			XK.SetAttrs("Brush#50800000");

			// Line and all intermediate series are computed but not returned; only these four
			// series reach the chart.
			return new FormulaPackage(new FormulaData[] { Long, Short, DK, XK }, "");


		}



		public override string LongName { get { return "System"; } }
		public override string Description { get { return ""; } }
	}
}
