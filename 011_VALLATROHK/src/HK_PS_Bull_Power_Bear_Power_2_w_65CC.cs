/*
 * Builds a per-bar long or short state from two inputs: a trend filter TD on a 65-bar moving
 * average, and which of two slope turns (low or high, each measured against a 13-bar EMA) happened
 * last. Run returns Long and Short together with fill regions under them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_2_w_65CC : FormulaBase
    {
		
		public double N;
		
		public HK_PS_Bull_Power_Bear_Power_2_w_65CC()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.General		);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// All 5 recent closes must sit on one side of the 65-bar average, since the count must
			// exceed 4, and the below side is tested first; 4 closes below and 1 above gives 0.
			var TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
			TD.Name = "TD";
			TD.SetAttrs("colorstick");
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
