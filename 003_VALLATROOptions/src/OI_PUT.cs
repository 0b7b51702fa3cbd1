/*
 * Loads the "PUTOI" extra-data column and returns it with its MA over a fixed 22 bars as a
 * two-series package, raw series first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class OI_PUT : FormulaBase
	{
		public OI_PUT()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			PREMIUM();
			TIMEFRAMES(">=D");

			var PUTOI = ER_EXTRA_DATA("PUTOI");
			PUTOI.Name="PUTOI";
			// No AddParam call exists, so the 22-bar period can only be changed here.
			var PUTOI22 = MA(PUTOI,22);		
			PUTOI22.Name="PUTOI22";

			return new FormulaPackage(
				PUTOI,
				PUTOI22,
				"");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
