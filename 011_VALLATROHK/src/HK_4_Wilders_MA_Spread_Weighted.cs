/*
 * Plots a weighted spread of four WMA lines of the bar's (O + H + L + C) / 4 price, with bands at
 * the 30-bar MA plus or minus 1.3185 STD and shading above and below zero. It matches the plain
 * spread except for the weights on the gaps.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaPackage = JalveVel.Edge.Scripting.FormulaPackage;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_Wilders_MA_Spread_Weighted : FormulaBase
	{
		public double P1;
		public double P2;
		public double P3;
		public double P4;

		public HK_4_Wilders_MA_Spread_Weighted()
		{
			AddParam("P1", "5", "0", "300", "", FormulaParamType.Integer);
			AddParam("P2", "10", "0", "300", "", FormulaParamType.Integer);
			AddParam("P3", "20", "0", "300", "", FormulaParamType.Integer);
			AddParam("P4", "30", "0", "300", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			var price = (O + H + L + C) / 4.0f; price.Name = "Price";
			var ma1 = WMA(price, P1); ma1.Name = "SMA1";
			var ma2 = WMA(price, P2); ma2.Name = "SMA2";
			var ma3 = WMA(price, P3); ma3.Name = "SMA3";
			var ma4 = WMA(price, P4); ma4.Name = "SMA4";
			// The whole weighted sum is divided by 6.
			// Example: gaps 1, 1, 1 give (1 + 2 + 3)/6 = 1.
			var spread = (ma1 - ma2 + 2 * (ma2 - ma3) + 3 * (ma3 - ma4)) / 6.0f; spread.Name = "Spread"; spread.SetAttrs("Width2,ColorBlack");
			var up = MA(spread, 30) + 1.3185 * STD(spread, 30); up.Name = "UZ"; up.SetAttrs("Width2,ColorViolet");
			var dn = MA(spread, 30) - 1.3185 * STD(spread, 30); dn.Name = "LZ"; dn.SetAttrs("Width2,ColorViolet");
			var sp1 = FILLRGN(spread > 0, 0f, spread); sp1.SetAttrs("Brush#50008000");
			var sp2 = FILLRGN(spread < 0, 0f, spread); sp2.SetAttrs("Brush#50800000");
			return new FormulaPackage(new[] { spread, up, dn, sp1, sp2 }, "");
		}

		public override string LongName
		{
			get { return "Osc Spread"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
