/*
 * Builds one signal series from ten parallel trend tests on C. Each test divides SLOPELR of C over
 * a lookback of 3, 6 and so on up to 30 bars by C. It splits bars by whether that ratio is above
 * or below MA of itself over 3 bars, and marks Long where the above-side BARSSINCE count is the
 * smaller one. The ten Long series are summed and scaled into Total, and Event marks where Total
 * crosses above MA of Total over 3 bars.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory( "HK" )]
	public class HK_Oracle_Bands_PS_Division_v4_3_Thru_30_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_PS_Division_v4_3_Thru_30_LANDANIX()
		{
		}

		/// <summary>
		/// Run builds every series in a single pass and keeps no state between calls. Each step
		/// reads only series defined on earlier lines, so Total must stay after all ten Long blocks
		/// and Event after TotalA.
		/// </summary>
		public override FormulaPackage Run( IDataProvider DP )
		{			
			DataProvider = DP;
			FormulaData Var5;
			FormulaData A5;
			FormulaData B5;
			FormulaData Long5;
			FormulaData Short5;
			FormulaData Var10;
			FormulaData A10;
			FormulaData B10;
			FormulaData Long10;
			FormulaData Short10;
			FormulaData Var15;
			FormulaData A15;
			FormulaData B15;
			FormulaData Long15;
			FormulaData Short15;
			FormulaData Var20;
			FormulaData A20;
			FormulaData B20;
			FormulaData Long20;
			FormulaData Short20;
			FormulaData Var25;
			FormulaData A25;
			FormulaData B25;
			FormulaData Long25;
			FormulaData Short25;
			FormulaData Var30;
			FormulaData A30;
			FormulaData B30;
			FormulaData Long30;
			FormulaData Short30;
			FormulaData Var35;
			FormulaData A35;
			FormulaData B35;
			FormulaData Long35;
			FormulaData Short35;
			FormulaData Var40;
			FormulaData A40;
			FormulaData B40;
			FormulaData Long40;
			FormulaData Short40;
			FormulaData Var45;
			FormulaData A45;
			FormulaData B45;
			FormulaData Long45;
			FormulaData Short45;
			FormulaData Var50;
			FormulaData A50;
			FormulaData B50;
			FormulaData Long50;
			FormulaData Short50;
			FormulaData Total;
			FormulaData TotalA;
			FormulaData Event;

			Var5 = SLOPELR(C, 3)/C;
			Var5.Name = "Var5";
			// A5 and B5 compare Var5 with the same MA(Var5, 3) using strict > and <, so they are
			// never both true on one bar. On a bar where Var5 equals that value, both are false.
			A5 = Var5>MA(Var5, 3);
			A5.Name = "A5";
			B5 = Var5<MA(Var5, 3);
			B5.Name = "B5";
			// Long5 holds where BARSSINCE(A5) is the smaller count and Short5 where it is the
			// larger. Equal counts leave both false, so each bar is Long5, Short5 or neither.
			Long5 = BARSSINCE(A5)<BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			Short5 = BARSSINCE(A5)>BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			// The nine later blocks repeat the first with only the SLOPELR lookback changed. The
			// suffix grows by 5 while the lookback grows by 3, so Var10 uses 6 bars and Var50 uses
			// 30.
			Var10 = SLOPELR(C, 6)/C;
			Var10.Name = "Var10";
			A10 = Var10>MA(Var10, 3);
			A10.Name = "A10";
			B10 = Var10<MA(Var10, 3);
			B10.Name = "B10";
			Long10 = BARSSINCE(A10)<BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			Short10 = BARSSINCE(A10)>BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			Var15 = SLOPELR(C, 9)/C;
			Var15.Name = "Var15";
			A15 = Var15>MA(Var15, 3);
			A15.Name = "A15";
			B15 = Var15<MA(Var15, 3);
			B15.Name = "B15";
			Long15 = BARSSINCE(A15)<BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			Short15 = BARSSINCE(A15)>BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			Var20 = SLOPELR(C, 12)/C;
			Var20.Name = "Var20";
			A20 = Var20>MA(Var20, 3);
			A20.Name = "A20";
			B20 = Var20<MA(Var20, 3);
			B20.Name = "B20";
			Long20 = BARSSINCE(A20)<BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			Short20 = BARSSINCE(A20)>BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			Var25 = SLOPELR(C, 15)/C;
			Var25.Name = "Var25";
			A25 = Var25>MA(Var25, 3);
			A25.Name = "A25";
			B25 = Var25<MA(Var25, 3);
			B25.Name = "B25";
			Long25 = BARSSINCE(A25)<BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			Short25 = BARSSINCE(A25)>BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			Var30 = SLOPELR(C, 18)/C;
			Var30.Name = "Var30";
			A30 = Var30>MA(Var30, 3);
			A30.Name = "A30";
			B30 = Var30<MA(Var30, 3);
			B30.Name = "B30";
			Long30 = BARSSINCE(A30)<BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			Short30 = BARSSINCE(A30)>BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			Var35 = SLOPELR(C, 21)/C;
			Var35.Name = "Var35";
			A35 = Var35>MA(Var35, 3);
			A35.Name = "A35";
			B35 = Var35<MA(Var35, 3);
			B35.Name = "B35";
			Long35 = BARSSINCE(A35)<BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			Short35 = BARSSINCE(A35)>BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			Var40 = SLOPELR(C, 24)/C;
			Var40.Name = "Var40";
			A40 = Var40>MA(Var40, 3);
			A40.Name = "A40";
			B40 = Var40<MA(Var40, 3);
			B40.Name = "B40";
			Long40 = BARSSINCE(A40)<BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			Short40 = BARSSINCE(A40)>BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			Var45 = SLOPELR(C, 27)/C;
			Var45.Name = "Var45";
			A45 = Var45>MA(Var45, 3);
			A45.Name = "A45";
			B45 = Var45<MA(Var45, 3);
			B45.Name = "B45";
			Long45 = BARSSINCE(A45)<BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			Short45 = BARSSINCE(A45)>BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			Var50 = SLOPELR(C, 30)/C;
			Var50.Name = "Var50";
			A50 = Var50>MA(Var50, 3);
			A50.Name = "A50";
			B50 = Var50<MA(Var50, 3);
			B50.Name = "B50";
			Long50 = BARSSINCE(A50)<BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			Short50 = BARSSINCE(A50)>BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			// If each true Long term counts as 1, Total runs from 0 to 100 in steps of 10. For
			// example, seven of the ten lookbacks on the Long side gives 70.
			Total = (Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA smooths Total with the same 3-bar MA used on each Var, giving Event a moving
			// reference rather than a fixed level.
			TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			Event = CROSSABOVE(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");
			// Event is the only series placed in the returned array, so it is what the host
			// receives under LongName.
			return new FormulaPackage( new FormulaData[] { Event }, "" );
		}

		/// <summary>
		/// The text returned here matches the Name given to Event.
		/// </summary>
		public override string LongName
		{
			get 
			{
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
