/*
 * Computes a money flow index from typical price and volume over ten windows, from 6 to 60 bars in
 * steps of 6, and votes on whether each index is at or above 50. The votes are summed into a 0–100
 * score, which is plotted with its 3-bar average. Each vote also shades one stripe in a stack of
 * eleven evenly spaced horizontal bands. Everything happens in Run, which builds each series only
 * after the series it uses and returns the plotted ones in a single package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index_6_Thru_60 : FormulaBase
	{
		public HK_Oracle_Bands_Money_Flow_Index_6_Thru_60() : base()
		{
		}

		/// <summary>
		/// DataProvider is assigned before any series is built, because HIGH, LOW, CLOSE and V come
		/// through the base class from that provider.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			#region Do not change this function contents
			// Typical price is the plain mean of the bar's high, low and close; for example H=12,
			// L=9, C=10.5 gives 31.5/3 = 10.5.
			FormulaData TP = (HIGH + LOW + CLOSE) / 3; TP.Name = "TP";
			FormulaData LTP = REF(TP, 1); LTP.Name = "LTP";
			FormulaData MF = TP * V; MF.Name = "MF";
			// Each bar's money flow goes to exactly one side. It is positive only when typical
			// price rose against LTP; an unchanged price counts as negative, because NMF uses <=.
			FormulaData PMF = IF((TP > LTP), MF, 0); PMF.Name = "PMF";
			FormulaData NMF = IF((TP <= LTP), MF, 0); NMF.Name = "NMF";
			// The numeric suffix does not match the window: MR5 averages over 6 bars, and each
			// later pair adds 6, ending with MR50 over 60. Both averages use the same window, so
			// the ratio equals the ratio of the positive and negative sums.
			FormulaData MR5 = MA(PMF, 6) / MA(NMF, 6); MR5.Name = "MR5";
			// This maps the ratio onto 0–100. MR=3 gives 100-100/4 = 75, MR=1 gives exactly 50,
			// and MR=0 gives 0.
			FormulaData MFI5 = 100 - 100 / (1 + MR5); MFI5.Name = "MFI5";
			FormulaData MR10 = MA(PMF, 12) / MA(NMF, 12); MR10.Name = "MR10";
			FormulaData MFI10 = 100 - 100 / (1 + MR10); MFI10.Name = "MFI10";
			FormulaData MR15 = MA(PMF, 18) / MA(NMF, 18); MR15.Name = "MR15";
			FormulaData MFI15 = 100 - 100 / (1 + MR15); MFI15.Name = "MFI15";
			FormulaData MR20 = MA(PMF, 24) / MA(NMF, 24); MR20.Name = "MR20";
			FormulaData MFI20 = 100 - 100 / (1 + MR20); MFI20.Name = "MFI20";
			FormulaData MR25 = MA(PMF, 30) / MA(NMF, 30); MR25.Name = "MR25";
			FormulaData MFI25 = 100 - 100 / (1 + MR25); MFI25.Name = "MFI25";
			FormulaData MR30 = MA(PMF, 36) / MA(NMF, 36); MR30.Name = "MR30";
			FormulaData MFI30 = 100 - 100 / (1 + MR30); MFI30.Name = "MFI30";
			FormulaData MR35 = MA(PMF, 42) / MA(NMF, 42); MR35.Name = "MR35";
			FormulaData MFI35 = 100 - 100 / (1 + MR35); MFI35.Name = "MFI35";
			FormulaData MR40 = MA(PMF, 48) / MA(NMF, 48); MR40.Name = "MR40";
			FormulaData MFI40 = 100 - 100 / (1 + MR40); MFI40.Name = "MFI40";
			FormulaData MR45 = MA(PMF, 54) / MA(NMF, 54); MR45.Name = "MR45";
			FormulaData MFI45 = 100 - 100 / (1 + MR45); MFI45.Name = "MFI45";
			FormulaData MR50 = MA(PMF, 60) / MA(NMF, 60); MR50.Name = "MR50";
			FormulaData MFI50 = 100 - 100 / (1 + MR50); MFI50.Name = "MFI50";
			// A vote is 1 when the index is at least 50, which is the same as positive flow
			// averaging at least as much as negative flow over that window. Otherwise the vote is
			// 0, so each A series holds only 0 or 1.
			FormulaData A5 = IF((MFI5 >= 50), 1, 0); A5.Name = "A5";
			FormulaData A10 = IF((MFI10 >= 50), 1, 0); A10.Name = "A10";
			FormulaData A15 = IF((MFI15 >= 50), 1, 0); A15.Name = "A15";
			FormulaData A20 = IF((MFI20 >= 50), 1, 0); A20.Name = "A20";
			FormulaData A25 = IF((MFI25 >= 50), 1, 0); A25.Name = "A25";
			FormulaData A30 = IF((MFI30 >= 50), 1, 0); A30.Name = "A30";
			FormulaData A35 = IF((MFI35 >= 50), 1, 0); A35.Name = "A35";
			FormulaData A40 = IF((MFI40 >= 50), 1, 0); A40.Name = "A40";
			FormulaData A45 = IF((MFI45 >= 50), 1, 0); A45.Name = "A45";
			FormulaData A50 = IF((MFI50 >= 50), 1, 0); A50.Name = "A50";
			// The ten 0/1 votes times 10 give a score from 0 to 100 in steps of 10; seven windows
			// at or above 50 give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// A 3-bar average of the score; it smooths the 10-point jumps of Total.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// Eleven bands span 0 to 110, so the score's possible values 0, 10, …, 100 line up
			// with band levels.
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// (110 - 0) / 11 = 10 per band.
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			// Each band sits one BandWidth below the previous one, so band k = 110 - 10k: band1 is
			// 100 and band11 is 0.
			FormulaData band1 = highest - BandWidth; band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Both track series always hold the same two adjacent levels, band1 and band2, and the
			// vote only decides which one is track1. Swapping the order, not the values, is what
			// lets the two fills below tell the states apart.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// A50 is only ever 0 or 1, so exactly one of these two fills applies on each bar. That
			// shades the stripe between band1 and band2 with one of the two brushes, depending on
			// the 60-bar vote.
			FormulaData AR50_1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			AR50_1.SetAttrs("Brush#70008000");
			FormulaData AR50_0 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			AR50_0.SetAttrs("Brush#70800000");
			// The same pattern repeats one stripe lower for each shorter window: the 54-bar vote
			// uses band2–band3, and so on down.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45_1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			AR45_1.SetAttrs("Brush#70008000");
			FormulaData AR45_0 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			AR45_0.SetAttrs("Brush#70800000");
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40_1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			AR40_1.SetAttrs("Brush#70008000");
			FormulaData AR40_0 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			AR40_0.SetAttrs("Brush#70800000");
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35_1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			AR35_1.SetAttrs("Brush#70008000");
			FormulaData AR35_0 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			AR35_0.SetAttrs("Brush#70800000");
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30_1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			AR30_1.SetAttrs("Brush#70008000");
			FormulaData AR30_0 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			AR30_0.SetAttrs("Brush#70800000");
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25_1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			AR25_1.SetAttrs("Brush#70008000");
			FormulaData AR25_0 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			AR25_0.SetAttrs("Brush#70800000");
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			AR20_1.SetAttrs("Brush#70008000");
			FormulaData AR20_0 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			AR20_0.SetAttrs("Brush#70800000");
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			AR15_1.SetAttrs("Brush#70008000");
			FormulaData AR15_0 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			AR15_0.SetAttrs("Brush#70800000");
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			AR10_1.SetAttrs("Brush#70008000");
			FormulaData AR10_0 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			AR10_0.SetAttrs("Brush#70800000");
			// The 6-bar vote takes the bottom stripe, band10 to band11, the one between 10 and 0,
			// completing the stack from the longest window at the top to the shortest at the
			// bottom.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			AR5_1.SetAttrs("Brush#70008000");
			FormulaData AR5_0 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			AR5_0.SetAttrs("Brush#70800000");
			// Only the twenty track series get this call; Total, TotalA and the fills keep their
			// default text setting.
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR25, false);
			SETTEXTVISIBLE(track2_AR25, false);
			SETTEXTVISIBLE(track1_AR30, false);
			SETTEXTVISIBLE(track2_AR30, false);
			SETTEXTVISIBLE(track1_AR35, false);
			SETTEXTVISIBLE(track2_AR35, false);
			SETTEXTVISIBLE(track1_AR40, false);
			SETTEXTVISIBLE(track2_AR40, false);
			SETTEXTVISIBLE(track1_AR45, false);
			SETTEXTVISIBLE(track2_AR45, false);
			SETTEXTVISIBLE(track1_AR50, false);
			SETTEXTVISIBLE(track2_AR50, false);
			#endregion
			#region Generating Package

			// The package lists Total and TotalA first, then for each window from 60 bars down to
			// 6 its two tracks followed by its two fills. The band1–band11 series are styled but
			// not returned; they reach the chart only through the track series built from them.
			return new FormulaPackage(new FormulaData[] {
					Total,
					TotalA,
					track1_AR50,
					track2_AR50,
					AR50_1,
					AR50_0,
					track1_AR45,
					track2_AR45,
					AR45_1,
					AR45_0,
					track1_AR40,
					track2_AR40,
					AR40_1,
					AR40_0,
					track1_AR35,
					track2_AR35,
					AR35_1,
					AR35_0,
					track1_AR30,
					track2_AR30,
					AR30_1,
					AR30_0,
					track1_AR25,
					track2_AR25,
					AR25_1,
					AR25_0,
					track1_AR20,
					track2_AR20,
					AR20_1,
					AR20_0,
					track1_AR15,
					track2_AR15,
					AR15_1,
					AR15_0,
					track1_AR10,
					track2_AR10,
					AR10_1,
					AR10_0,
					track1_AR5,
					track2_AR5,
					AR5_1,
					AR5_0
			}, "");
			#endregion
		}

		/// <summary>
		/// The display name reported to the host, which is shorter than the class name.
		/// </summary>
		public override string LongName => "Bands";

		public override string Description => "";
	}

}
