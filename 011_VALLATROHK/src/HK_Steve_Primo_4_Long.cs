/*
 * Flags long entries in two steps. A setup bar closes above M50 plus 0.382 of the 20-bar close
 * deviation, has its own or the previous low matching the lowest low of the five prior bars, and
 * closes in the top quarter of its range. The following bar triggers if its high exceeds the setup
 * bar's high. DataProvider must be set from DP before prices are read.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Steve_Primo_4_Long : FormulaBase
	{

		public HK_Steve_Primo_4_Long() : base()
		{

		}


		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData M50 = SMA(CLOSE, 50);
			M50.Name = "M50";
			FormulaData UB = M50 + .382 * STD(CLOSE, 20);
			UB.Name = "UB";
			FormulaData LB = M50 - .382 * STD(CLOSE, 20);
			LB.Name = "LB";
			FormulaData TUp = CLOSE > UB;
			TUp.Name = "TUp";
			FormulaData TDn = CLOSE < LB;
			TDn.Name = "TDn";
			FormulaData LL5 = LLV(REF(LOW, 1), 5);
			LL5.Name = "LL5";
			FormulaData HH5 = HHV(REF(HIGH, 1), 5);
			HH5.Name = "HH5";
			// LL5 spans only the five bars before this one, so a new lower low on this bar counts
			// only when the previous bar's low also equals LL5.
			FormulaData PullB = IF(LOW == LL5 | REF(LOW, 1) == LL5, 1, 0);
			PullB.Name = "PullB";
			FormulaData Bounce = IF(HIGH == HH5 | REF(HIGH, 1) == HH5, 1, 0);
			Bounce.Name = "Bounce";
			FormulaData Rng = HIGH - LOW;
			Rng.Name = "Rng";
			// L 10 and H 14 give Rng 4 and a threshold of 13, so a close of 13.5 counts. When HIGH
			// equals LOW, the test reduces to CLOSE > LOW.
			FormulaData LongCndl = IF(CLOSE > LOW + Rng * .75, 1, 0);
			LongCndl.Name = "LongCndl";
			FormulaData ShortCndl = IF(CLOSE < LOW + Rng * .25, 1, 0);
			ShortCndl.Name = "ShortCndl";
			// PullB and LongCndl are 0 or 1, so the sum reaches 3 only when TUp contributes 1
			// alongside both.
			FormulaData SetupLong = IF((TUp + PullB + LongCndl) == 3, 1, 0);
			SetupLong.Name = "SetupLong";
			FormulaData SetupShort = IF((TDn + Bounce + ShortCndl) == 3, 1, 0);
			SetupShort.Name = "SetupShort";
			// Reading the setup one bar back compares the trigger bar's high with the setup bar's
			// own high.
			FormulaData TriggerLong = IF(REF(SetupLong, 1) == 1 & HIGH > REF(HIGH, 1), 1, 0);
			TriggerLong.Name = "TriggerLong";
			FormulaData TriggerShort = IF(REF(SetupShort, 1) == 1 & LOW < REF(LOW, 1), 1, 0);
			TriggerShort.Name = "TriggerShort";
			FormulaData Event = TriggerLong == 1;
			Event.Name = "Event";
			Event.SetAttrs("width2,ColorGreen");
			return new FormulaPackage(new[] { Event },"");

		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
