/*
 * Same chain as CROSSDN_IV_PCTRANK: the column keyed "IV" plus DTE1 is ranked with PCTRANK over
 * PCTRANKPERIOD1 bars and smoothed with MA over MAPERIOD bars, and only EVENT is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class CROSSUP_IV_PCTRANK : FormulaBase
	{
		/// <summary>
		/// These fields are read in Run and assigned nowhere in the shown code; each one matches a
		/// name given to AddParam.
		/// </summary>
		public double DTE1, PCTRANKPERIOD1, THRESHOLD, MAPERIOD;

		public CROSSUP_IV_PCTRANK()
		{
			AddParam("DTE1", "30", "0", "100", "", FormulaParamType.Period);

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
	
			var RANK = PCTRANK(IV1, PCTRANKPERIOD1);
			RANK.Name = "RANK";

			var MARANK = MA(RANK,MAPERIOD);
			MARANK.Name = "MARANK";

			// MARANK comes first and THRESHOLD second, the reverse of the down variant.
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
