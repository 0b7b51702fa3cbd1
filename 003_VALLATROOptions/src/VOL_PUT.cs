/*
 * Loads the "PUTVOL" extra-data column and returns it with its MA over a fixed 22 bars, raw series
 * first.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class VOL_PUT : FormulaBase
	{
		public VOL_PUT()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			PREMIUM();
			TIMEFRAMES(">=D");

			var PUTVOL = ER_EXTRA_DATA("PUTVOL");
			PUTVOL.Name="PUTVOL";
			// The period is a literal 22 with no AddParam, the same as in OI_PUT.
			var PUTVOL22 = MA(PUTVOL,22);		
			PUTVOL22.Name="PUTVOL22";

			return new FormulaPackage(
				PUTVOL,
				PUTVOL22,
				"");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
