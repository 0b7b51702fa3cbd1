/*
 * Reports how many bars have passed since the close last fell below its N-bar moving average,
 * detected as the average crossing above the close.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_BS_C_XB_MA : FormulaBase
	{
		public double N;

		public HK_BS_C_XB_MA()
		{
			AddParam("N", "9", "4", "200", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData ev = CROSSABOVE(MA(C, this.N), C);
			ev.Name = "Event";
			// Comparing with 1 turns the crossing series into the condition BARSSINCE counts from;
			// that count is the only output.
			FormulaData tmp = BARSSINCE(ev == (FormulaData)1d);
			return new FormulaPackage(new FormulaData[]
			{
				tmp
			}, "");
		}

		public override string LongName
		{
			get
			{
				return "BARSSINCE";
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
