/*
 * Builds a chart formula that scores money flow over seven look-back periods and draws each
 * period's state as a filled strip. From the bar series it derives a typical price and multiplies
 * it by V. That product is split into rising and non-rising flow, and the ratio of their moving
 * averages becomes a 0–100 index for periods 3, 5, 8, 13, 21, 34 and 55. Each index is reduced to
 * a 1/0 flag at the 50 level. The flags are summed into Total and smoothed into TotalA, and each
 * flag also sets the order of two track lines across its own strip between fixed band levels. Run
 * stores the data provider before any series is built, and it returns only the totals, tracks and
 * fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Grouped under the "HK" category; the class declares no fields, and all work happens in Run.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Money_Flow_Index : FormulaBase
	{
		public HK_Oracle_Bands_Money_Flow_Index() { }

		public override string LongName { get { return "Bands"; } }//公式名称 
		public override string Description { get { return ""; } }//显示在工具提示。
		                                          //--------------------------计算程序--------------------------------------
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base class before any series below is built, so the bar series used
			// afterwards come from this provider.
			DataProvider = DP;

			FormulaData TP = (HIGH + LOW + CLOSE) / 3; TP.Name = "TP";
			// Typical price shifted back one bar, so each bar's TP is compared with the previous
			// bar's.
			FormulaData LTP = REF(TP, 1); LTP.Name = "LTP";
			FormulaData MF = TP * V; MF.Name = "MF";
			// A bar whose typical price equals the previous one counts as negative flow, because
			// PMF uses a strict greater-than and NMF uses less-than-or-equal, so each bar's flow
			// lands in exactly one of the two.
			FormulaData PMF = IF(TP > LTP, MF, 0); PMF.Name = "PMF";
			FormulaData NMF = IF(TP <= LTP, MF, 0); NMF.Name = "NMF";
			// Both averages use the same period, so the ratio equals summed positive flow over
			// summed negative flow; 100 - 100/(1+MR) maps it to 0–100, e.g. MR = 3 gives 100 - 25
			// = 75 and MR = 1 gives 50.
			FormulaData MR3 = MA(PMF, 3) / MA(NMF, 3); MR3.Name = "MR3";
			FormulaData MFI3 = 100 - 100 / (1 + MR3); MFI3.Name = "MFI3";
			FormulaData MR5 = MA(PMF, 5) / MA(NMF, 5); MR5.Name = "MR5";
			FormulaData MFI5 = 100 - 100 / (1 + MR5); MFI5.Name = "MFI5";
			FormulaData MR8 = MA(PMF, 8) / MA(NMF, 8); MR8.Name = "MR8";
			FormulaData MFI8 = 100 - 100 / (1 + MR8); MFI8.Name = "MFI8";
			FormulaData MR13 = MA(PMF, 13) / MA(NMF, 13); MR13.Name = "MR13";
			FormulaData MFI13 = 100 - 100 / (1 + MR13); MFI13.Name = "MFI13";
			FormulaData MR21 = MA(PMF, 21) / MA(NMF, 21); MR21.Name = "MR21";
			FormulaData MFI21 = 100 - 100 / (1 + MR21); MFI21.Name = "MFI21";
			FormulaData MR34 = MA(PMF, 34) / MA(NMF, 34); MR34.Name = "MR34";
			FormulaData MFI34 = 100 - 100 / (1 + MR34); MFI34.Name = "MFI34";
			FormulaData MR55 = MA(PMF, 55) / MA(NMF, 55); MR55.Name = "MR55";
			FormulaData MFI55 = 100 - 100 / (1 + MR55); MFI55.Name = "MFI55";

			// Eight equal bands span 0 to 114.24: BandWidth is 14.28, so band1 to band8 fall at
			// 99.96, 85.68, 71.40, 57.12, 42.84, 28.56, 14.28 and 0, up to floating-point
			// rounding; the strip from band1 up to highest is not assigned to any period.
			FormulaData width = 8; width.Name = "width";
			FormulaData lowest = 0; lowest.Name = "lowest";
			FormulaData highest = 114.24; highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
			FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");

			// An index of exactly 50 counts as 1, so each A flag is 1 or 0 on every bar.
			FormulaData A3 = IF((MFI3 >= 50), 1, 0); A3.Name = "A3";
			FormulaData A5 = IF((MFI5 >= 50), 1, 0); A5.Name = "A5";
			FormulaData A8 = IF((MFI8 >= 50), 1, 0); A8.Name = "A8";
			FormulaData A13 = IF((MFI13 >= 50), 1, 0); A13.Name = "A13";
			FormulaData A21 = IF((MFI21 >= 50), 1, 0); A21.Name = "A21";
			FormulaData A34 = IF((MFI34 >= 50), 1, 0); A34.Name = "A34";
			FormulaData A55 = IF((MFI55 >= 50), 1, 0); A55.Name = "A55";

			// Each of the seven flags adds 12.5, so Total runs from 0 to 87.5; for example, four
			// periods at or above 50 give 50.
			FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 12.5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of Total, plotted alongside it as a smoother line.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// Period 3 owns the strip between band1 and band2, and each longer period takes the
			// next strip down. When A3 is 1, track1 is the upper band and track2 the lower; when
			// it is 0 they swap, so the same two levels bound the strip either way and only their
			// order changes.
			FormulaData track1_AR3 = IF(A3 == 1, band1, band2); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1, band2, band1); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("Width2,ColorBlack");
			// The two fills cover the same strip under opposite conditions, so on each bar exactly
			// one brush paints it, chosen by the flag.
			FormulaData FillRed3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); FillRed3.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData FillGreen3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); FillGreen3.SetAttrs("ExpandLLR,Brush#70800000");

			FormulaData track1_AR5 = IF(A5 == 1, band2, band3); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band3, band2); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("Width2,ColorBlack");
			FormulaData FillRed5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); FillRed5.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData FillGreen5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); FillGreen5.SetAttrs("ExpandLR,Brush#70800000");

			FormulaData track1_AR8 = IF(A8 == 1, band3, band4); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1, band4, band3); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("Width2,ColorBlack");
			FormulaData FillRed8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); FillRed8.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData FillGreen8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); FillGreen8.SetAttrs("ExpandLR,Brush#70800000");

			FormulaData track1_AR13 = IF(A13 == 1, band4, band5); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1, band5, band4); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("Width2,ColorBlack");
			FormulaData FillRed13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); FillRed13.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData FillGreen13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); FillGreen13.SetAttrs("ExpandLR,Brush#70800000");

			FormulaData track1_AR21 = IF(A21 == 1, band5, band6); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR21 = IF(A21 == 1, band6, band5); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("Width2,ColorBlack");
			FormulaData FillRed21 = FILLRGN(A21 == 1, track1_AR21, track2_AR21); FillRed21.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData FillGreen21 = FILLRGN(A21 == 0, track1_AR21, track2_AR21); FillGreen21.SetAttrs("ExpandLR,Brush#70800000");

			FormulaData track1_AR34 = IF(A34 == 1, band6, band7); track1_AR34.Name = "track1_AR34"; track1_AR34.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR34 = IF(A34 == 1, band7, band6); track2_AR34.Name = "track2_AR34"; track2_AR34.SetAttrs("width2,ColorBlack");
			FormulaData FillRed34 = FILLRGN(A34 == 1, track1_AR34, track2_AR34); FillRed34.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData FillGreen34 = FILLRGN(A34 == 0, track1_AR34, track2_AR34); FillGreen34.SetAttrs("ExpandLR,Brush#70800000");

			// Period 55 takes the lowest strip, whose bottom edge band8 sits at 0.
			FormulaData track1_AR55 = IF(A55 == 1, band7, band8); track1_AR55.Name = "track1_AR55"; track1_AR55.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR55 = IF(A55 == 1, band8, band7); track2_AR55.Name = "track2_AR55"; track2_AR55.SetAttrs("width2,ColorBlack");
			FormulaData FillRed55 = FILLRGN(A55 == 1, track1_AR55, track2_AR55); FillRed55.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData FillGreen55 = FILLRGN(A55 == 0, track1_AR55, track2_AR55); FillGreen55.SetAttrs("ExpandLR,Brush#70800000");

			// Text display is switched off for all fourteen track series; Total and TotalA keep
			// their defaults.
			SETTEXTVISIBLE(track1_AR3, false);
			SETTEXTVISIBLE(track2_AR3, false);
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR8, false);
			SETTEXTVISIBLE(track2_AR8, false);
			SETTEXTVISIBLE(track1_AR13, false);
			SETTEXTVISIBLE(track2_AR13, false);
			SETTEXTVISIBLE(track1_AR21, false);
			SETTEXTVISIBLE(track2_AR21, false);
			SETTEXTVISIBLE(track1_AR34, false);
			SETTEXTVISIBLE(track2_AR34, false);
			SETTEXTVISIBLE(track1_AR55, false);
			SETTEXTVISIBLE(track2_AR55, false);

			// Bands, indexes and flags are only intermediates here; the package lists Total and
			// TotalA, then for each period from 3 to 55 its two tracks followed by its two fills.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR3, track2_AR3, FillRed3, FillGreen3, track1_AR5, track2_AR5, FillRed5, FillGreen5, track1_AR8, track2_AR8, FillRed8, FillGreen8, track1_AR13, track2_AR13, FillRed13, FillGreen13, track1_AR21, track2_AR21, FillRed21, FillGreen21, track1_AR34, track2_AR34, FillRed34, FillGreen34, track1_AR55, track2_AR55, FillRed55, FillGreen55}, "");
		}
	}
}
