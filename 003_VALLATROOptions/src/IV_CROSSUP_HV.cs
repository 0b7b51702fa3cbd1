/*
 * Compares 30-day implied volatility with 22-bar historical volatility of close-to-close returns.
 * It returns only the bars where IV rises through HV.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
	[JalveVel.Edge.UserCategory("Options"), JalveVel.Edge.PremiumScript, Timeframes(Expression = ">=D")]
	public class IV_CROSSUP_HV : FormulaBase
	{
		public IV_CROSSUP_HV()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PREMIUM();
			TIMEFRAMES(">=D");
			
			FormulaData IV = ER_EXTRA_DATA("IV30");		IV.Name = "IV";					//IV = 30DTE IV * 100.  30 DTE == "duration"
			FormulaData PCTCHG = (C - REF(C,1))/REF(C,1);		PCTCHG.Name = "PCTCHG";
			// √252 ≈ 15.87451 annualizes the daily deviation and ×100 matches IV30's percent
			// scale. Example: a daily deviation of 0.02 gives HV ≈ 31.75.
			FormulaData HV = STDP(PCTCHG,22)*15.87451*100;		HV.Name = "HV";					//HV = 22d return volatility annualized
 
			// Swapping the arguments would give the opposite event, matching IV_CROSSDOWN_HV.
			FormulaData EVENT = CROSS(IV,HV); 					EVENT.Name = "EVENT";			//IV crossing up HV
			
			return new FormulaPackage(new FormulaData[] { EVENT },"");
		}
		
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
	}
}
