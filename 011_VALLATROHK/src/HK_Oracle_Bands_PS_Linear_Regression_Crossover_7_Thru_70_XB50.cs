/*
 * Scores how many of ten lookbacks, 7 through 70 bars in steps of 7, favour Long, and flags when
 * that score drops through a fixed level of 50. For each period, LRC of closes is compared with MA
 * of closes both ways, and the bar counts from BARSSINCE for the two comparisons are compared to
 * give a Long and a Short series. The ten Long series are summed and scaled into Total, and Run
 * hands back only the Event series derived from Total. LongName and Description return fixed
 * strings.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")]
	
	public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_7_Thru_70_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Linear_Regression_Crossover_7_Thru_70_XB50()
		{
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored before C is first read below; Run keeps no other state between calls.
			DataProvider = DP;
			
			
			// A5 and B5 are strict opposites except on bars where LRC equals MA, where neither
			// holds.
			FormulaData A5 = LRC(C,7) > MA(C,7); A5.Name = "A5";
			FormulaData B5 = LRC(C,7) < MA(C,7); B5.Name = "B5";

			// Long5 holds when the BARSSINCE count for A5 is smaller than the one for B5; when the
			// two counts tie, neither Long5 nor Short5 holds.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
		
			// The same four-series block repeats for periods 14, 21, 28, 35, 42, 49, 56, 63 and
			// 70, changing only the period.
			FormulaData A10= LRC(C,14) > MA(C,14); A10.Name = "A10";
			FormulaData B10 = LRC(C,14) < MA(C,14); B10.Name = "b10";

			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
		
			FormulaData A15= LRC(C,21) > MA(C,21); A15.Name = "A15";
			FormulaData B15 = LRC(C,21) < MA(C,21); B15.Name = "b15";

			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
		
			FormulaData A20= LRC(C,28) > MA(C,28); A20.Name = "A20";
			FormulaData B20= LRC(C,28) < MA(C,28); B20.Name = "b20";

			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
		
			FormulaData A25= LRC(C,35) > MA(C,35); A25.Name = "A25";
			FormulaData B25 = LRC(C,35) < MA(C,35); B25.Name = "B25";

			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
		
			FormulaData A30 = LRC(C,42) > MA(C,42); A30.Name = "A30";
			FormulaData B30 = LRC(C,42) < MA(C,42); B30.Name = "b30";

			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
		
			FormulaData A35= LRC(C,49) > MA(C,49); A35.Name = "A35";
			FormulaData B35 = LRC(C,49) < MA(C,49); B35.Name = "b35";

			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
		
			FormulaData A40= LRC(C,56) > MA(C,56); A40.Name = "A40";
			FormulaData B40 = LRC(C,56) < MA(C,56); B40.Name = "b40";

			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
		
			FormulaData A45 = LRC(C,63) > MA(C,63);A45.Name = "A45";
			FormulaData B45 = LRC(C,63) < MA(C,63); B45.Name = "B45";

			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45)> BARSSINCE(B45); Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
		
			FormulaData A50= LRC(C,70) > MA(C,70); A50.Name = "A50";
			FormulaData B50 = LRC(C,70) < MA(C,70); B50.Name = "B50";

			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
		
		
			// If each Long series is 0 or 1 per bar, Total runs from 0 to 100 in steps of 10. For
			// example, 7 of the 10 periods in Long gives 70.
			FormulaData Total = ((Long5 + Long10+ Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50 ) * 10) ; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");		
		
			// Event marks Total falling through the fixed level 50, such as 60 on one bar and 40
			// on the next. A score that stays above or below 50 does not trigger it.
			FormulaData Event =  CROSSBELOW(Total, 50); Event.Name = "Event";Event.SetAttrs("ColorRed"); 
			
		
              // Event is the only series placed in the package, so it is the only output of Run.
              return new FormulaPackage(new FormulaData[]{Event}, "" );

		}
		
		/// <summary>
		/// Matches the Name given to the returned Event series.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Event";
			}
		}
	
		/// <summary>
		/// No description text is supplied.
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
