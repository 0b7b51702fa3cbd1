/*
 * Turns each bar's high, low, close and volume into a money flow index at ten lookback lengths,
 * from 7 to 70 bars. It then counts how many of those indexes sit at or above 50 and scales the
 * count to a 0 to 100 score. The score and its 3-bar average feed a cross-below test, and that
 * event series is the only one Run returns. DataProvider is assigned before any price series is
 * referenced.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index_7_Thru_70_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Money_Flow_Index_7_Thru_70_XBS() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before the series below are built from HIGH, LOW, CLOSE and V.
			DataProvider = DP;

			FormulaData TP = (HIGH + LOW + CLOSE) / 3.0; TP.Name = "TP";
			// This is the previous bar's typical price, so each bar's flow can be classed by
			// whether TP rose from it.
			FormulaData LTP = REF(TP, 1.0); LTP.Name = "LTP";

			FormulaData MF = TP * V; MF.Name = "MF";
			// Because the test is a strict >, a bar with an unchanged typical price goes to NMF,
			// so each bar lands in exactly one of the two series.
			FormulaData PMF = IF(TP > LTP, MF, 0); PMF.Name = "PMF";
			FormulaData NMF = IF(TP <= LTP, MF, 0); NMF.Name = "NMF";

			// The two 7-bar averages share a divisor, so their ratio equals the ratio of the 7-bar
			// sums. The periods below step by 7 up to 70.
			FormulaData MR5 = MA(PMF, 7.0) / MA(NMF, 7.0); MR5.Name = "MR5";
			// Maps the ratio into 0 to 100: MR 1 gives 50, MR 3 gives 100 - 25 = 75, and MR near 0
			// gives a value near 0.
			FormulaData MFI5 = 100 - 100 / (1 + MR5); MFI5.Name = "MFI5";

			FormulaData MR10 = MA(PMF, 14.0) / MA(NMF, 14.0); MR10.Name = "MR10";
			FormulaData MFI10 = 100 - 100 / (1 + MR10); MFI10.Name = "MFI10";

			FormulaData MR15 = MA(PMF, 21.0) / MA(NMF, 21.0); MR15.Name = "MR15";
			FormulaData MFI15 = 100 - 100 / (1 + MR15); MFI15.Name = "MFI15";

			FormulaData MR20 = MA(PMF, 28.0) / MA(NMF, 28.0); MR20.Name = "MR20";
			FormulaData MFI20 = 100 - 100 / (1 + MR20); MFI20.Name = "MFI20";

			FormulaData MR25 = MA(PMF, 35.0) / MA(NMF, 35.0); MR25.Name = "MR25";
			FormulaData MFI25 = 100 - 100 / (1 + MR25); MFI25.Name = "MFI25";

			FormulaData MR30 = MA(PMF, 42.0) / MA(NMF, 42.0); MR30.Name = "MR30";
			FormulaData MFI30 = 100 - 100 / (1 + MR30); MFI30.Name = "MFI30";

			FormulaData MR35 = MA(PMF, 49.0) / MA(NMF, 49.0); MR35.Name = "MR35";
			FormulaData MFI35 = 100 - 100 / (1 + MR35); MFI35.Name = "MFI35";

			FormulaData MR40 = MA(PMF, 56.0) / MA(NMF, 56.0); MR40.Name = "MR40";
			FormulaData MFI40 = 100 - 100 / (1 + MR40); MFI40.Name = "MFI40";

			FormulaData MR45 = MA(PMF, 63.0) / MA(NMF, 63.0); MR45.Name = "MR45";
			FormulaData MFI45 = 100 - 100 / (1 + MR45); MFI45.Name = "MFI45";

			FormulaData MR50 = MA(PMF, 70.0) / MA(NMF, 70.0); MR50.Name = "MR50";
			FormulaData MFI50 = 100 - 100 / (1 + MR50); MFI50.Name = "MFI50";

			// The flag is 1 when this length's index is at or above 50, the point where positive
			// and negative flow balance.
			FormulaData A5 = IF(MFI5 >= 50, 1.0, 0.0); A5.Name = "A5";
			FormulaData A10 = IF(MFI10 >= 50, 1.0, 0.0); A10.Name = "A10";
			FormulaData A15 = IF(MFI15 >= 50, 1.0, 0.0); A15.Name = "A15";
			FormulaData A20 = IF(MFI20 >= 50, 1.0, 0.0); A20.Name = "A20";
			FormulaData A25 = IF(MFI25 >= 50, 1.0, 0.0); A25.Name = "A25";
			FormulaData A30 = IF(MFI30 >= 50, 1.0, 0.0); A30.Name = "A30";
			FormulaData A35 = IF(MFI35 >= 50, 1.0, 0.0); A35.Name = "A35";
			FormulaData A40 = IF(MFI40 >= 50, 1.0, 0.0); A40.Name = "A40";
			FormulaData A45 = IF(MFI45 >= 50, 1.0, 0.0); A45.Name = "A45";
			FormulaData A50 = IF(MFI50 >= 50, 1.0, 0.0); A50.Name = "A50";

			// Ten flags times 10 gives a score from 0 to 100 in steps of 10; six flags set gives
			// 60.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// Fires where the score drops under its 3-bar average. For example, with scores of 70,
			// 80, 90 and then 50, TotalA goes from 80 to about 73.3 while Total falls from 90 to
			// 50.
			FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorRed");

			// Only Event is handed back, with an empty string as the second argument.
			return new FormulaPackage(new FormulaData[]{ Event }, "");
		}

		public override String LongName { get { return "Event"; } }
		public override String Description { get { return ""; } }
	}
}
