/*
 * Builds the same ten-window money flow breadth score as its sibling, but its windows run from 13
 * to 130 bars in steps of 13. It emits a signal series marking bars where that score rises through
 * the fixed level of 50. Positive and negative flow come from comparing each bar's typical price
 * with the previous bar's, and each window's index becomes a 0 or 1 vote. The votes are summed and
 * scaled before the level test.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index_13_Thru_130_XA50 : FormulaBase
	{
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			FormulaData TP = (((HIGH + LOW) + CLOSE) / 3);
			TP.Name = "TP";
			FormulaData LTP = FormulaBase.REF(TP, 1);
			LTP.Name = "LTP";
			FormulaData MF = (TP * V);
			MF.Name = "MF";
			// A strictly higher typical price counts as positive flow, and the complementary test
			// below sends equal prices to negative flow, so every bar's flow lands in exactly one
			// series.
			FormulaData PMF = FormulaBase.IF((TP > LTP), MF, (FormulaData)0);
			PMF.Name = "PMF";
			FormulaData NMF = FormulaBase.IF((TP <= LTP), MF, (FormulaData)0);
			NMF.Name = "NMF";
			// The MR5 quotient uses a 13-bar window, and each later ratio adds another 13 bars,
			// ending at 130 for MR50.
			FormulaData MR5 = (FormulaBase.MA(PMF, 13) / FormulaBase.MA(NMF, 13));
			MR5.Name = "MR5";
			// The index is 100 - 100/(1 + ratio); a ratio of 0.5 gives 100 - 100/1.5 ≈ 33.3, which
			// votes 0 below.
			FormulaData MFI5 = (100 - (100 / (1 + MR5)));
			MFI5.Name = "MFI5";
			FormulaData MR10 = (FormulaBase.MA(PMF, 26) / FormulaBase.MA(NMF, 26));
			MR10.Name = "MR10";
			FormulaData MFI10 = (100 - (100 / (1 + MR10)));
			MFI10.Name = "MFI10";
			FormulaData MR15 = (FormulaBase.MA(PMF, 39) / FormulaBase.MA(NMF, 39));
			MR15.Name = "MR15";
			FormulaData MFI15 = (100 - (100 / (1 + MR15)));
			MFI15.Name = "MFI15";
			FormulaData MR20 = (FormulaBase.MA(PMF, 52) / FormulaBase.MA(NMF, 52));
			MR20.Name = "MR20";
			FormulaData MFI20 = (100 - (100 / (1 + MR20)));
			MFI20.Name = "MFI20";
			FormulaData MR25 = (FormulaBase.MA(PMF, 65) / FormulaBase.MA(NMF, 65));
			MR25.Name = "MR25";
			FormulaData MFI25 = (100 - (100 / (1 + MR25)));
			MFI25.Name = "MFI25";
			FormulaData MR30 = (FormulaBase.MA(PMF, 78) / FormulaBase.MA(NMF, 78));
			MR30.Name = "MR30";
			FormulaData MFI30 = (100 - (100 / (1 + MR30)));
			MFI30.Name = "MFI30";
			FormulaData MR35 = (FormulaBase.MA(PMF, 91) / FormulaBase.MA(NMF, 91));
			MR35.Name = "MR35";
			FormulaData MFI35 = (100 - (100 / (1 + MR35)));
			MFI35.Name = "MFI35";
			FormulaData MR40 = (FormulaBase.MA(PMF, 104) / FormulaBase.MA(NMF, 104));
			MR40.Name = "MR40";
			FormulaData MFI40 = (100 - (100 / (1 + MR40)));
			MFI40.Name = "MFI40";
			FormulaData MR45 = (FormulaBase.MA(PMF, 117) / FormulaBase.MA(NMF, 117));
			MR45.Name = "MR45";
			FormulaData MFI45 = (100 - (100 / (1 + MR45)));
			MFI45.Name = "MFI45";
			FormulaData MR50 = (FormulaBase.MA(PMF, 130) / FormulaBase.MA(NMF, 130));
			MR50.Name = "MR50";
			FormulaData MFI50 = (100 - (100 / (1 + MR50)));
			MFI50.Name = "MFI50";
			FormulaData A5 = FormulaBase.IF((MFI5 >= 50), 1, (FormulaData)0);
			A5.Name = "A5";
			FormulaData A10 = FormulaBase.IF((MFI10 >= 50), 1, (FormulaData)0);
			A10.Name = "A10";
			FormulaData A15 = FormulaBase.IF((MFI15 >= 50), 1, (FormulaData)0);
			A15.Name = "A15";
			FormulaData A20 = FormulaBase.IF((MFI20 >= 50), 1, (FormulaData)0);
			A20.Name = "A20";
			FormulaData A25 = FormulaBase.IF((MFI25 >= 50), 1, (FormulaData)0);
			A25.Name = "A25";
			FormulaData A30 = FormulaBase.IF((MFI30 >= 50), 1, (FormulaData)0);
			A30.Name = "A30";
			FormulaData A35 = FormulaBase.IF((MFI35 >= 50), 1, (FormulaData)0);
			A35.Name = "A35";
			FormulaData A40 = FormulaBase.IF((MFI40 >= 50), 1, (FormulaData)0);
			A40.Name = "A40";
			FormulaData A45 = FormulaBase.IF((MFI45 >= 50), 1, (FormulaData)0);
			A45.Name = "A45";
			FormulaData A50 = FormulaBase.IF((MFI50 >= 50), 1, (FormulaData)0);
			A50.Name = "A50";
			// Scaling by 10 puts Total on a 0 to 100 scale; five windows at or above 50 give
			// exactly 50.
			FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10);
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = FormulaBase.MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Total only moves in steps of 10, so crossing above 50 means at least six of the ten
			// windows now vote 1.
			FormulaData Event = FormulaBase.CROSSABOVE(Total, 50);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorGreen");

			// The package holds only the Event series, so nothing else computed here is returned.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName
		{ get { return "Event"; } }

		public override string Description
		{ get { return ""; } }
	}

}
