/*
 * Builds a single event series from ten money flow index readings taken over windows of 13 to 130
 * bars in steps of 13. Each bar's typical price times volume is counted as positive or negative
 * flow depending on whether the typical price rose from the previous bar. Each window's index is
 * reduced to a 0 or 1 vote on whether it is at least 50. The votes are scaled into a 0 to 100
 * score, smoothed over three bars, and only the points where the score crosses below its smoothed
 * line are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index_13_Thru_130_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Money_Flow_Index_13_Thru_130_XBS()
			: base()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series below is built, so every price and volume series in this
			// run is read after DP is in place.
			this.DataProvider = DP;

			FormulaData TP = (HIGH + LOW + CLOSE) / 3.0;
			TP.Name = "TP";
			FormulaData LTP = REF(TP, 1);
			LTP.Name = "LTP";
			FormulaData MF = TP * V;
			MF.Name = "MF";
			FormulaData PMF = IF(TP > LTP, MF, 0);
			PMF.Name = "PMF";
			// Because this test is the complement of the one above, each bar's flow lands in
			// exactly one of PMF and NMF, and an unchanged typical price counts as negative.
			FormulaData NMF = IF(TP <= LTP, MF, 0);
			NMF.Name = "NMF";
			// Both averages span the same 13 bars, so their ratio equals the ratio of the summed
			// positive and negative flows.
			FormulaData MR5 = MA(PMF, 13) / MA(NMF, 13);
			MR5.Name = "MR5";
			// MR of 3 gives 100 - 100/4 = 75, and MR of 1 gives exactly 50.
			FormulaData MFI5 = 100 - 100 / (1 + MR5);
			MFI5.Name = "MFI5";
			FormulaData MR10 = MA(PMF, 26) / MA(NMF, 26);
			MR10.Name = "MR10";
			FormulaData MFI10 = 100 - 100 / (1 + MR10);
			MFI10.Name = "MFI10";
			FormulaData MR15 = MA(PMF, 39) / MA(NMF, 39);
			MR15.Name = "MR15";
			FormulaData MFI15 = 100 - 100 / (1 + MR15);
			MFI15.Name = "MFI15";
			FormulaData MR20 = MA(PMF, 52) / MA(NMF, 52);
			MR20.Name = "MR20";
			FormulaData MFI20 = 100 - 100 / (1 + MR20);
			MFI20.Name = "MFI20";
			FormulaData MR25 = MA(PMF, 65) / MA(NMF, 65);
			MR25.Name = "MR25";
			FormulaData MFI25 = 100 - 100 / (1 + MR25);
			MFI25.Name = "MFI25";
			FormulaData MR30 = MA(PMF, 78) / MA(NMF, 78);
			MR30.Name = "MR30";
			FormulaData MFI30 = 100 - 100 / (1 + MR30);
			MFI30.Name = "MFI30";
			FormulaData MR35 = MA(PMF, 91) / MA(NMF, 91);
			MR35.Name = "MR35";
			FormulaData MFI35 = 100 - 100 / (1 + MR35);
			MFI35.Name = "MFI35";
			FormulaData MR40 = MA(PMF, 104) / MA(NMF, 104);
			MR40.Name = "MR40";
			FormulaData MFI40 = 100 - 100 / (1 + MR40);
			MFI40.Name = "MFI40";
			FormulaData MR45 = MA(PMF, 117) / MA(NMF, 117);
			MR45.Name = "MR45";
			FormulaData MFI45 = 100 - 100 / (1 + MR45);
			MFI45.Name = "MFI45";
			FormulaData MR50 = MA(PMF, 130) / MA(NMF, 130);
			MR50.Name = "MR50";
			FormulaData MFI50 = 100 - 100 / (1 + MR50);
			MFI50.Name = "MFI50";
			// MFI is at least 50 exactly when MR is at least 1, that is, when average positive
			// flow at least matches average negative flow.
			FormulaData A5 = IF(MFI5 >= 50, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(MFI10 >= 50, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(MFI15 >= 50, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(MFI20 >= 50, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(MFI25 >= 50, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(MFI30 >= 50, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(MFI35 >= 50, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(MFI40 >= 50, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(MFI45 >= 50, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(MFI50 >= 50, 1, 0);
			A50.Name = "A50";
			// Ten 0/1 votes times 10 give a score from 0 to 100 in steps of 10; seven windows at
			// or above 50 give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Event is the only series placed in the returned package, so Total and TotalA feed
			// this test but are not outputs themselves.
			FormulaData Event = CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorRed");

			return new FormulaPackage(
				new FormulaData[] { Event },
				""
			);
		}
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
