/*
 * Uses the same 50/200-bar zone scoring and slope logic as the TADP system formula to build Long
 * and Short, then adds Event, true on the bar where Long turns on. Run returns the fill regions
 * and Event, not the states themselves.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_2_w_TADP_Long : FormulaBase
    {
		
		public double N;
		
		public HK_PS_Bull_Power_Bear_Power_2_w_TADP_Long()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.General);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			var ML1 = MA(CLOSE, 50);
			ML1.Name = "ML1";
			var ML2 = MA(CLOSE, 200);
			ML2.Name = "ML2";
			var RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
			RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
			var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
			WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
			var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
			AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
			var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0);
			DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
			var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
			BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
			var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
			BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");
			// Only one zone can be nonzero, so TD is that zone's score, or 0 when the close or the
			// averages are tied.
			var TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
			TD.Name = "TD";
			var Var1 = SLOPELR(L - EMA(C, 13), N) > REF(SLOPELR(L - EMA(C, 13), N), 1);
			Var1.Name = "Var1";
			var Var2 = SLOPELR(H - EMA(C, 13), N) < REF(SLOPELR(H - EMA(C, 13), N), 1);
			Var2.Name = "Var2";
			// a holds when Var1 fired more recently than Var2, and b is its exact complement, so
			// on each bar just one of them is true.
			var a = IF(BARSSINCE(Var1) < BARSSINCE(Var2), 1, 0) == 1;
			a.Name = "a";
			var b = IF(BARSSINCE(Var1) < BARSSINCE(Var2), 1, 0) == 0;
			b.Name = "b";
			var Long = BARSSINCE(a) < BARSSINCE(b) & TD > 0;
			Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
			var Short = BARSSINCE(a) > BARSSINCE(b) & TD < 0;
			Short.Name = "Short";
            Short.SetAttrs("ColorRed");
			var BK1 = FILLRGN(Long > 0, 0, Long);
			BK1.SetAttrs("Brush#50008000");
			var BK2 = FILLRGN(Short > 0, 0, Short);
			BK2.SetAttrs("Brush#50800000");
			// Long is a true/false series, so crossing 0.5 flags the first bar of each Long run.
			// Because Long needs a positive TD score, Event can only fire while the close is above
			// the 50-bar average.
			var Event = CROSS(Long, 0.5);
			Event.Name = "Event";

			return new FormulaPackage(new[] { BK1, BK2, Event }, "");
		}
		
		#region Meta Data
		
		public override string LongName 		=> "Event"		;
		public override string Description	=> ""		;
		#endregion
	}
}
