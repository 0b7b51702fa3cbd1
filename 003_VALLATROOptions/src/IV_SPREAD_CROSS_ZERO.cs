/*
 * Flags the bars where the implied-volatility term spread between two horizons turns from negative
 * to positive. The horizons are chosen by two parameters, which pick the extra-data keys to read.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
	[JalveVel.Edge.UserCategory("Options"), JalveVel.Edge.PremiumScript, Timeframes(Expression = ">=D")]
	public class IV_SPREAD_CROSS_ZERO : FormulaBase
	{
		/// <summary>
		/// Read in Run to build the keys "IV"+DTE1 and "IV"+DTE2.
		/// </summary>
		public double DTE1;
		public double DTE2;
		
		public IV_SPREAD_CROSS_ZERO()
		{
			// The names given here match the DTE1 and DTE2 fields that Run reads.
			AddParam("DTE1","30","0","100");
			AddParam("DTE2","120","0","120");
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PREMIUM();
			TIMEFRAMES(">=D");
			
			// The key is formed from the double's text, so 30 gives "IV30". A fractional value
			// such as 30.5 would give "IV30.5".
			FormulaData IV1 = ER_EXTRA_DATA("IV"+DTE1.ToString());	IV1.Name = "IV1";
			FormulaData IV2 = ER_EXTRA_DATA("IV"+DTE2.ToString());	IV2.Name = "IV2";
			// Example: 0.32 and 0.30 give a SPREAD of 2. The event fires when the shorter
			// horizon's IV moves above the longer one's.
			FormulaData SPREAD = (IV1-IV2)*100;						SPREAD.Name = "SPREAD";	//SPREAD = IV30-IV120.  
			FormulaData EVENT = CROSS(SPREAD,0);					EVENT.Name = "EVENT";	//spread crossing up through zero
			return new FormulaPackage(new FormulaData[] { EVENT },"");
		}
		
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
	}
}
