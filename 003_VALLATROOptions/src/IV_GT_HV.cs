/*
 * Returns a per-bar condition that is true wherever 30-day implied volatility exceeds annualized
 * 22-bar historical volatility. It is true on every such bar, not only on a crossing bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
	[JalveVel.Edge.UserCategory("Options"), JalveVel.Edge.PremiumScript, Timeframes(Expression = ">=D")]
	public class IV_GT_HV : FormulaBase
	{
		public IV_GT_HV()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PREMIUM();
			TIMEFRAMES(">=D");
			
			FormulaData IV = ER_EXTRA_DATA("IV30");		IV.Name = "IV";					//IV = 30DTE IV * 100.  30 DTE == "duration"
			FormulaData PCTCHG = (C - REF(C,1))/REF(C,1);		PCTCHG.Name = "PCTCHG";
			// The ×15.87451 (√252) and ×100 scaling lets HV be compared directly with the unscaled
			// IV30.
			FormulaData HV = STDP(PCTCHG,22)*15.87451*100;		HV.Name = "HV";					//HV = 22d return volatility annualized
 
			// Example: a daily deviation of 0.02 gives HV ≈ 31.75, so an IV30 of 35 makes EVENT
			// true on that bar.
			FormulaData EVENT = IV > HV;						EVENT.Name = "EVENT";			//IV above HV
			
			return new FormulaPackage(new FormulaData[] { EVENT },"");
		}
		
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
	}
}
