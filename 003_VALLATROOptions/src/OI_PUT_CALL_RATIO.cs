/*
 * Reads call and put open interest and returns their ratio, put over call, with its 22-bar moving
 * average as a second series for comparison.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
	[JalveVel.Edge.UserCategory("Options"), JalveVel.Edge.PremiumScript, Timeframes(Expression = ">=D")]
	public class OI_PUT_CALL_RATIO : FormulaBase
	{
		public OI_PUT_CALL_RATIO()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PREMIUM();
			TIMEFRAMES(">=D");
			
			FormulaData CALLOI = ER_EXTRA_DATA("CALLOI");		CALLOI.Name = "CALLOI";
			FormulaData PUTOI = ER_EXTRA_DATA("PUTOI");			PUTOI.Name = "PUTOI";
			// Put over call, so values above 1 mean more put open interest. Example: 1500 puts and
			// 1000 calls give 1.5.
			FormulaData RATIO = PUTOI/CALLOI;					RATIO.Name = "RATIO";
			// The moving average lags the raw ratio by a 22-bar window, so crossings between the
			// two returned series show shifts in positioning.
			FormulaData RATIO22 = MA(RATIO,22);					RATIO22.Name = "RATIO22";
 
			return new FormulaPackage(new FormulaData[] {RATIO,RATIO22},"");
		}
		
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
	}
}
