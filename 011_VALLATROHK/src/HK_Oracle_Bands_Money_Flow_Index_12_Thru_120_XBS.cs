/*
 * Produces a signal series marking bars where a ten-window money flow breadth score drops below
 * its own three-bar moving average. Each bar's money flow is labelled positive or negative by
 * comparing typical price with the prior bar's typical price. Averages over windows of 12, 24 and
 * so on up to 120 bars give ten index values, and each becomes a 0 or 1 vote at the 50 level. The
 * votes are summed and scaled to 0–100 before the crossing test.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index_12_Thru_120_XBS : FormulaBase
	{
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider is assigned before any price series is built, so every later expression
			// works on this call's data.
			DataProvider = DP;
			// Typical price is the mean of high, low and close; for example, 12, 9 and 10.5 give
			// 10.5.
			FormulaData TP = (((HIGH + LOW) + CLOSE) / 3);
			TP.Name = "TP";
			FormulaData LTP = FormulaBase.REF(TP, 1);
			LTP.Name = "LTP";
			FormulaData MF = (TP * V);
			MF.Name = "MF";
			FormulaData PMF = FormulaBase.IF((TP > LTP), MF, (FormulaData)0);
			PMF.Name = "PMF";
			// Ties fall here because this test uses <=, so a bar whose typical price is unchanged
			// adds to negative flow, not positive.
			FormulaData NMF = FormulaBase.IF((TP <= LTP), MF, (FormulaData)0);
			NMF.Name = "NMF";
			// The suffix does not give the period: MR5 averages over 12 bars. Both averages span
			// the same length, so the quotient equals positive flow summed over the window divided
			// by negative flow summed over it.
			FormulaData MR5 = (FormulaBase.MA(PMF, 12) / FormulaBase.MA(NMF, 12));
			MR5.Name = "MR5";
			// A ratio of 3 gives 100 - 100/4 = 75, and a ratio of 1 gives exactly 50.
			FormulaData MFI5 = (100 - (100 / (1 + MR5)));
			MFI5.Name = "MFI5";
			FormulaData MR10 = (FormulaBase.MA(PMF, 24) / FormulaBase.MA(NMF, 24));
			MR10.Name = "MR10";
			FormulaData MFI10 = (100 - (100 / (1 + MR10)));
			MFI10.Name = "MFI10";
			FormulaData MR15 = (FormulaBase.MA(PMF, 36) / FormulaBase.MA(NMF, 36));
			MR15.Name = "MR15";
			FormulaData MFI15 = (100 - (100 / (1 + MR15)));
			MFI15.Name = "MFI15";
			FormulaData MR20 = (FormulaBase.MA(PMF, 48) / FormulaBase.MA(NMF, 48));
			MR20.Name = "MR20";
			FormulaData MFI20 = (100 - (100 / (1 + MR20)));
			MFI20.Name = "MFI20";
			FormulaData MR25 = (FormulaBase.MA(PMF, 60) / FormulaBase.MA(NMF, 60));
			MR25.Name = "MR25";
			FormulaData MFI25 = (100 - (100 / (1 + MR25)));
			MFI25.Name = "MFI25";
			FormulaData MR30 = (FormulaBase.MA(PMF, 72) / FormulaBase.MA(NMF, 72));
			MR30.Name = "MR30";
			FormulaData MFI30 = (100 - (100 / (1 + MR30)));
			MFI30.Name = "MFI30";
			FormulaData MR35 = (FormulaBase.MA(PMF, 84) / FormulaBase.MA(NMF, 84));
			MR35.Name = "MR35";
			FormulaData MFI35 = (100 - (100 / (1 + MR35)));
			MFI35.Name = "MFI35";
			FormulaData MR40 = (FormulaBase.MA(PMF, 96) / FormulaBase.MA(NMF, 96));
			MR40.Name = "MR40";
			FormulaData MFI40 = (100 - (100 / (1 + MR40)));
			MFI40.Name = "MFI40";
			FormulaData MR45 = (FormulaBase.MA(PMF, 108) / FormulaBase.MA(NMF, 108));
			MR45.Name = "MR45";
			FormulaData MFI45 = (100 - (100 / (1 + MR45)));
			MFI45.Name = "MFI45";
			FormulaData MR50 = (FormulaBase.MA(PMF, 120) / FormulaBase.MA(NMF, 120));
			MR50.Name = "MR50";
			FormulaData MFI50 = (100 - (100 / (1 + MR50)));
			MFI50.Name = "MFI50";
			// For a non-negative ratio, the index is at least 50 exactly when the ratio is at
			// least 1.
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
			// Each vote is 0 or 1, so Total moves in steps of 10 from 0 to 100; seven windows at
			// or above 50 give 70.
			FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10);
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			FormulaData TotalA = FormulaBase.MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Fires where Total moves from at or above its three-bar average to below it.
			FormulaData Event = FormulaBase.CROSSBELOW(Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorRed");

			// Only Event goes into the package, so Total and TotalA, with their display
			// attributes, are not part of the output.
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName
		{ get { return "Event"; } }

		public override string Description
		{ get { return ""; } }
	}

}
