/*
 * Returns one series, the "PUTVOL" extra-data column divided by the "CALLVOL" column on each bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class VOL_PUT_CALL_RATIO : FormulaBase
	{
		public VOL_PUT_CALL_RATIO()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			///INITIAL
			PREMIUM();
			TIMEFRAMES(">=D");

			///CALCS
			var CALLVOL = ER_EXTRA_DATA("CALLVOL");
			CALLVOL.Name="CALLVOL";		
			var PUTVOL = ER_EXTRA_DATA("PUTVOL");
			PUTVOL.Name="PUTVOL";
			// PUTVOL is the numerator: PUTVOL 1500 and CALLVOL 1000 give 1.5, and any value below
			// 1 means PUTVOL is the smaller.
			var RATIO = PUTVOL/CALLVOL;
			RATIO.Name = "RATIO";

			return new FormulaPackage(
				RATIO,
				"");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
