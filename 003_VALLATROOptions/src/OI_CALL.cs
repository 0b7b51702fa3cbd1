/*
 * Loads the "CALLOI" extra-data column and returns it together with its MA over a fixed 22 bars,
 * in that order, as a two-series package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class OI_CALL : FormulaBase
	{
		public OI_CALL()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			PREMIUM();
			TIMEFRAMES(">=D");

			var CALLOI = ER_EXTRA_DATA("CALLOI");
			CALLOI.Name="CALLOI";
			// The period 22 is fixed; there are no parameters to change it.
			var CALLOI22 = MA(CALLOI,22);
			CALLOI22.Name="CALLOI22";

			return new FormulaPackage(
				CALLOI,
				CALLOI22,
				"");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
