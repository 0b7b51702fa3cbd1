/*
 * Reports how many bars have passed since the close last crossed above its N-bar moving average,
 * the mirror of the crossing-below counter.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_BS_C_XO_MA : FormulaBase
	{
		public double N;

		public HK_BS_C_XO_MA()
		{
			AddParam("N", "9", "4", "200", "", FormulaParamType.Integer);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// Close is the first argument, so the event fires when price rises through the
			// average; swapping the arguments gives the downward case.
			FormulaData ev = CROSSABOVE(C, MA(C, this.N));
			ev.Name = "Event";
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
