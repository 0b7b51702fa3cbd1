/*
 * Flags the bar on which a long state begins. TD scores from -3 to 3 where CLOSE sits against ML1
 * and ML2. C crossing D1 or D2, which are 3-bar H and L extremes, gives the direction. Long needs
 * an up cross more recent than a down cross and a positive TD. Both states are shaded, and Event
 * marks Long switching on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting; 
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_PS_3_Day_Range_Switch_w_TADP_Long : FormulaBase
    {
		public HK_PS_3_Day_Range_Switch_w_TADP_Long()
		{

		}

		public override FormulaPackage Run(IDataProvider DP)
		{
	    	DataProvider = DP; 
			FormulaData ML1 = MA(CLOSE, 50);
			ML1.Name = "ML1";
			FormulaData ML2 = MA(CLOSE, 200);
			ML2.Name = "ML2";
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");
			// At most one of the six parts is nonzero, because they split on ML1 against ML2 and
			// where CLOSE lies. For example, ML1 12, ML2 10 and CLOSE 11 give WarnP -1, so TD is
			// -1. Ties give 0.
			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
			TD.Name = "TD";
	    	// When C tops the previous bar's 3-bar high of H, D1 switches to the 3-bar low of L;
	    	// otherwise it is that 3-bar high. D2 mirrors this on the low side.
	    	FormulaData D1 = IF((C > REF(MAX([H, MAX([REF(H, 1), REF(H, 2)])]), 1)), MIN([L, MIN([REF(L, 1), REF(L, 2)])]), MAX([H, MAX([REF(H, 1), REF(H, 2)])]));
	    	 D1.Name = "D1";
	    	FormulaData D2 = IF((C < REF(MIN([L, MIN([REF(L, 1), REF(L, 2)])]), 1)), MAX([H, MAX([REF(H, 1), REF(H, 2)])]), MIN([L, MIN([REF(L, 1), REF(L, 2)])]));
	    	 D2.Name = "D2";
	    	FormulaData CrossUp = CROSS(C, D1);
	    	 CrossUp.Name = "a";
			FormulaData CrossDown = CROSS(D2, C);
			 CrossDown.Name = "b";
			// < and > bind tighter than &, and equal BARSSINCE values make both states 0.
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
			// Long only takes 0 or 1, so this fires only on its rising bar; for example, Long
			// 0,1,1 gives Event 0,1,0.
			FormulaData Event = CROSS(Long, 0.5);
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
