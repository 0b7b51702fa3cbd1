/*
 * Computes 0/1 Long and Short states and their shaded regions, with no event output: a regime
 * score built from the order of the close, the 50-bar average and the 200-bar average filters
 * which side of the 13-bar EMA the high-low midpoint was last on.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_PS_Bull_Power_Bear_Power_1_w_TADP : FormulaBase
	{
		public double N;

		public  HK_PS_Bull_Power_Bear_Power_1_w_TADP()
		{
			AddParam("N", "14", "3", "100","", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var ML1 = MA(CLOSE, 50); ML1.Name = "ML1";

			var ML2 = MA(CLOSE, 200); ML2.Name = "ML2";

			// With strict comparisons, the six IFs below cover the six orderings of close, ML1 and
			// ML2, so at most one is nonzero; any tie leaves all six at 0.
			var RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0); RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");

			var WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0); WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");

			var AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0); AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");

			var DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1, -2, 0); DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");

			var BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0); BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");

			var BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0); BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");

			var TDA = RecP + WarnP + AcumP + DispP + BullP + BearP; TDA.Name = "TD"; 

			var a = H - EMA(C, 13) > 0 - (L - EMA(C, 13)); a.Name = "a";

			var b = L - EMA(C, 13) < 0 - (H - EMA(C, 13)); b.Name = "b";

			// BARSSINCE(a) below BARSSINCE(b) means the midpoint was above the EMA more recently
			// than it was below it.
			var Long = BARSSINCE(a) < BARSSINCE(b) & TDA > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");

			var Short = BARSSINCE(a) > BARSSINCE(b) & TDA < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");

			var FMLA = FILLRGN(Long > 0, 0, Long); FMLA.SetAttrs("Brush#50008000"); 

			var FMLB = FILLRGN(Short > 0, 0, Short); FMLB.SetAttrs("Brush#50800000");

			return new FormulaPackage(new FormulaData[] { Long, Short, FMLA, FMLB }, "");
		}

		public override string LongName { get { return "System"; } }
		public override string Description { get { return ""; } }
	}
}
