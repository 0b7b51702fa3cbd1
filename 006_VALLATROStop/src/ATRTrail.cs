/*
 A trailing stop a multiple of the ATR below the highest high since entry.

 It only moves the way the stop moves: the ATR feeding it is being enforced for
 that bar already, so a wider ATR just loosens nothing.
*/

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.Stop
{
	public partial class ATRTrail : FormulaBase
	{
		public ATRTrail()
		{
			AddParam("M", "3", "0.1", "20", "ATR multiple", FormulaParamType.Numeric);
			AddParam("N", "14", "1", "250", "ATR period", FormulaParamType.Numeric);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// A distance under the highest high since entry: with M = 3 and an ATR of 2, a high of
			// 50 gives a stop at 44.
			var stop = M * ATR(N);
			// This name marks the value as a trailing distance, so the simulator applies the
			// tighten-only rule rather than using it as a fixed stop.
			stop.Name = "SIM_TRAILDISTANCE";

			return new FormulaPackage(new FormulaData[] { stop }, "");
		}

		public override string LongName
		{
			get { return "ATR Trailing Stop"; }
		}

		public override string Description
		{
			get
			{
				return
					"A trailing stop a multiple of the Average True Range below the highest high "
					+ "since entry (above the lowest low for a short). The stop only ever tightens: "
					+ "when the ATR widens the level stays where it was. Set from the previous bar's "
					+ "data, the way a trader updates stops each evening.";
			}
		}
	}
}
