/*
 * Adds call and put open interest into one total and returns it along with its 22-bar moving
 * average, so the current level can be compared with its recent norm.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
	[JalveVel.Edge.UserCategory("Options"), JalveVel.Edge.PremiumScript, Timeframes(Expression = ">=D")]
	public class OI_TOTAL : FormulaBase
	{
		public OI_TOTAL()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PREMIUM();
			TIMEFRAMES(">=D");
			
			FormulaData CALLOI = ER_EXTRA_DATA("CALLOI");		CALLOI.Name = "CALLOI";
			FormulaData PUTOI = ER_EXTRA_DATA("PUTOI");			PUTOI.Name = "PUTOI";
			// Example: 1000 calls plus 1500 puts give a TOTAL of 2500.
			FormulaData TOTAL = CALLOI + PUTOI;					TOTAL.Name = "TOTAL";
			// The MA(…,22) smooths over 22 bars, so TOTAL above TOTAL22 means open interest is
			// running above its recent average.
			FormulaData TOTAL22 = MA(TOTAL,22);					TOTAL22.Name = "TOTAL22";
 
			return new FormulaPackage(new FormulaData[] {TOTAL,TOTAL22},"");
		}
		
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
	}
}
