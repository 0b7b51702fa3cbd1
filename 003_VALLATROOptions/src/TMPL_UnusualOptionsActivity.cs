/*
 * Gathers call and put extra-data columns into one package of 20 series: four raw columns,
 * call-plus-put totals, a fixed 22-bar MA of each raw column, one-bar relative changes of the raw
 * columns and totals, and four peak-strike columns passed through unchanged.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Options
{
	[UserCategory("Options")]
	[PremiumScript]
	[Timeframes(Expression = ">=D")]
	public class TMPL_UnusualOptionsActivity : FormulaBase
	{
		public TMPL_UnusualOptionsActivity()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			///INITIAL
			PREMIUM();
			TIMEFRAMES(">=D");

			///CALCS
			var CALLOI = ER_EXTRA_DATA("CALLOI");
			CALLOI.Name="CALLOI";
			var CALLVOL = ER_EXTRA_DATA("CALLVOL");
			CALLVOL.Name="CALLVOL";
			var PUTOI = ER_EXTRA_DATA("PUTOI");
			PUTOI.Name="PUTOI";
			var PUTVOL = ER_EXTRA_DATA("PUTVOL");
			PUTVOL.Name="PUTVOL";

			var OI = CALLOI + PUTOI; //total is call and put
			OI.Name = "OI";
			var VOL = CALLVOL + PUTVOL; //total is call and put
			VOL.Name = "VOL";
			
			var CALLOIMA = MA(CALLOI,22);
			// Display names differ from variable names: CALLOIMA is shown as "MACALLOI".
			CALLOIMA.Name = "MACALLOI";
			var CALLVOLMA = MA(CALLVOL,22);
			CALLVOLMA.Name = "MACALLVOL";
			var PUTOIMA = MA(PUTOI,22);
			PUTOIMA.Name = "MAPUTOI";
			var PUTVOLMA = MA(PUTVOL,22);
			PUTVOLMA.Name = "MAPUTVOL";
			
			// Each diff is the value divided by REF of itself at 1d, minus 1, so 1100 against 1000
			// gives 0.1.
			var CALLOIdiff = CALLOI/REF(CALLOI,1d) - 1d;
			CALLOIdiff.Name = "DIFFCALLOI";
			var CALLVOLdiff = CALLVOL/REF(CALLVOL,1d) - 1d;
			CALLVOLdiff.Name = "DIFFCALLVOL";
			var PUTOIdiff = PUTOI/REF(PUTOI,1d) - 1d;
			PUTOIdiff.Name = "DIFFPUTOI";
			var PUTVOLdiff = PUTVOL/REF(PUTVOL,1d) - 1d;
			PUTVOLdiff.Name = "DIFFPUTVOL";
			
			// Totals are changed as sums, not averaged from the parts: call 1100 over 1000 and put
			// 500 over 1000 give 0.1 and -0.5 separately, but OI 1600 over 2000 gives -0.2.
			var OIdiff = OI/REF(OI,1d) - 1d;
			OIdiff.Name = "DIFFOI";
			var VOLdiff = VOL/REF(VOL,1d) - 1d;
			VOLdiff.Name = "DIFFVOL";
			
			var CALLOIPEAKSTRIKE = ER_EXTRA_DATA("CALLOIPEAKSTRIKE");
			CALLOIPEAKSTRIKE.Name="CALLOIPEAKSTRIKE";
			var PUTOIPEAKSTRIKE = ER_EXTRA_DATA("PUTOIPEAKSTRIKE");
			PUTOIPEAKSTRIKE.Name="PUTOIPEAKSTRIKE";
			var CALLVOLPEAKSTRIKE = ER_EXTRA_DATA("CALLVOLPEAKSTRIKE");
			CALLVOLPEAKSTRIKE.Name="CALLVOLPEAKSTRIKE";
			var PUTVOLPEAKSTRIKE = ER_EXTRA_DATA("PUTVOLPEAKSTRIKE");
			PUTVOLPEAKSTRIKE.Name="PUTVOLPEAKSTRIKE";

			// The package order is raw columns, totals, MAs, diffs, then peak strikes.
			return new FormulaPackage(
				CALLOI,
				CALLVOL,
				PUTOI,
				PUTVOL,
				OI,
				VOL,
				CALLOIMA,
				CALLVOLMA,
				PUTOIMA,
				PUTVOLMA,
				CALLOIdiff,
				CALLVOLdiff,
				PUTOIdiff,
				PUTVOLdiff,
				OIdiff,
				VOLdiff,
			    CALLOIPEAKSTRIKE,
				PUTOIPEAKSTRIKE,
				CALLVOLPEAKSTRIKE,
				PUTVOLPEAKSTRIKE,
				"");
		}

		public override string LongName { get { return ""; } }
		public override string Description { get { return ""; } }
	}
}
