/*
 * Ranks how four moving averages of the bar's mean price are ordered, from +5 to -5, and uses that
 * score in place of a single trend flag. The same six-bar breakout switch as the 105-bar variant
 * is used, with Long when the latest crossing is upward and the score is positive, and Short in
 * the mirror case. The lengths of the four averages come from public fields filled through
 * parameters registered in the constructor. Only the signals and their shaded regions are
 * returned.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_6_Day_Range_Switch_w_4MA_Rank : FormulaBase
	{
		/// <summary>
		/// N1 to N4 are read in Run as the lengths of SMA1 to SMA4. The constructor registers each
		/// one under its own field name.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_PS_6_Day_Range_Switch_w_4MA_Rank():base()
		{
			AddParam("N1", "5", "2", "100", "", FormulaParamType.Normal);
			AddParam("N2", "20", "3", "100", "", FormulaParamType.Normal);
			AddParam("N3", "60", "4", "100", "", FormulaParamType.Normal);
			AddParam("N4", "120", "5", "200", "", FormulaParamType.Normal);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Price is the average of open, high, low and close: O=10, H=12, L=9, C=11 gives 42/4
			// = 10.5.
			var Price = ((O + H + L + C) / 4);
			Price.Name = "Price";
			var SMA1 = MA(Price, N1);
			SMA1.Name = "SMA1";
			var SMA2 = MA(Price, N2);
			SMA2.Name = "SMA2";
			var SMA3 = MA(Price, N3);
			SMA3.Name = "SMA3";
			var SMA4 = MA(Price, N4);
			SMA4.Name = "SMA4";
			// Each Con term tests one strict ordering of the four averages. The digit in the name
			// is the score it adds. P5 is the fully rising stack, shortest over longest, and M5
			// its reverse.
			var P5 = IF((SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4), 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			var Con4A = IF((SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3), 4, 0);
			Con4A.Name = "Con4A";
			var Con4B = IF((SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4), 4, 0);
			Con4B.Name = "Con4B";
			var Con4C = IF((SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4), 4, 0);
			Con4C.Name = "Con4C";
			var P4 = (Con4A + Con4B + Con4C);
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			var P3 = IF((SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3), 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			var Con2A = IF((SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2), 2, 0);
			Con2A.Name = "Con2A";
			var Con2B = IF((SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3), 2, 0);
			Con2B.Name = "Con2B";
			var Con2C = IF((SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4), 2, 0);
			Con2C.Name = "Con2C";
			var Con2D = IF((SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4), 2, 0);
			Con2D.Name = "Con2D";
			var P2 = (Con2A + Con2B + Con2C + Con2D);
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			var Con1A = IF((SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2), 1, 0);
			Con1A.Name = "Con1A";
			var Con1B = IF((SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4), 1, 0);
			Con1B.Name = "Con1B";
			var P1 = (Con1A + Con1B);
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			var M5 = IF((SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1), -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			var ConM4A = IF((SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1), -4, 0);
			ConM4A.Name = "ConM4A";
			var ConM4B = IF((SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1), -4, 0);
			ConM4B.Name = "ConM4B";
			var ConM4C = IF((SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2), -4, 0);
			ConM4C.Name = "ConM4C";
			var M4 = (ConM4A + ConM4B + ConM4C);
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			var M3 = IF((SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2), -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			var ConM2A = IF((SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1), -2, 0);
			ConM2A.Name = "ConM2A";
			var ConM2B = IF((SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1), -2, 0);
			ConM2B.Name = "ConM2B";
			var ConM2C = IF((SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2), -2, 0);
			ConM2C.Name = "ConM2C";
			var ConM2D = IF((SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3), -2, 0);
			ConM2D.Name = "ConM2D";
			var M2 = (ConM2A + ConM2B + ConM2C + ConM2D);
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			var ConM1A = IF((SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1), -1, 0);
			ConM1A.Name = "ConM1A";
			var ConM1B = IF((SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3), -1, 0);
			ConM1B.Name = "ConM1B";
			var M1 = (ConM1A + ConM1B);
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// The tested orderings are strict and pairwise different, so at most one term is
			// nonzero on a bar, and Total stays within -5..5. Ties between averages give 0. So do
			// the orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2, which no term covers.
			var Total = (P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1);
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			// D9 flips to the six-bar low once the close exceeds the previous six-bar high, and
			// otherwise stays at the six-bar high. D10 does the reverse.
			var D9 = IF((C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), 1)), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))));
			D9.Name = "D9";
			var D10 = IF((C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), 1)), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))));
			D10.Name = "D10";
			var A6 = CROSS(C, D9);
			A6.Name = "A6";
			var B6 = CROSS(D10, C);
			B6.Name = "B6";
			// Long needs both the upward cross to be more recent and a positive rank, so a
			// breakout against the averages' ordering stays neutral.
			var Long = (BARSSINCE(A6) < BARSSINCE(B6) & Total > 0);
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			var Short = (BARSSINCE(A6) > BARSSINCE(B6) & Total < 0);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			var ST1 = FILLRGN((Long > 0), 0, Long);
			ST1.SetAttrs("Brush#50008000");
			var ST2 = FILLRGN((Short > 0), 0, Short);
			ST2.SetAttrs("Brush#50800000");
			var ST3 = FILLRGN(((Long == 0) & (Short == 0)), 0, 1);
			ST3.SetAttrs("Brush#501E90FF");
			// Total, the averages and the crossing series are only intermediate inputs. Just the
			// signals and fills are output.
			return new FormulaPackage(new [] { Long, Short, ST1, ST2, ST3 }, "");
		}

		public override string LongName{
			get{return "System";}
		}

		public override string Description{
			get{return "";}
		}
	}
}
