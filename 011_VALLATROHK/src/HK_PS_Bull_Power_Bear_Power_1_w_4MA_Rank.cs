/*
 * Scores the ordering of four moving averages of the average bar price from -5 to 5. The sign of
 * that score then gates the same 13-bar EMA a/b comparison used for Long and Short. Each scoring
 * term tests one strict order of SMA1 to SMA4, so at most one term is nonzero per bar and Total
 * equals it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_1_w_4MA_Rank : FormulaBase
	{
		// Inputs
		public double N;
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public override string LongName { get { return "System"; } }
		public override string Description { get { return ""; } }
		public HK_PS_Bull_Power_Bear_Power_1_w_4MA_Rank()
		{
			AddParam("N","14","3","100","",FormulaParamType.Integer);
			AddParam("N1","5","2","200","",FormulaParamType.Integer);
			AddParam("N2","20","4","250","",FormulaParamType.Integer);
			AddParam("N3","60","8","300","",FormulaParamType.Integer);
			AddParam("N4","120","16","350","",FormulaParamType.Integer);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Price is the mean of open, high, low and close: O 10, H 12, L 9 and C 11 give 10.5.
			FormulaData Price = (O + H + L + C)/4;Price.Name="Price";
			FormulaData SMA1 = MA(Price, N1);SMA1.Name="SMA1";
			FormulaData SMA2 = MA(Price, N2);SMA2.Name="SMA2";
			FormulaData SMA3 = MA(Price, N3);SMA3.Name="SMA3";
			FormulaData SMA4 = MA(Price, N4);SMA4.Name="SMA4";
			// The full descending order scores 5. With averages of 12, 11, 10 and 9, P5 is 5 and
			// every other term is 0.
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);P5.Name="P5";P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);Con4A.Name="Con4A";
			FormulaData Con4B = IF(SMA1 >  SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);Con4B.Name="Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);Con4C.Name="Con4C";
			// The Con4 orders exclude each other, so the sum is 4 or 0. P2, P1, M4, M2 and M1 are
			// combined the same way.
			FormulaData P4 = Con4A + Con4B + Con4C;P4.Name="P4";P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);P3.Name="P3";P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF(SMA1 >  SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);Con2A.Name="Con2A";
			FormulaData Con2B = IF(SMA1 >  SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);Con2B.Name="Con2B";
			FormulaData Con2C = IF(SMA2 >  SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);Con2C.Name="Con2C";
			FormulaData Con2D = IF(SMA3 >  SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);Con2D.Name="Con2D";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;P2.Name="P2";P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);Con1A.Name="Con1A";
			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);Con1B.Name="Con1B";
			FormulaData P1 = Con1A + Con1B;P1.Name="P1";P1.SetAttrs("Width2,PointDot,ColorGreen");
			// Each negative term tests the reverse of one positive order, with the opposite sign.
			// For example, M4A is Con4A read backwards.
			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);ConM4A.Name="ConM4A";
			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);ConM4B.Name="ConM4B";
			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);ConM4C.Name="ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C;M4.Name="M4";M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);M3.Name="M3";M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);ConM2A.Name="ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);ConM2B.Name="ConM2B";
			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);ConM2C.Name="ConM2C";
			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);ConM2D.Name="ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;M2.Name="M2";M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);ConM1A.Name="ConM1A";
			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);ConM1B.Name="ConM1B";
			FormulaData M1 = ConM1A + ConM1B;M1.Name="M1";M1.SetAttrs("Width2,PointDot,ColorRed");
			// Total is 0 in two cases: any bar where two averages are equal, and the orders SMA2 >
			// SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2, which no term tests. A Total of 0
			// blocks both Long and Short.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;Total.Name="Total";Total.SetAttrs("ColorBlack");
			// a holds when H + L exceeds 2 × EMA(C,13), and b when it falls below. With an EMA of
			// 50, H 53 and L 49, 102 > 100, so a is true.
			FormulaData a = H - EMA(C, 13) > 0 - (L - EMA(C, 13));a.Name="a";
			FormulaData b = L - EMA(C, 13) < 0 - (H - EMA(C, 13));b.Name="b";
			// Long needs fewer bars since a than since b, plus a positive Total. Short is the
			// reverse on both counts.
			FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & (Total > 0);Long.Name="Long";Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & (Total < 0);Short.Name="Short";Short.SetAttrs("ColorRed");
			FormulaData e = FILLRGN(Long > 0, 0, Long);e.SetAttrs("Brush#50008000");
			FormulaData e1 = FILLRGN(Short > 0, 0, Short);e1.SetAttrs("Brush#50800000");
			
			// No CROSS event is built here. Long and Short are returned directly along with their
			// fills.
			return new FormulaPackage(new FormulaData[] { 
				Long, Short, e, e1 }, @"");
		}
	}
}
