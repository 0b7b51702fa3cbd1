/*
 * Scores ten HULLMA series of C, at periods 7, 14 and so on up to 70, by how many are in a Long
 * state, and returns one series, Event, from CROSSBELOW of that score against the level 50. For
 * each period, A and B mark bars where the series is above or below its own value one bar back.
 * BARSSINCE of the two marks sets Long or Short. The ten Long flags are summed and multiplied by
 * 10 into Total. DataProvider is assigned at the start of Run before any series is built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_Hull_MA_7_Thru_70_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_PS_Hull_MA_7_Thru_70_XB50 ()
		{
		}

		/// <summary>
		/// Builds every intermediate series in one pass but places only Event in the returned
		/// package. The ten per-period blocks do not read each other, yet Total needs all ten Long
		/// flags first.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
		
			// A bar where HULLMA(C,7) equals its value one bar back sets neither A5 nor B5. Such
			// flat bars therefore leave the Long or Short choice to whichever mark came last.
			FormulaData A5 = HULLMA(C,7) > REF(HULLMA(C,7),1);
			A5.Name = "A5";
			
			FormulaData B5 = HULLMA(C,7) < REF(HULLMA(C,7),1);
			B5.Name = "B5";
			
			// Long5 holds where the count from BARSSINCE(A5) is smaller than the one from
			// BARSSINCE(B5). For example, 2 against 5 sets Long5 and not Short5, and equal counts
			// set neither flag.
			FormulaData Long5 = (BARSSINCE(A5) < BARSSINCE(B5));
			Long5.SetAttrs ("ColorGreen");
			Long5.Name = "Long5";
			
			FormulaData Short5 =  (BARSSINCE(A5) > BARSSINCE(B5));
			Short5.SetAttrs ("ColorRed");
			Short5.Name = "Short5";
			
			// The same four steps repeat for each longer period. The period is the name's number
			// divided by 5 and multiplied by 7, so 10 gives 14 and 50 gives 70.
			FormulaData A10 = HULLMA(C,14) > REF(HULLMA(C,14),1);
			A10.Name = "A10";
			
			FormulaData B10 = HULLMA(C,14) < REF(HULLMA(C,14),1);
			B10.Name = "B10";
			
			FormulaData Long10 = (BARSSINCE(A10) < BARSSINCE(B10));
			Long10.SetAttrs ("ColorGreen");
			Long10.Name = "Long10";
			
			FormulaData Short10 =  (BARSSINCE(A10) > BARSSINCE(B10));
			Short10.SetAttrs ("ColorRed");
			Short10.Name = "Short10";

			FormulaData A15 = HULLMA(C,21) > REF(HULLMA(C,21),1);
			A15.Name = "A15";
			
			FormulaData B15 = HULLMA(C,21) < REF(HULLMA(C,21),1);
			B15.Name = "B15";
			
			FormulaData Long15 = (BARSSINCE(A15) < BARSSINCE(B15));
			Long15.SetAttrs ("ColorGreen");
			Long15.Name = "Long15";
			
			FormulaData Short15  = (BARSSINCE(A15) > BARSSINCE(B15));
			Short15.SetAttrs ("ColorRed");
			Short15.Name = "Short15";
	
			FormulaData A20 = HULLMA(C,28) > REF(HULLMA(C,28),1);
			A20.Name = "A20";
			
			FormulaData B20 = HULLMA(C,28) < REF(HULLMA(C,28),1);
			B20.Name = "B20";
			
			FormulaData Long20 = (BARSSINCE(A20) < BARSSINCE(B20));
			Long20.SetAttrs ("ColorGreen");
			Long20.Name = "Long20";
			
			FormulaData Short20 = (BARSSINCE (A20) > BARSSINCE(B20));
			Short20.SetAttrs ("ColorRed");
			Short20.Name = "Short20";

			FormulaData A25 = HULLMA(C,35) > REF(HULLMA(C,35),1);
			A25.Name = "A25";
			
			FormulaData B25 = HULLMA(C,35) < REF(HULLMA(C,35),1);
			B25.Name = "B25";
			
			FormulaData Long25 = (BARSSINCE(A25) < BARSSINCE(B25));
			Long25.SetAttrs ("ColorGreen");
			Long25.Name = "Long25";
			
			FormulaData Short25 = (BARSSINCE (A25) > BARSSINCE(B25));
			Short25.SetAttrs ("ColorRed");
			Short25.Name = "Short25";

			FormulaData A30 = HULLMA(C,42) > REF(HULLMA(C,42),1);
			A30.Name = "A30";
			
			FormulaData B30 = HULLMA(C,42) < REF(HULLMA(C,42),1);
			B30.Name = "B30";
			
			FormulaData Long30 = (BARSSINCE(A30) < BARSSINCE(B30));
			Long30.SetAttrs ("ColorGreen");
			Long30.Name = "Long30";
			
			FormulaData Short30 = (BARSSINCE (A30) > BARSSINCE(B30));
			Short30.SetAttrs ("ColorRed");
			Short30.Name = "Short30";

			FormulaData A35 = HULLMA(C,49) > REF(HULLMA(C,49),1);
			A35.Name = "A35";
			
			FormulaData B35 = HULLMA(C,49) < REF(HULLMA(C,49),1);
			B35.Name = "B35";
			
			FormulaData Long35 = (BARSSINCE(A35) < BARSSINCE(B35));
			Long35.SetAttrs ("ColorGreen");
			Long35.Name = "Long35";
			
			FormulaData Short35 = (BARSSINCE (A35) > BARSSINCE(B35));
			Short35.SetAttrs ("ColorRed");
			Short35.Name = "Short35";

			FormulaData A40 = HULLMA(C,56) > REF(HULLMA(C,56),1);
			A40.Name = "A40";
			
			FormulaData B40 = HULLMA(C,56) < REF(HULLMA(C,56),1);
			B40.Name = "B40";
			
			FormulaData Long40 = (BARSSINCE(A40) < BARSSINCE(B40));
			Long40.SetAttrs ("ColorGreen");
			Long40.Name = "Long40";
			
			FormulaData Short40 = (BARSSINCE (A40) > BARSSINCE(B40));
			Short40.SetAttrs ("ColorRed");
			Short40.Name = "Short40";

			FormulaData A45 = HULLMA(C,63) > REF(HULLMA(C,63),1);
			A45.Name = "A45";
			
			FormulaData B45 = HULLMA(C,63) < REF(HULLMA(C,63),1);
			B45.Name = "B45";
			
			FormulaData Long45 = (BARSSINCE(A45) < BARSSINCE(B45));
			Long45.SetAttrs ("ColorGreen");
			Long45.Name = "Long45";
			
			FormulaData Short45 = (BARSSINCE (A45) > BARSSINCE(B45));
			Short45.SetAttrs ("ColorRed");
			Short45.Name = "Short45";

			FormulaData A50 = HULLMA(C,70) > REF(HULLMA(C,70),1);
			A50.Name = "A50";
			
			FormulaData B50 = HULLMA(C,70) < REF(HULLMA(C,70),1);
			B50.Name = "B50";
			
			FormulaData Long50 = (BARSSINCE(A50) < BARSSINCE(B50));
			Long50.SetAttrs ("ColorGreen");
			Long50.Name = "Long50";
			
			FormulaData Short50 = (BARSSINCE (A50) > BARSSINCE(B50));
			Short50.SetAttrs ("ColorRed");
			Short50.Name = "Short50";
			
			// If each Long flag counts as 1, Total runs from 0 to 100 in steps of 10. With Long5
			// through Long35 set and the last three clear, Total is 70.
			FormulaData Total =  (Long5 + Long10 + Long15 + Long20+ Long25+ Long30 + Long35 + Long40 + Long45  + Long50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA =  JalveVel.Edge.Scripting.FormulaBase.MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// This compares Total against the fixed level 50. Since Event is the only series in
			// the package, it is what the caller receives.
			FormulaData Event =  CROSSBELOW(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			
			return new FormulaPackage(new FormulaData[] {Event}, "");
		}

		public override string LongName { get { return "Event";} }
		public override string Description { get { return "";} }
	}
}
