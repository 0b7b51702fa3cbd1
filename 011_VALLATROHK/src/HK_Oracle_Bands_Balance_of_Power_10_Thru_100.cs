/*
 * Builds a stacked strip chart of how many of ten smoothed balance-of-power readings are
 * non-negative on each bar. Each bar's balance of power is worked out from its open, high, low and
 * close. It is smoothed by exponential averages of period 10 through 100 in steps of 10, and each
 * average is reduced to a 1/0 flag. The flags are summed into a 0–100 score with a 3-bar average.
 * Each flag also gets its own horizontal strip, filled with one brush when it is 1 and another
 * when it is 0.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// The whole indicator is computed in Run, one series expression at a time, so every value
	/// below is a per-bar series rather than a scalar; the constructor holds no state.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Balance_of_Power_10_Thru_100 : FormulaBase
	{
		public HK_Oracle_Bands_Balance_of_Power_10_Thru_100() { }

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stores the provider on the base class before any price series (O, H, L, C) is read
			// below.
			DataProvider = DP;

			// The bar's range is the divisor for all ratios; a zero range becomes 0.00001 so the
			// divisions never hit zero, and on such a bar C equals O, so every numerator is 0 and
			// Bop comes out 0.
			FormulaData THL = IF(H - L == 0.00000, 0.00001, H - L);
			THL.Name = "THL";
			FormulaData BuRBoO = (H - O) / THL;
			BuRBoO.Name = "BuRBoO";
			FormulaData BeRBoO = (O - L) / THL;
			BeRBoO.Name = "BeRBoO";
			FormulaData BuRBoC = (C - L) / THL;
			BuRBoC.Name = "BuRBoC";
			FormulaData BeRBoC = (H - C) / THL;
			BeRBoC.Name = "BeRBoC";
			// Only one of this pair is non-zero on a bar: the body goes to the bull side when C >
			// O and to the bear side otherwise, so a doji (C == O) adds 0 to both.
			FormulaData BuRBoOC = IF(C > O, (C - O) / THL, 0);
			BuRBoOC.Name = "BuRBoOC";
			FormulaData BeRBoOC = IF(C > O, 0, (O - C) / THL);
			BeRBoOC.Name = "BeRBoOC";

			// The terms cancel to (C - O) / THL, so Bop lies in [-1, 1]; e.g. H=12, L=10, O=10.5,
			// C=11.5 gives bull (0.75+0.75+0.5)/3 minus bear (0.25+0.25+0)/3 = 0.5 = 1/2.
			FormulaData Bop = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3;
			Bop.Name = "Bop";

			// Each flag is 1 when its average is at or above zero, so a flat Bop of 0 counts as 1;
			// the names A5..A50 do not match the periods, which run 10..100 in that order.
			FormulaData A5 = IF(EMA(Bop, 10) >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(EMA(Bop, 20) >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(EMA(Bop, 30) >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(EMA(Bop, 40) >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(EMA(Bop, 50) >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(EMA(Bop, 60) >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(EMA(Bop, 70) >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(EMA(Bop, 80) >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(EMA(Bop, 90) >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(EMA(Bop, 100) >= 0, 1, 0);
			A50.Name = "A50";

			// Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10, e.g. seven
			// non-negative averages give 70.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// A 3-bar simple average of the score, drawn alongside it.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// Fixed line at 50, half of the score's 0–100 range.
			FormulaData Band50 = 50;
			Band50.SetAttrs(" Color#FF000000,Width2,Label50");

			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			// (110 - 0) / 11 = 10, so the eleven bands below fall from band1 = 100 to band11 = 0
			// in steps of 10, giving ten strips that each hold one flag.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			FormulaData band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// The top strip (band1 to band2, 100 down to 90) shows A50, the 100-period flag; each
			// strip below shows the next shorter period. The two tracks swap which band they take,
			// so their order on the chart follows the flag.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// Fills between the two tracks on bars where the flag is 1; the next fill uses the
			// other brush on bars where it is 0, so every bar of the strip is filled by exactly
			// one of the pair.
			FormulaData AR50Fill = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			AR50Fill.SetAttrs("Brush#70008000");
			FormulaData AR50RedFill = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			AR50RedFill.SetAttrs("Brush#70800000");

			// Same pattern one strip lower (90 to 80) for A45; each block below shifts down one
			// band, and any new flag needs its own pair of adjacent bands.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData AR45Fill = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			AR45Fill.SetAttrs("Brush#70008000");
			FormulaData AR45RedFill = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			AR45RedFill.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData AR40Fill = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			AR40Fill.SetAttrs("Brush#70008000");
			FormulaData AR40RedFill = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			AR40RedFill.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData AR35Fill = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			AR35Fill.SetAttrs("Brush#70008000");
			FormulaData AR35RedFill = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			AR35RedFill.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData AR30Fill = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			AR30Fill.SetAttrs("Brush#70008000");
			FormulaData AR30RedFill = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			AR30RedFill.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData AR25Fill = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			AR25Fill.SetAttrs("Brush#70008000");
			FormulaData AR25RedFill = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			AR25RedFill.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData AR20Fill = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			AR20Fill.SetAttrs("Brush#70008000");
			FormulaData AR20RedFill = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			AR20RedFill.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15Fill = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			AR15Fill.SetAttrs("Brush#70008000");
			FormulaData AR15RedFill = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			AR15RedFill.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10Fill = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			AR10Fill.SetAttrs("Brush#70008000");
			FormulaData AR10RedFill = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			AR10RedFill.SetAttrs("Brush#70800000");

			// Bottom strip (10 to 0) holds A5, the 10-period flag, ending on band11, the zero
			// line.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5Fill = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			AR5Fill.SetAttrs("Brush#70008000");
			FormulaData AR5RedFill = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			AR5RedFill.SetAttrs("Brush#70800000");

			// Hides the value text of all twenty track series, which only bound the fills and
			// repeat band levels.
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
			// The array order is the order the outputs are handed to the chart; each strip's two
			// tracks come before its two fills, from the top strip down.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,Band50,track1_AR50,track2_AR50,AR50Fill,AR50RedFill,track1_AR45,track2_AR45,AR45Fill,AR45RedFill,track1_AR40,track2_AR40,AR40Fill,AR40RedFill,track1_AR35,track2_AR35,AR35Fill,AR35RedFill,track1_AR30,track2_AR30,AR30Fill,AR30RedFill,track1_AR25,track2_AR25,AR25Fill,AR25RedFill,track1_AR20,track2_AR20,AR20Fill,AR20RedFill,track1_AR15,track2_AR15,AR15Fill,AR15RedFill,track1_AR10,track2_AR10,AR10Fill,AR10RedFill,track1_AR5,track2_AR5,AR5Fill,AR5RedFill}, "");
		}

		/// <summary>
		/// Display name shown for the indicator.
		/// </summary>
		public override string LongName
		{
			get { return @"Bands"; }
		}

		/// <summary>
		/// Left empty, so no description text is supplied.
		/// </summary>
		public override string Description
		{
			get { return @""; }
		}

	}
}
