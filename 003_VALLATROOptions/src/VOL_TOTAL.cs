/*
 * Adds call and put option volume into one total and returns it with its 22-bar moving average, so
 * today's activity can be compared with its recent norm.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.Options
{
	[JalveVel.Edge.UserCategory("Options"), JalveVel.Edge.PremiumScript, Timeframes(Expression = ">=D")]
	public class VOL_TOTAL : FormulaBase
	{
		public VOL_TOTAL()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			PREMIUM();
			TIMEFRAMES(">=D");
			
			FormulaData CALLVOL = ER_EXTRA_DATA("CALLVOL");		CALLVOL.Name = "CALLVOL";
			FormulaData PUTVOL = ER_EXTRA_DATA("PUTVOL");		PUTVOL.Name = "PUTVOL";
			// Example: 4000 call contracts plus 2500 put contracts give a TOTAL of 6500.
			FormulaData TOTAL = CALLVOL + PUTVOL;				TOTAL.Name = "TOTAL";
			// Over a 22-bar window, TOTAL above TOTAL22 means option volume is running above its
			// recent average.
			FormulaData TOTAL22 = MA(TOTAL,22);					TOTAL22.Name = "TOTAL22";
			
			return new FormulaPackage(new FormulaData[] {TOTAL,TOTAL22},"");
		}
		
        public override string LongName { get { return ""; } }
        public override string Description { get { return ""; } }
	}
}
