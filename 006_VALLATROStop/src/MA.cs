/*
 A moving average used as the stop price directly.

 This is the third way a stop can work and the simplest: there is no market order at
 all, just a level. A long exits when the low reaches it (the higher of the level and
 the open on a gap down), a short when the high reaches it (the lower of the level and
 the open on a gap up, since a book order can sit above price on the downgoing leg).

 The same script is both lines. Pick it as the Stop Script and the low has to reach the
 one-bar-old average; pick it as the Target Script and the high has to reach it.
*/

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.Stop
{
	public partial class MA : FormulaBase
	{
		public MA()
		{
			// Allows up to 1000 bars, far more than the other scripts' 250.
			AddParam("N", "20", "1", "1000", "Moving average period", FormulaParamType.Numeric);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// A simple average of closes used as the price itself, not a distance; a long exits
			// once the low reaches the previous bar's value.
			var stop = MA(C, N);
			stop.Name = "SIM_STOPLEVEL";

			// The same level the other way round is the profit target if this
			// is also the Target Script
			var target = MA(C, N);
			// The identical series under the target-level name, so the same script works as the
			// Target Script, with the high having to reach it.
			target.Name = "SIM_TARGETLEVEL";

			return new FormulaPackage(
				new FormulaData[] { stop, target },
				"");
		}

		public override string LongName
		{
			get { return "Moving Average Stop / Target"; }
		}

		public override string Description
		{
			get
			{
				return
					"The N-bar simple moving average of the close used directly as the stop price "
					+ "(a long exits when the low reaches the previous bar's average) or, as a "
					+ "Target Script, as the profit target. Works for both sides.";
			}
		}
	}
}
