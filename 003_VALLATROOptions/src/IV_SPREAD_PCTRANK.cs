/*
 * Computes the same SPREAD, RANK and MARANK chain as the two spread crossing formulas but returns
 * MARANK itself instead of a CROSS event, so it has no THRESHOLD parameter.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class IV_SPREAD_PCTRANK : FormulaBase
	{
		public double DTE1, DTE2, PCTRANKPERIOD1, MAPERIOD;

		public IV_SPREAD_PCTRANK()
		{
			AddParam("DTE1", "30", "0", "100", "", FormulaParamType.Period);

			AddParam("DTE2", "120", "0", "120", "", FormulaParamType.Period);

			// PCTRANKPERIOD1 sets the window for RANK and MAPERIOD sets the window for MARANK.
			AddParam("PCTRANKPERIOD1", "252", "0", "10000", "", FormulaParamType.Period);

			AddParam("MAPERIOD", "5", "1", "10000", "", FormulaParamType.Period);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			///INITIAL
			PREMIUM();
			TIMEFRAMES(">=D");	
			///CALCS
			var IV1 = ER_EXTRA_DATA("IV" + DTE1.ToString() );
			IV1.Name = "IV1";
			var IV2 = ER_EXTRA_DATA("IV" + DTE2.ToString() );
			IV2.Name = "IV2";

			// The spread is IV1 minus IV2 times 100, so 0.20 and 0.24 give -4, a negative value
			// whenever IV2 is larger.
			var SPREAD = (IV1 - IV2) * 100;
			SPREAD.Name = "SPREAD";

			var RANK = PCTRANK(SPREAD, PCTRANKPERIOD1);
			RANK.Name = "RANK";

			var MARANK = MA(RANK,MAPERIOD);
			MARANK.Name = "MARANK";

			SETHLINE(0);

			return new FormulaPackage(
				MARANK,
				"");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
