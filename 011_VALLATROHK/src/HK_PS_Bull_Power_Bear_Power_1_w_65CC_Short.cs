/*
 * Flags short entries: a five-bar trend filter on the 65-bar close average and the side of the
 * 13-bar EMA where the high-low midpoint last sat give 0/1 Long and Short states, both shaded,
 * with an event where Short turns on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_1_w_65CC_Short : FormulaBase
	{
		public double N;

		public  HK_PS_Bull_Power_Bear_Power_1_w_65CC_Short()
		{
			AddParam("N", "14", "3", "100","", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var TDA = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0)); TDA.Name = "TD"; TDA.SetAttrs("colorstick");

			// Rearranged, a means H+L is above twice the EMA and b means it is below, so at most
			// one holds on any bar.
			var a = H - EMA(C, 13) > 0 - (L - EMA(C, 13)); a.Name = "a";

			var b = L - EMA(C, 13) < 0 - (H - EMA(C, 13)); b.Name = "b";

			var Long = BARSSINCE(a) < BARSSINCE(b) & TDA > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");

			var Short = BARSSINCE(a) > BARSSINCE(b) & TDA < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");

			var FMLA = FILLRGN(Long > 0, 0, Long); FMLA.SetAttrs("Brush#50008000"); 

			var FMLB = FILLRGN(Short > 0, 0, Short); FMLB.SetAttrs("Brush#50800000");

			var ev = CROSS(Short, 0.5); ev.Name = "Event";

			return new FormulaPackage(new FormulaData[] { FMLA, FMLB, ev }, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
