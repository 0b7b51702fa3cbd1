/*
 * Scores each bar from +5 to -5 by how four moving averages of the bar's average price are
 * ordered, with +5 for SMA1 > SMA2 > SMA3 > SMA4 and -5 for the exact reverse. It then gates that
 * score with the direction of a short midpoint momentum series, OST. The constructor registers the
 * four periods. Run builds every series from the data provider it is given and returns the Long
 * and Short conditions plus a filled region for each.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Runtime.CompilerServices;

namespace VALLATRO.HK 
{
	[UserCategory("HK")]
	public class HK_4_MA_Rank_w_ACC_Green : FormulaBase
	{
		#region Public Variables...N1, N2, N3, N4
		/// <summary>
		/// Run passes these straight to MA as the periods of SMA1 to SMA4. The ranking compares the
		/// averages by index, not by period length.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		#endregion
		
		
		#region Constructors...HK_4_MA_Rank_w_ACC_Green

		public HK_4_MA_Rank_w_ACC_Green()
		{
			AddParam("N1", "5", "2", "200", "", FormulaParamType.VB_Integer);
			AddParam("N2", "20", "4", "250", "", FormulaParamType.VB_Integer);
			AddParam("N3", "60", "8", "300", "", FormulaParamType.VB_Integer);
			AddParam("N4", "120", "10", "350", "", FormulaParamType.VB_Integer);
		}
		#endregion
		
		
		#region Public Override Methods...Run
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before O, H, L and C are read, so every series below comes from this provider.
			DataProvider = DP;
			// Mean of open, high, low and close; e.g. 8, 10, 7, 9 gives 8.5.
			var Price = (O + H + L + C) / 4.0;
			Price.Name = "Price";

			var SMA1 = MA(Price, N1);
			SMA1.Name = "SMA1";
			var SMA2 = MA(Price, N2);
			SMA2.Name = "SMA2";
			var SMA3 = MA(Price, N3);
			SMA3.Name = "SMA3";
			var SMA4 = MA(Price, N4);
			SMA4.Name = "SMA4";

			//---------- rank long
			FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			P5.Name = "P5";
			P5.SetAttrs("Width2,PointDot,ColorGreen");

			// Each rank condition is one complete strict ordering of the four averages, and no two
			// share an ordering. So at most one is nonzero per bar, and each P or M sum is either
			// that one score or 0.
			FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4A.Name = "Con4A";
			FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4B.Name = "Con4B";
			FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4C.Name = "Con4C";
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

			//---------- rank short
			FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			M5.Name = "M5";
			M5.SetAttrs("Width2,PointDot,ColorRed");

			// Each short ordering reverses a long one and carries the negated score; for example,
			// ConM4B's SMA4 > SMA2 > SMA3 > SMA1 reverses Con4B.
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

			// Ranges from -5 to 5. Ties score 0, as do the two orders SMA2 > SMA4 > SMA1 > SMA3
			// and SMA3 > SMA1 > SMA4 > SMA2, which no condition matches.
			FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";
			Total.SetAttrs("ColorBlack");

			// Gap between the 5- and 17-bar averages of the midpoint (H+L)/2, minus that gap's own
			// 5-bar average; a gap of 1.5 over an average of 2 gives -0.5.
			FormulaData OST = MA((H + L) / 2, 5) - MA((H + L) / 2, 17) - MA(MA((H + L) / 2, 5) - MA((H + L) / 2, 17), 5);
			OST.Name = "OST";

			FormulaData Con1 = OST >= 0;
			Con1.Name = "Con1";

			FormulaData Con2 = OST < 0;
			Con2.Name = "Con2";

			// REF(OST, 1) is the previous bar's value. An unchanged OST makes Con3 and Con4 both
			// false, which leaves all four flags below at 0.
			FormulaData Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";

			FormulaData Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";

			FormulaData BullRise = IF(Con1 & Con3, 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");

			FormulaData BullFall = IF(Con1 & Con4, 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");

			FormulaData BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");

			FormulaData BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");

			// BullRise and BearRise together cover both signs of OST, so Long amounts to Total > 0
			// while OST rises. Total 2 with OST going from 0.5 to 0.8 passes via BullRise.
			FormulaData Long = (Total > 0 & BullRise == 1) | (Total > 0 & BearRise == 1);
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");

			// Likewise, Short amounts to Total < 0 while OST falls, whatever its sign.
			FormulaData Short = (Total < 0 & BullFall == 1) | (Total < 0 & BearFall == 1);
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");

			FormulaData PlotUp = FILLRGN(Long > 0, 0, 1);
			PlotUp.Name = "PlotUp";
			PlotUp.SetAttrs("ExtendLR,Brush#80006400");

			// Same fill as PlotUp but for Short, with the two bounds given in the opposite order.
			FormulaData PlotDn = FILLRGN(Short > 0, 1, 0);
			PlotDn.Name = "PlotDn";
			PlotDn.SetAttrs("ExtendLR,Brush#908B008B");

			return new FormulaPackage(new FormulaData[] { Long, Short, PlotUp, PlotDn }, "");
		}
		#endregion
		

		#region Public Properties...LongName, Description
		public override string LongName
		{
			get
			{
				return "Rank";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
		#endregion
		
		

	}//class HK_4_MA_Rank_w_ACC_Green
	
}//namespace FML.HK
