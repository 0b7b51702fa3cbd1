/*
 * Mirrors CROSSDN_IV_SPREAD_PCTRANK except for the CROSS argument order: two columns keyed "IV"
 * plus DTE1 and DTE2 are differenced, scaled by 100, ranked over PCTRANKPERIOD1 bars, smoothed
 * over MAPERIOD bars and compared with THRESHOLD.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class CROSSUP_IV_SPREAD_PCTRANK : FormulaBase
	{
		public double DTE1, DTE2, PCTRANKPERIOD1, THRESHOLD, MAPERIOD;

		public CROSSUP_IV_SPREAD_PCTRANK()
		{
			AddParam("DTE1", "30", "0", "100", "", FormulaParamType.Period);

			AddParam("DTE2", "120", "0", "120", "", FormulaParamType.Period);

			AddParam("PCTRANKPERIOD1", "252", "0", "10000", "", FormulaParamType.Period);

			AddParam("THRESHOLD", "99", "0", "10000", "", FormulaParamType.Period);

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

			// Scaling by 100 turns a difference of 0.03 into 3; the sign follows IV1 minus IV2.
			var SPREAD = (IV1 - IV2) * 100;
			SPREAD.Name = "SPREAD";

			var RANK = PCTRANK(SPREAD, PCTRANKPERIOD1);
			RANK.Name = "RANK";

			var MARANK = MA(RANK,MAPERIOD);
			MARANK.Name = "MARANK";

			// With MARANK first and THRESHOLD second, this is the one call that differs from the
			// down variant.
			var EVENT = CROSS(MARANK,THRESHOLD);
			EVENT.Name = "EVENT";
			SETHLINE(0);

			return new FormulaPackage(
				EVENT,
				"");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
