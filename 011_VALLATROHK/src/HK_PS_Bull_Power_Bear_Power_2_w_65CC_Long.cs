/*
 * Computes the same Long and Short states as the 65-bar system formula and adds Event, which marks
 * the bar where Long switches on. Run returns only the two fill regions and Event, not the states
 * themselves.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Bull_Power_Bear_Power_2_w_65CC_Long : FormulaBase
    {
		
		public double N;
		
		public HK_PS_Bull_Power_Bear_Power_2_w_65CC_Long()
		{
			AddParam("N", "5", "2", "100", "", FormulaParamType.General);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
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
			// Neither Long nor Short holds when BARSSINCE(a) equals BARSSINCE(b) or when TD is 0.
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
			// Long is a true/false series, so crossing 0.5 flags the bar where it goes from false
			// to true.
			var Event = CROSS(Long, 0.5);
			Event.Name = "Event";

			return new FormulaPackage(new[] { BK1, BK2, Event }, "");
		}
		
		#region Meta Data
		
		public override string LongName 		=> "Event"		;
		public override string Description		=> ""		;
		#endregion
	}
}
