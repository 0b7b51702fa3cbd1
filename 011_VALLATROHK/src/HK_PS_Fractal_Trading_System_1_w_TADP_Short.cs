/*
 * Plots long and short regions by combining a trend-zone score, taken from the 50- and 200-bar
 * averages of the close, with breakouts of recent five-bar high and low peaks. It returns the two
 * filled regions plus an Event series marking where Short switches on.
 */
using System;
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   [JalveVel.Edge.UserCategoryAttribute("HK")]
	public class HK_PS_Fractal_Trading_System_1_w_TADP_Short: FormulaBase
	{
		public double N;
		public double N2;

		public HK_PS_Fractal_Trading_System_1_w_TADP_Short()
		{
			 base.AddParam("N", "63", "2", "100", "", FormulaParamType.Double);
			 base.AddParam("N2", "13", "2", "100", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData ML1 = MA(CLOSE, 50);
			ML1.Name = "ML1";
			FormulaData ML2 = MA(CLOSE, 200);
			ML2.Name = "ML2";
			// The six zone conditions use strict comparisons and exclude each other, so at most
			// one fires per bar. For example, ML1=100, ML2=110 and close=105 fire only RecP,
			// giving TD=1. A tie with either average fires none.
			FormulaData RecP = IF(ML1<ML2 & CLOSE<ML2 & CLOSE>ML1, 1, 0);
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1>ML2 & CLOSE>ML2 & CLOSE<ML1, -1, 0);
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1<ML2 & CLOSE>ML2 & CLOSE>ML1, 2, 0);
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1>ML2 & CLOSE<ML2 & CLOSE<ML1, -2, 0);
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1>ML2 & CLOSE>ML2 & CLOSE>ML1, 3, 0);
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1<ML2 & CLOSE<ML2 & CLOSE<ML1, -3, 0);
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");
			// TD holds the single active zone value, from -3 to 3, or 0 on a tie, and its sign
			// gates Long and Short.
			FormulaData TD = RecP+WarnP+AcumP+DispP+BullP+BearP;
			TD.Name = "TD";
			// F1 tests for a peak centred two bars ago: the high two bars back exceeds the current
			// high and the highs one, three and four bars back. F2 mirrors this for lows.
			FormulaData F1 = VALUEWHEN(REF(H, 2), (H<REF(H, 2) & REF(H, 1)<REF(H, 2) & REF(H, 3)<REF(H, 2)) & REF(H, 4)<REF(H, 2), 1);
			F1.Name = "F1";
			FormulaData F2 = VALUEWHEN(REF(L, 2), (L>REF(L, 2) & REF(L, 1)>REF(L, 2) & REF(L, 3)>REF(L, 2)) & REF(L, 4)>REF(L, 2), 1);
			F2.Name = "F2";
			FormulaData CrossUp = CROSS(H, F1);
			CrossUp.Name = "a";
			FormulaData CrossDown = CROSS(F2, L);
			CrossDown.Name = "b";
			// Long needs fewer bars since CrossUp than since CrossDown, plus a positive zone.
			// Equal counts satisfy neither Long nor Short.
			FormulaData Long = BARSSINCE(CrossUp)<BARSSINCE(CrossDown) & TD > 0;
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = BARSSINCE(CrossUp)>BARSSINCE(CrossDown) & TD < 0;
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData FILLRGN_Long = FILLRGN(Long > 0, 0, Long);
			FILLRGN_Long.SetAttrs("Brush#50008000");
			FormulaData FILLRGN_Short = FILLRGN(Short > 0, 0, Short);
			FILLRGN_Short.SetAttrs("Brush#50800000");
			// Short is a 0/1 condition, so crossing 0.5 marks each bar where it turns true.
			FormulaData Event = CROSS(Short, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] {FILLRGN_Long, FILLRGN_Short, Event}, "");
		}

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
