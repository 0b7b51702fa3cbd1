/*
 * Shades long, short and neutral regimes. TD scores from -3 to 3 where CLOSE sits against ML1 and
 * ML2. C crossing D1 or D2, which are levels taken from 3-bar H and L extremes, gives the
 * direction. Long or Short holds when that direction agrees with the sign of TD. System fills the
 * bars where neither holds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting; 
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_PS_3_Day_Range_Switch_w_TADP : FormulaBase
    {
		public HK_PS_3_Day_Range_Switch_w_TADP()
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
			// The six tests split on whether ML1 is below ML2 and where CLOSE lies, so at most one
			// is nonzero. For example, ML1 10, ML2 12 and CLOSE 11 give RecP 1 and TD 1. Any tie
			// gives 0.
			FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
			TD.Name = "TD";
	    	// If C tops the previous bar's 3-bar high of H, D1 drops to the 3-bar low of L;
	    	// otherwise it stays at the 3-bar high. D2 mirrors this for breaks below the low.
	    	FormulaData D1 = IF((C > REF(MAX([H, MAX([REF(H, 1), REF(H, 2)])]), 1)), MIN([L, MIN([REF(L, 1), REF(L, 2)])]), MAX([H, MAX([REF(H, 1), REF(H, 2)])]));
	    	 D1.Name = "D1";
	    	FormulaData D2 = IF((C < REF(MIN([L, MIN([REF(L, 1), REF(L, 2)])]), 1)), MAX([H, MAX([REF(H, 1), REF(H, 2)])]), MIN([L, MIN([REF(L, 1), REF(L, 2)])]));
	    	 D2.Name = "D2";
	    	FormulaData CrossUp = CROSS(C, D1);
	    	 CrossUp.Name = "a";
			FormulaData CrossDown = CROSS(D2, C);
			 CrossDown.Name = "b";
			// C# ranks < and > above &, so this reads (the up cross is more recent) & (TD > 0).
			// Equal BARSSINCE values leave both Long and Short at 0.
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
			// == also binds tighter than &, so the fill applies only on bars where Long and Short
			// are both 0.
			FormulaData System = FILLRGN(Long == 0 & Short == 0, 0 , 1);
			System.SetAttrs("Brush#501E90FF");
			return new FormulaPackage(new FormulaData[]{Long, Short, LongRegion, ShortRegion, System}, "");
		}
		
		public override string LongName
		{
			get { return "System"; }
			
		}
		
	
		public override string Description
		{
			get { return "";}
		}
	}
}
