/*
 * Derives two volatility series from one bar-to-bar change series, ranks each with PCTRANK over
 * its own window, and returns their difference; HVPERIOD1 and PCTRANKPERIOD1 drive the first
 * branch, HVPERIOD2 and PCTRANKPERIOD2 the second.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class HV_PCTRANK_DIFF : FormulaBase
	{
		public double HVPERIOD1, HVPERIOD2, PCTRANKPERIOD1, PCTRANKPERIOD2;

		public HV_PCTRANK_DIFF()
		{
			AddParam("HVPERIOD1", "22", "1", "10000", "", FormulaParamType.Period);
			AddParam("HVPERIOD2", "22", "1", "10000", "", FormulaParamType.Period);
			AddParam("PCTRANKPERIOD1", "252", "1", "10000", "", FormulaParamType.Period);
			AddParam("PCTRANKPERIOD2", "22", "1", "10000", "", FormulaParamType.Period);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			///INITIAL
			PREMIUM();
			TIMEFRAMES(">=D");
			///HISTORICAL VOL
			var PCTCHG = (C - REF(C,1d)) / REF(C,1d);
			// With C at 100 and REF(C,1d) at 98, PCTCHG is 2/98, about 0.0204.
			PCTCHG.Name = "PCTCHG";
			// STDP output is multiplied by 15.87451, so 0.01 becomes 0.1587451.
			var HV1 = STDP(PCTCHG, HVPERIOD1) * 15.87451d;
			HV1.Name = "HV1";
			var HV2 = STDP(PCTCHG, HVPERIOD2) * 15.87451d;
			HV2.Name = "HV2";
			var PCTRANK1 = PCTRANK( HV1, PCTRANKPERIOD1 );
			PCTRANK1.Name = "PCT_RANK1";
			var PCTRANK2 = PCTRANK( HV2, PCTRANKPERIOD2 );
			PCTRANK2.Name = "PCT_RANK2";
			// Ranks of 0.8 and 0.3 give a DIFF of 0.5.
			var DIFF= PCTRANK1 - PCTRANK2;
			DIFF.Name = "DIFF";
	
			return new FormulaPackage(
				DIFF,
				"");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
