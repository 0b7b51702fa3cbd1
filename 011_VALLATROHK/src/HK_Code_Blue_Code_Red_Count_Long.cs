/*
 * Flags bars where an up count crosses above a down count. Each count sums four votes. Two votes
 * are the signs of a fast and a slow exponential average of volume times the one-bar close change.
 * The other two are weekly and daily flags read by name from another formula.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Code_Blue_Code_Red_Count_Long : FormulaBase 
	{
		public double FN1, FN2;

		public HK_Code_Blue_Code_Red_Count_Long() : base() {
			AddParam("FN1", "2", "0", "100");
			AddParam("FN2", "13", "0", "200");
		}

		public override string LongName {
			get { return "Event"; }
		}

		public override string Description {
			get { return ""; }
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData RAW = V * (C - REF(C, 1)); RAW.Name = "RAW";
			FormulaData FFI = EMA(RAW, FN1); FFI.Name = "FFI";
			FormulaData SFI = EMA(RAW, FN2); SFI.Name = "SFI";

			FormulaData FastUp = IF(FFI > 0, 1, 0); FastUp.Name = "FastUp";
			FormulaData FastDn = IF(FFI < 0, 1, 0); FastDn.Name = "FastDn";
			FormulaData SlowUp = IF(SFI > 0, 1, 0); SlowUp.Name = "SlowUp";
			FormulaData SlowDn = IF(SFI < 0, 1, 0); SlowDn.Name = "SlowDn";

			FormulaData WeeklyUp = FML(DP, "Bongo[BongoUp]#WEEK1"); WeeklyUp.Name = "WeeklyUp";
			FormulaData WeeklyDn = FML(DP, "Bongo[BongoDn]#WEEK1"); WeeklyDn.Name = "WeeklyDn";
			FormulaData DailyUp = FML(DP, "Bongo[BongoUp]#DAY1"); DailyUp.Name = "DailyUp";
			FormulaData DailyDn = FML(DP, "Bongo[BongoDn]#DAY1"); DailyDn.Name = "DailyDn";

			// With 0-or-1 flags, each count runs from 0 to 4. An average of exactly zero adds to
			// neither count.
			FormulaData CDR = DailyDn + WeeklyDn + FastDn + SlowDn; CDR.Name = "CDR"; CDR.SetAttrs("Width2,ColorRed");
			FormulaData CDB = DailyUp + WeeklyUp + FastUp + SlowUp; CDB.Name = "CDB"; CDB.SetAttrs("Width2,ColorBlue");

			// Uses the blue count as the first argument, so the event marks blue rising above red.
			// For example, blue 1 under red 2 on one bar, then blue 3 over red 1 on the next.
			FormulaData Event = CROSSABOVE(CDB, CDR); Event.Name = "Event"; Event.SetAttrs("Width2,ColorBlue");

			// The counts themselves are not returned; only the crossing series is.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	}
}
