/*
 * Three chart formulas build the same bullish and bearish bar patterns and combine them with a
 * trend filter. In each Run, whichever pattern fired more recently sets the direction, and the
 * trend measure must agree in sign. The first two classes take their trend from five closes
 * against a 105-bar average. They return shaded backgrounds plus an Event series. The third class
 * scores the order of four averages of each bar's mean price and returns Long, Short and the
 * backgrounds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{		    
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_2_w_105CC_Long : FormulaBase
	{ 
		public HK_PS_Pattern_Trading_System_2_w_105CC_Long(): base()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// The provider is stored before any series is built, because every expression below
			// depends on this run's bar data.
			DataProvider = DP;
			// SUM counts how many of the last 5 bars meet the condition, so > 4 means all five:
			// five closes below the 105-bar average give -1, five above give 1, and any mix gives
			// 0.
			FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");
			// A bullish bar has a higher low, a close above the prior high, an open above the
			// prior close, and an up close in the upper half of its own range.
			FormulaData a = (L > REF(L, 1) & C > REF(H, 1) & O > REF(C, 1) & C > (H + L) / 2 & C > O);
			a.Name = "a";
			// This mirrors a: a lower high, a close below the prior low, an open below the prior
			// close, and a down close in the lower half of the range.
			FormulaData b = (H < REF(H, 1) & C < REF(L, 1) & O < REF(C, 1) & C < (H + L) / 2 & C < O);
			b.Name = "b";
			// A smaller BARSSINCE means more recent. For example, a 2 bars ago, b 6 bars ago and
			// TD = 1 give Long = 1; the same bars with TD = 0 give 0.
			FormulaData Long = (BARSSINCE(a) < BARSSINCE( b)) & TD > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			// Short needs the bearish pattern to be the more recent one and all five closes below
			// the average.
			FormulaData Short = (BARSSINCE(a) > BARSSINCE( b)) & TD < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			// The area between Long and zero is shaded wherever Long is on; Background_Red does
			// the same for Short.
			FormulaData Background_Green = FILLRGN(Long > 0, 0, Long);
			Background_Green.SetAttrs("Brush#50008000");
			FormulaData Background_Red = FILLRGN(Short > 0, 0, Short);
			Background_Red.SetAttrs("Brush#50800000");
			// Event is set on the bar where Long rises through 0.5, that is, switches from 0 to 1,
			// not on every bar where it stays on.
			FormulaData Event = CROSS(Long, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Background_Green, Background_Red, Event}, "");
		}

		public override string LongName
		{
			get{ return "Event";}
		}

		public override string Description
		{
			get{ return "";}
		}
	}
}
namespace VALLATRO.HK
{		    
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_2_w_105CC_Short : FormulaBase
	{ 
		public HK_PS_Pattern_Trading_System_2_w_105CC_Short(): base()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData TD = IF(SUM(C < MA(C, 105), 5) > 4, -1, IF(SUM(C > MA(C, 105), 5) > 4, 1, 0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");
			FormulaData a = (L > REF(L, 1) & C > REF(H, 1) & O > REF(C, 1) & C > (H + L) / 2 & C > O);
			a.Name = "a";
			FormulaData b = (H < REF(H, 1) & C < REF(L, 1) & O < REF(C, 1) & C < (H + L) / 2 & C < O);
			b.Name = "b";
			FormulaData Long = (BARSSINCE(a) < BARSSINCE( b)) & TD > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = (BARSSINCE(a) > BARSSINCE( b)) & TD < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData Background_Green = FILLRGN(Long > 0, 0, Long);
			Background_Green.SetAttrs("Brush#50008000");
			FormulaData Background_Red = FILLRGN(Short > 0, 0, Short);
			Background_Red.SetAttrs("Brush#50800000");
			// Everything matches the Long class except this line, which marks the switch of Short
			// from 0 to 1.
			FormulaData Event = CROSS(Short, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] {Background_Green, Background_Red, Event}, "");
		}

		public override string LongName
		{
			get{ return "Event";}
		}

		public override string Description
		{
			get{ return "";}
		}
	}
}
namespace VALLATRO.HK
{		    
	[UserCategory("HK")]
	public class HK_PS_Pattern_Trading_System_2_w_4MA_Rank : FormulaBase
	{ 
		/// <summary>
		/// These are the moving-average lengths, registered in the constructor under the same
		/// names.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public HK_PS_Pattern_Trading_System_2_w_4MA_Rank(): base()
		{
			AddParam("N1", "5", "2", "200", "");
			AddParam("N2", "20", "4", "250", "");
			AddParam("N3", "60", "8", "300", "");
			AddParam("N4", "120", "16", "350", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// This is the mean of open, high, low and close; all four averages smooth this one
			// series.
			FormulaData Price = (O + H + L + C) / 4;
			Price.Name = "Price";
			FormulaData SMA1 = MA(Price, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA(Price, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA(Price, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA(Price, N4);
			SMA4.Name = "SMA4";
			// Each score tests one strict order of the four averages, and reversing an order
			// negates its score. For example, SMA1 > SMA2 > SMA3 > SMA4 gives 5 and SMA4 > SMA3 >
			// SMA2 > SMA1 gives -5.
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4C.Name = "Con4C";
			// The Con parts test distinct orders, so at most one is nonzero and P4 is 4 or 0; the
			// same holds for P2, P1 and the M sums.
			FormulaData P4 = Con4A + Con4B + Con4C;
			P4.Name = "P4";
			P4.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
			P3.Name = "P3";
			P3.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
			Con2A.Name = "Con2A";
			FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2B.Name = "Con2B";
			FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2C.Name = "Con2C";
			FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
			Con2D.Name = "Con2D";
			FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
			P2.Name = "P2";
			P2.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1A.Name = "Con1A";
			FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1B.Name = "Con1B";
			FormulaData P1 = Con1A + Con1B;
			P1.Name = "P1";
			P1.SetAttrs("Width2,PointDot,ColorGreen");
			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
			ConM4A.Name = "ConM4A";
			FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4B.Name = "ConM4B";
			FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
			ConM4C.Name = "ConM4C";
			FormulaData M4 = ConM4A + ConM4B + ConM4C;
			M4.Name = "M4";
			M4.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
			M3.Name = "M3";
			M3.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
			ConM2A.Name = "ConM2A";
			FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2B.Name = "ConM2B";
			FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2C.Name = "ConM2C";
			FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2D.Name = "ConM2D";
			FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
			M2.Name = "M2";
			M2.SetAttrs("Width2,PointDot,ColorRed");
			FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1A.Name = "ConM1A";
			FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1B.Name = "ConM1B";
			FormulaData M1 = ConM1A + ConM1B;
			M1.Name = "M1";
			M1.SetAttrs("Width2,PointDot,ColorRed");
			// Distinct averages satisfy exactly one order, and 22 of the 24 orders carry a score,
			// so Total lies in -5..5. The orders SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4
			// > SMA2, or any tie between averages, leave Total at 0.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");
			FormulaData a = (L > REF(L, 1) & C > REF(H, 1) & O > REF(C, 1) & C > (H + L) / 2 & C > O);
			a.Name = "a";
			FormulaData b = (H < REF(H, 1) & C < REF(L, 1) & O < REF(C, 1) & C < (H + L) / 2 & C < O);
			b.Name = "b";
			// This is the same recency test as the 105-bar systems, with the sign of Total as the
			// trend filter.
			FormulaData Long = (BARSSINCE(a) < BARSSINCE( b)) & Total > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = (BARSSINCE(a) > BARSSINCE( b)) & Total < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData Background_Green = FILLRGN(Long > 0, 0, Long);
			Background_Green.SetAttrs("Brush#50008000");
			FormulaData Background_Red = FILLRGN(Short > 0, 0, Short);
			Background_Red.SetAttrs("Brush#50800000");
			// Unlike the other two systems, this one returns Long and Short themselves and no
			// crossing event.
			return new FormulaPackage(new FormulaData[] {Long, Short, Background_Green, Background_Red}, "");
		}

		public override string LongName
		{
			get{ return "System";}
		}

		public override string Description
		{
			get{ return "";}
		}
	}
}
