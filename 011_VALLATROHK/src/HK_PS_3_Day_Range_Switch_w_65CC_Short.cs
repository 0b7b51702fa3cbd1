/*
 * Flags the bar on which a short state begins. TD, built from 5-bar counts of C against MA(C, 65),
 * sets the side. C crossing D1 or D2, which are levels taken from 3-bar H and L extremes, sets the
 * direction. Short needs both to be negative, is shaded together with Long, and Event marks where
 * Short starts.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting; 
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_PS_3_Day_Range_Switch_w_65CC_Short : FormulaBase
    {
		public HK_PS_3_Day_Range_Switch_w_65CC_Short()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
		{
	    	// Set first so that every series call below works on this provider's data.
	    	DataProvider = DP; 
	    	// -1 when SUM counts C < MA(C, 65) on more than 4 of the last 5 bars, which means all
	    	// 5; +1 when all 5 are above; otherwise 0, so one bar equal to the average breaks the
	    	// run.
	    	FormulaData TD = IF((SUM((C < MA(C, 65)), 5) > 4), -1, IF((SUM((C > MA(C, 65)), 5) > 4), 1, 0) );
	    	TD.Name = "TD";
	    	TD.SetAttrs("colorstick");
	    	FormulaData D1 = IF((C > REF(MAX([H, MAX([REF(H, 1), REF(H, 2)])]), 1)), MIN([L, MIN([REF(L, 1), REF(L, 2)])]), MAX([H, MAX([REF(H, 1), REF(H, 2)])]));
	    	 D1.Name = "D1";
	    	FormulaData D2 = IF((C < REF(MIN([L, MIN([REF(L, 1), REF(L, 2)])]), 1)), MAX([H, MAX([REF(H, 1), REF(H, 2)])]), MIN([L, MIN([REF(L, 1), REF(L, 2)])]));
	    	 D2.Name = "D2";
	    	FormulaData CrossUp = CROSS(C, D1);
	    	 CrossUp.Name = "a";
			FormulaData CrossDown = CROSS(D2, C);
			 CrossDown.Name = "b";
			FormulaData Long = BARSSINCE(CrossUp) < BARSSINCE(CrossDown) & TD > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(CrossUp) > BARSSINCE(CrossDown) & TD < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData LongRegion = FILLRGN(Long > 0, 0, Long);
			LongRegion.SetAttrs("Brush#50008000");
			FormulaData ShortRegion = FILLRGN(Short > 0, 0, Short);
			ShortRegion.SetAttrs("Brush#50800000");
			// Short only takes 0 or 1, so crossing 0.5 fires on the bar where it rises; for
			// example, Short 0,1,1 gives Event 0,1,0.
			FormulaData Event = CROSS(Short, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[]{LongRegion, ShortRegion, Event}, "");
		}
		
		public override string LongName
		{
			get { return "Event"; }
			
		}
		
	
		public override string Description
		{
			get { return "";}
		}
	}
}
