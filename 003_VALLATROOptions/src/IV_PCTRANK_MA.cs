/*
 * Loads the extra-data column keyed "IV" plus DTE, divides it by 100, ranks it with PCTRANK over
 * PCTRANKPERIOD bars, and returns that rank after MA over MAPERIOD bars; no event or threshold is
 * involved.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class IV_PCTRANK_MA : FormulaBase
	{
		public double DTE, PCTRANKPERIOD, MAPERIOD;

		public IV_PCTRANK_MA()
		{
			AddParam("DTE", "30", "3", "720", "", FormulaParamType.Period);

			AddParam("PCTRANKPERIOD", "252", "1", "10000", "", FormulaParamType.Period);

			AddParam("MAPERIOD", "5", "1", "10000", "", FormulaParamType.Period);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			///INITIAL
			PREMIUM();
			TIMEFRAMES(">=D");	
			///CALCS
			var IV = ER_EXTRA_DATA("IV" + DTE.ToString() ) / 100;
			// DTE at 45 selects "IV45", and a value of 30 there becomes 0.3.
			IV.Name = "IV";
			var RANK = PCTRANK(IV, PCTRANKPERIOD);
			RANK.Name = "PCT_RANK";
			var MARANK = MA(RANK,MAPERIOD);
			MARANK.Name = "MA_RANK";

			return new FormulaPackage(
				MARANK,
				"");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
