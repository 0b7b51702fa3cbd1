/*
 * Flags long entries: a five-bar trend filter on the 65-bar close average and the side of the
 * 13-bar EMA where the high-low midpoint last sat give 0/1 Long and Short states, both shaded on
 * the chart, with an event where Long turns on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_1_w_65CC_Long : FormulaBase
	{
		public double N;

		public  HK_PS_Bull_Power_Bear_Power_1_w_65CC_Long()
		{
			AddParam("N", "14", "3", "100","", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Comparisons count as 1 or 0, so a five-bar sum above 4 needs all five closes below
			// the average (-1) or all five above it (1); four of five gives 0.
			var TDA = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0)); TDA.Name = "TD"; TDA.SetAttrs("colorstick");

			var a = H - EMA(C, 13) > 0 - (L - EMA(C, 13)); a.Name = "a";

			var b = L - EMA(C, 13) < 0 - (H - EMA(C, 13)); b.Name = "b";

			var Long = BARSSINCE(a) < BARSSINCE(b) & TDA > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");

			var Short = BARSSINCE(a) > BARSSINCE(b) & TDA < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");

			var FMLA = FILLRGN(Long > 0, 0, Long); FMLA.SetAttrs("Brush#50008000"); 

			var FMLB = FILLRGN(Short > 0, 0, Short); FMLB.SetAttrs("Brush#50800000");

			var ev = CROSS(Long, 0.5); ev.Name = "Event";

			return new FormulaPackage(new FormulaData[] { FMLA, FMLB, ev }, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
