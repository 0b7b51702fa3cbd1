/*
 * Builds the same long/short state as the 65-bar variant, but TD here comes from where the close
 * stands against the 50- and 200-bar moving averages and how those two averages are ordered. Six
 * zone series score that position from -3 to 3, TD adds them, and the slope logic combined with TD
 * gives Long and Short, which are returned with their fill regions.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_2_w_TADP : FormulaBase
    {
		
		public double N;
		
		public HK_PS_Bull_Power_Bear_Power_2_w_TADP()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.General		);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			var ML1 = MA(CLOSE, 50);
			ML1.Name = "ML1";
			var ML2 = MA(CLOSE, 200);
			ML2.Name = "ML2";
			// With strict comparisons the six zones cannot overlap, and the other two combinations
			// of the three comparisons contradict themselves, so at most one zone is nonzero on a
			// bar; any tie leaves all six at 0.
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
			// Every positive zone needs the close above ML1 and every negative zone needs it
			// below, so TD > 0 means the close is strictly above the 50-bar average.
			var TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
			TD.Name = "TD";
			var Var1 = SLOPELR(L - EMA(C, 13), N) > REF(SLOPELR(L - EMA(C, 13), N), 1);
			Var1.Name = "Var1";
			var Var2 = SLOPELR(H - EMA(C, 13), N) < REF(SLOPELR(H - EMA(C, 13), N), 1);
			Var2.Name = "Var2";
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

			return new FormulaPackage(new[] { Long, Short, BK1, BK2 }, "");
		}
		
		#region Meta Data
		
		public override string LongName 		=> "System"		;
		public override string Description 	=> ""		;
		#endregion
	}
}
