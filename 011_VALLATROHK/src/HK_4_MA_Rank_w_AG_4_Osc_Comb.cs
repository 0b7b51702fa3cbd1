/*
 * Ranks the ordering of four simple moving averages of the bar's average price on a −5 to +5
 * scale. It then confirms that rank with the slope of an oscillator built from four weighted
 * midpoint spreads and smoothed three times. Run sets the data provider, builds every series in a
 * single pass, and returns Long and Short markers plus the two fill regions driven by them. The
 * constructor registers the four periods that Run reads from the matching fields.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{ 
    [UserCategory("HK")]
	public class HK_4_MA_Rank_w_AG_4_Osc_Comb : FormulaBase
	{
		/// <summary>
		/// Periods for SMA1 to SMA4, consumed in Run under the names registered by AddParam below.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;

		public HK_4_MA_Rank_w_AG_4_Osc_Comb() : base()
		{
			AddParam("N1", "5", "2", "200", "", FormulaParamType.Period);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.Period);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.Period);
			AddParam("N4", "120", "10", "350", "", FormulaParamType.Period);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{

			// Set before O, H, L, C, HIGH and LOW are used, since those series come through the
			// base class.
			DataProvider = DP;

			// Mean of open, high, low and close; all four ranked averages are taken of this
			// series.
			var data_AVEPRICE = (O+H+L+C)/4;
			data_AVEPRICE.Name = "Price";

			var data_SMA1 = MA(data_AVEPRICE, N1);
			data_SMA1.Name = "SMA1";

			var data_SMA2 = MA(data_AVEPRICE, N2);
			data_SMA2.Name = "SMA2";

			var data_SMA3 = MA(data_AVEPRICE, N3);
			data_SMA3.Name = "SMA3";			

			var data_SMA4 = MA(data_AVEPRICE, N4);
			data_SMA4.Name = "SMA4";		

			// The ladder below covers 22 of the 24 strict orderings, each scored once. Each
			// negative test reverses a positive one, so flipping every average's position flips
			// the sign. Orderings 2,4,1,3 and 3,1,4,2 (SMA index, highest first) and any tie
			// between averages fall through every test and score 0.
			var data_P5 = IF(data_SMA1 > data_SMA2 & data_SMA2 > data_SMA3 &  data_SMA3 > data_SMA4, 5, 0);
			data_P5.Name = "P5";
			data_P5.SetAttrs("Width2,PointDot,ColorGreen");

			var data_Con4A = IF(data_SMA1 > data_SMA2 & data_SMA2 > data_SMA4 &  data_SMA4 > data_SMA3, 4, 0);
			data_Con4A.Name = "Con4A";
			var data_Con4B = IF(data_SMA1 > data_SMA3 & data_SMA3 > data_SMA2 &  data_SMA2 > data_SMA4, 4, 0);
			data_Con4B.Name = "Con4B";
			var data_Con4C = IF(data_SMA2 > data_SMA1 & data_SMA1 > data_SMA3 &  data_SMA3 > data_SMA4, 4, 0);
			data_Con4C.Name = "Con4C";
			var data_P4 = data_Con4A + data_Con4B + data_Con4C;
			data_P4.Name = "P4";
			data_P4.SetAttrs("Width2,PointDot,ColorGreen");

			var data_P3 = IF(data_SMA2 > data_SMA1 & data_SMA1 > data_SMA4 &  data_SMA4 > data_SMA3, 3, 0);
			data_P3.Name = "P3";
			data_P3.SetAttrs("Width2,PointDot,ColorGreen");

			var data_Con2A = IF(data_SMA1 > data_SMA3 & data_SMA3 > data_SMA4 &  data_SMA4 > data_SMA2, 2, 0);
			data_Con2A.Name = "Con2A";
			var data_Con2B = IF(data_SMA1 > data_SMA4 & data_SMA4 > data_SMA2 &  data_SMA2 > data_SMA3, 2, 0);
			data_Con2B.Name = "Con2B";
			var data_Con2C = IF(data_SMA2 > data_SMA3 & data_SMA3 > data_SMA1 &  data_SMA1 > data_SMA4, 2, 0);
			data_Con2C.Name = "Con2C";
			// Example: SMA3=11, SMA1=10, SMA2=9, SMA4=8 passes only this test, giving 2.
			var data_Con2D = IF(data_SMA3 > data_SMA1 & data_SMA1 > data_SMA2 &  data_SMA2 > data_SMA4, 2, 0);
			data_Con2D.Name = "Con2D";
			var data_P2 = data_Con2A + data_Con2B + data_Con2C + data_Con2D;
			data_P2.Name = "P2";
			data_P2.SetAttrs("Width2,PointDot,ColorGreen");

			var data_Con1A = IF(data_SMA1 > data_SMA4 & data_SMA4 > data_SMA3 &  data_SMA3 > data_SMA2, 1, 0);
			data_Con1A.Name = "Con1A";
			var data_Con1B = IF(data_SMA3 > data_SMA2 & data_SMA2 > data_SMA1 &  data_SMA1 > data_SMA4, 1, 0);
			data_Con1B.Name = "Con1B";
			var data_P1 = data_Con1A + data_Con1B;
			data_P1.Name = "P1";
			data_P1.SetAttrs("Width2,PointDot,ColorGreen");

			var data_M5 = IF(data_SMA4 > data_SMA3 & data_SMA3 > data_SMA2 &  data_SMA2 > data_SMA1, -5, 0);
			data_M5.Name = "M5";
			data_M5.SetAttrs("Width2,PointDot,ColorRed");

			var data_ConM4A = IF(data_SMA3 > data_SMA4 & data_SMA4 > data_SMA2 &  data_SMA2 > data_SMA1, -4, 0);
			data_ConM4A.Name = "ConM4A";
			var data_ConM4B = IF(data_SMA4 > data_SMA2 & data_SMA2 > data_SMA3 &  data_SMA3 > data_SMA1, -4, 0);
			data_ConM4B.Name = "ConM4B";
			var data_ConM4C = IF(data_SMA4 > data_SMA3 & data_SMA3 > data_SMA1 &  data_SMA1 > data_SMA2, -4, 0);
			data_ConM4C.Name = "ConM4C";
			var data_M4 = data_ConM4A + data_ConM4B + data_ConM4C;
			data_M4.Name = "M4";
			data_M4.SetAttrs("Width2,PointDot,ColorRed");

			var data_M3 = IF(data_SMA3 > data_SMA4 & data_SMA4 > data_SMA1 &  data_SMA1 > data_SMA2, -3, 0);
			data_M3.Name = "M3";
			data_M3.SetAttrs("Width2,PointDot,ColorRed");

			var data_ConM2A = IF(data_SMA2 > data_SMA4 & data_SMA4 > data_SMA3 &  data_SMA3 > data_SMA1, -2, 0);
			data_ConM2A.Name = "ConM2A";
			var data_ConM2B = IF(data_SMA3 > data_SMA2 & data_SMA2 > data_SMA4 &  data_SMA4 > data_SMA1, -2, 0);
			data_ConM2B.Name = "ConM2B";
			var data_ConM2C = IF(data_SMA4 > data_SMA1 & data_SMA1 > data_SMA3 &  data_SMA3 > data_SMA2, -2, 0);
			data_ConM2C.Name = "ConM2C";
			var data_ConM2D = IF(data_SMA4 > data_SMA2 & data_SMA2 > data_SMA1 &  data_SMA1 > data_SMA3, -2, 0);
			data_ConM2D.Name = "ConM2D";
			var data_M2 = data_ConM2A + data_ConM2B + data_ConM2C + data_ConM2D;
			data_M2.Name = "M2";
			data_M2.SetAttrs("Width2,PointDot,ColorRed");

			var data_ConM1A = IF(data_SMA2 > data_SMA3 & data_SMA3 > data_SMA4 &  data_SMA4 > data_SMA1, -1, 0);
			data_ConM1A.Name = "ConM1A";
			var data_ConM1B = IF(data_SMA4 > data_SMA1 & data_SMA1 > data_SMA2 &  data_SMA2 > data_SMA3, -1, 0);
			data_ConM1B.Name = "ConM1B";
			var data_M1 = data_ConM1A + data_ConM1B;
			data_M1.Name = "M1";
			data_M1.SetAttrs("Width2,PointDot,ColorRed");

			// Because the tests exclude one another, this sum is just the one matched score in the
			// range −5 to 5.
			var data_Total = data_P5 + data_P4 + data_P3 + data_P2 + data_P1 + data_M5 + data_M4 + data_M3 + data_M2 + data_M1;
			data_Total.Name = "Total";
			data_Total.SetAttrs("ColorBlack");

			// Four spreads of midpoint averages, weighted 4, 3, 2 and 1 from the shortest pair to
			// the longest.
			var data_A1 = (MA((HIGH+LOW)/2,5)-MA((HIGH+LOW)/2,17))*4;
			data_A1.Name="A1";
			var data_A2 = (MA((HIGH+LOW)/2,5)-MA((HIGH+LOW)/2,35))*3;
			data_A2.Name="A2";
			var data_A3 = (MA((HIGH+LOW)/2,10)-MA((HIGH+LOW)/2,70))*2;
			data_A3.Name="A3";
			// The *1 applies to the 85-bar average alone, which leaves the value unchanged.
			var data_A4 = MA((HIGH+LOW)/2,25)-MA((HIGH+LOW)/2,85)*1;
			data_A4.Name="A4";
			// Three nested 2-bar averages weight the last four sums 1, 3, 3, 1 over 8. For sums 2,
			// 4, 6, 8 (oldest first), B = (8 + 18 + 12 + 2) / 8 = 5.
			var data_B = MA(MA(MA(data_A1+data_A2+data_A3+data_A4,2),2),2);
			data_B.Name = "B";
			var data_Con1 = data_B >= 0;
			data_Con1.Name = "Con1";
			var data_Con2 = data_B < 0;
			data_Con2.Name = "Con2";
			// Compared with the previous bar's B; a flat B sets neither Con3 nor Con4.
			var data_Con3 = data_B > REF(data_B, 1);
			data_Con3.Name = "Con3";
			var data_Con4 = data_B < REF(data_B, 1);
			data_Con4.Name = "Con4";

			// Flags split bars by B's sign and direction; the two Rise flags need a rising B and
			// the two Fall flags a falling one.
			var data_BullRise = IF(data_Con1 & data_Con3, 1, 0);
			data_BullRise.Name = "BullRise";
			data_BullRise.SetAttrs("Width2,ColorLime");
			var data_BullFall = IF(data_Con1 & data_Con4, 1, 0);
			data_BullFall.Name = "BullFall";
			data_BullFall.SetAttrs("Width2,ColorGreen");
			var data_BearFall = IF(data_Con2 & data_Con4, 1, 0);
			data_BearFall.Name = "BearFall";
			data_BearFall.SetAttrs("Width2,ColorRed");					
			var data_BearRise = IF(data_Con2 & data_Con3, 1, 0);
			data_BearRise.Name = "BearRise";
			data_BearRise.SetAttrs("Width2,ColorDarkRed");	
			
			// Precedence makes this (Total>0 & BullRise) | (Total>0 & BearRise): a positive rank
			// with B rising on either side of zero. Short mirrors it with a negative rank and B
			// falling.
			var data_Long = data_Total > 0 & data_BullRise == 1 | data_Total > 0 & data_BearRise == 1;
			data_Long.Name="Long";
			data_Long.SetAttrs("ColorGreen");
			var data_Short = data_Total < 0 & data_BullFall == 1 | data_Total < 0 & data_BearFall == 1;
			data_Short.Name="Short";
			data_Short.SetAttrs("ColorRed");
			var data_PlotUp = FILLRGN(data_Long > 0, 0, 1);
			data_PlotUp.Name = "PlotUp";
			data_PlotUp.SetAttrs("ExtendLR,Brush#80006400");
			var data_PlotDn = FILLRGN(data_Short > 0, 1, 0);
			data_PlotDn.Name = "PlotDn";
			data_PlotDn.SetAttrs("ExtendLR,Brush#908B008B");

			// Only the markers and fill regions are packaged; every intermediate series stays
			// internal to Run.
			return new FormulaPackage(new FormulaData[] {data_Long,data_Short,data_PlotUp,data_PlotDn}
			,"");
		}
		/// <summary>
		/// Reports the same LongName, "Rank", as HK_4_MA_Rank_w_ACC_Red.
		/// </summary>
		public override string LongName => "Rank";

		public override string Description => "";
	}
}
