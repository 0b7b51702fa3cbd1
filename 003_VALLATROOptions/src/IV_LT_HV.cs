/*
 * Returns EVENT, a comparison of the extra-data column "IV30" with a volatility series built from
 * C over a fixed 22-bar window.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class IV_LT_HV : FormulaBase
	{
	
		public IV_LT_HV()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			///INITIAL
			PREMIUM();
			TIMEFRAMES(">=D");
			///CALCS
			var IV = ER_EXTRA_DATA("IV30");
			IV.Name = "IV";

			var PCTCHG = (C - REF(C,1d)) / REF(C,1d);
			PCTCHG.Name = "PCTCHG";
			// Unlike HV_PCTRANK_DIFF, HV here is also multiplied by 100, so an STDP of 0.02 gives
			// about 31.75.
			var HV = STDP(PCTCHG, 22d) * 15.87451d * 100;
			HV.Name = "HV";			
			var EVENT = IV < HV;
			EVENT.Name = "EVENT";
		
			return new FormulaPackage(
				EVENT,
				"");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
