/*
 Present in the Simulation's Stop Script or Target Script lists, and selected in the menu.
 The ATR distance from entry, in price terms. Pick it as the Stop Script if the loss
 limit is an ATR stop, or as the Target Script if the profit limit is one, with either
 multiple set on that side. The ATR is taken as it stands when the stop first goes live:
 the entry bar's if the order is an At Close, the signal bar's if the entry waits for
 the next open, because in each case that was the last bar of data known in time.
*/

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.Stop
{
	public partial class ATR : FormulaBase
	{
		public ATR()
		{
			// M is a multiple, not a price, and ranges from 0.1 to 20.
			AddParam("M", "2", "0.1", "20", "ATR multiple", FormulaParamType.Numeric);
			AddParam("N", "14", "1", "250", "ATR period", FormulaParamType.Numeric);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// The simulator treats this as a distance from the fill, not a price: with M = 2 and
			// an ATR of 1.5 the stop sits 3.0 below a long entry.
			var stop = M * ATR(N);
			// The output name is how the simulator finds the line, so renaming it detaches the
			// stop.
			stop.Name = "SIM_STOPDISTANCE";

			// The same multiple away from the fill is the profit target if this
			// is also the Target Script - the simulator simply takes whichever
			// script it's pointed at, it knows nothing about which side it's for
			var target = M * ATR(N);
			// Both lines are always emitted, so one script serves as either the Stop or the Target
			// Script.
			target.Name = "SIM_TARGETDISTANCE";

			return new FormulaPackage(
				new FormulaData[] { stop, target },
				"");
		}

		public override string LongName
		{
			get
			{
				return "ATR Distance Stop / Target";
			}
		}

		public override string Description
		{
			get
			{
				return "A stop (and target) a multiple of the Average True Range away from the entry price, fixed for the life of the trade. The ATR used is the one in force when the stop first goes live: the entry bar for an entry at the close, the signal bar for an entry at the next open. Choose it as the Stop Script for an ATR stop loss and as the Target Script for an ATR profit target, with its own multiple for each.";
			}
		}
	}
}
