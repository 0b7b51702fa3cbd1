/*
 Drop this on a chart to see exactly what the stop called.

 To trade it, choose "Chandelier Exit" from the Simulation's Stop Script list -
 no code needed. This is Chuck LeBeau's Chandelier Exit: the highest high of the
 last N bars, less a multiple of the N-bar Average True Range, used directly as the
 stop price. Unlike the ATR Trailing Stop, the look-back can reach back before the
 entry and the level can move down as the window forgets an old high.
*/

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.Stop
{
	public partial class Chandelier : FormulaBase
	{
		public Chandelier()
		{
			// One N sets both the look-back and the ATR period.
			AddParam("N", "22", "1", "250", "Look-back and ATR period", FormulaParamType.Numeric);
			AddParam("M", "3", "0.1", "20", "ATR multiple", FormulaParamType.Numeric);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// A price level, not a distance: with a 22-bar high of 100, M = 3 and an ATR of 2 the
			// stop is 94. HHV can include bars before entry, so the level can fall.
			var level = HHV(H, N) - M * ATR(N);
			// The stop-level name makes the simulator use this value directly as the stop price.
			level.Name = "SIM_STOPLEVEL";

			return new FormulaPackage(new FormulaData[] { level }, "");
		}

		public override string LongName
		{
			get { return "Chandelier Exit"; }
		}

		public override string Description
		{
			get
			{
				return "Chuck LeBeau's Chandelier Exit: the highest high of the last N bars minus a "
					+ "multiple of the N-bar Average True Range, used directly as the stop price. Unlike "
					+ "the ATR Trailing Stop the look-back can reach back before the entry and the level "
					+ "can move down. Long trades only. Drop this script on a chart to see the exact "
					+ "line the simulation enforced one bar later.";
			}
		}
	}
}
