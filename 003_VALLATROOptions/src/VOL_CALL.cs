/*
 * Loads the "CALLVOL" extra-data column and returns it with its MA over a fixed 22 bars, raw
 * series first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class VOL_CALL : FormulaBase
	{
		public VOL_CALL()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			PREMIUM();
			TIMEFRAMES(">=D");

			var CALLOI = ER_EXTRA_DATA("CALLOI");
			CALLOI.Name="CALLOI";
			// The "CALLVOL" key selects the series this formula returns, and the 22-bar period
			// below has no parameter.
			var CALLVOL = ER_EXTRA_DATA("CALLVOL");
			CALLVOL.Name="CALLVOL";
			var CALLOI22 = MA(CALLOI,22);
			CALLOI22.Name="CALLOI22";
			var CALLVOL22 = MA(CALLVOL,22);		
			CALLVOL22.Name="CALLVOL22";

			return new FormulaPackage(
				CALLVOL,
				CALLVOL22,
				"");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
