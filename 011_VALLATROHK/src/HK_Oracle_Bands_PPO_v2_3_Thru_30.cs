/*
 * Builds a ten-strip chart indicator from the closing price. Ten percentage-price-oscillator
 * series, each with an EMA signal line, are reduced to 1/0 flags that say whether the oscillator
 * sits at or above its signal. The flags are summed into Total (0 to 100 in steps of 10) and its
 * 3-bar average TotalA. Each flag also colours its own horizontal strip between fixed levels from
 * 0 to 100, and the strips' boundary lines have their value text hidden. Everything is computed in
 * one pass inside Run, in dependency order, and the returned package lists the two totals first,
 * then four series per strip from the top strip (A50) down to the bottom one (A5).
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
	public class HK_Oracle_Bands_PPO_v2_3_Thru_30 : FormulaBase
	{
		public HK_Oracle_Bands_PPO_v2_3_Thru_30() { }

		/// <summary>
		/// Each statement builds a whole series with one value per bar, not a single number, so the
		/// arithmetic, comparisons and IF calls below act bar by bar.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any series is built, so that CLOSE and the EMAs below are computed from
			// the data passed in.
			DataProvider = DP;

			// Calculate PPO and EMAs
			FormulaData PPO5 = (EMA(CLOSE, 2) - EMA(CLOSE, 3)) / EMA(CLOSE, 3) * 100;
            PPO5.Name = "PPO5";
			// Signal line for PPO5. Every M series smooths its oscillator with the same period as
			// that oscillator's slow EMA (3, 6, 9 … 30).
			FormulaData M5 = EMA(PPO5, 3);
            M5.Name = "M5";
			FormulaData PPO10 = (EMA(CLOSE, 3) - EMA(CLOSE, 6)) / EMA(CLOSE, 6) * 100;
            PPO10.Name = "PPO10";
			FormulaData M10 = EMA(PPO10, 6);
            M10.Name = "M10";
			FormulaData PPO15 = (EMA(CLOSE, 6) - EMA(CLOSE, 9)) / EMA(CLOSE, 9) * 100;
            PPO15.Name = "PPO15";
			FormulaData M15 = EMA(PPO15, 9);
            M15.Name = "M15";
			FormulaData PPO20 = (EMA(CLOSE, 9) - EMA(CLOSE, 12)) / EMA(CLOSE, 12) * 100;
            PPO20.Name = "PPO20";
			FormulaData M20 = EMA(PPO20, 12);
            M20.Name = "M20";
			FormulaData PPO25 = (EMA(CLOSE, 12) - EMA(CLOSE, 15)) / EMA(CLOSE, 15) * 100;
            PPO25.Name = "PPO25";
			FormulaData M25 = EMA(PPO25, 15);
            M25.Name = "M25";
			FormulaData PPO30 = (EMA(CLOSE, 15) - EMA(CLOSE, 18)) / EMA(CLOSE, 18) * 100;
            PPO30.Name = "PPO30";
			FormulaData M30 = EMA(PPO30, 18);
            M30.Name = "M30";
			FormulaData PPO35 = (EMA(CLOSE, 18) - EMA(CLOSE, 21)) / EMA(CLOSE, 21) * 100;
            PPO35.Name = "PPO35";
			FormulaData M35 = EMA(PPO35, 21);
            M35.Name = "M35";
			FormulaData PPO40 = (EMA(CLOSE, 21) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100;
            PPO40.Name = "PPO40";
			FormulaData M40 = EMA(PPO40, 24);
            M40.Name = "M40";
			FormulaData PPO45 = (EMA(CLOSE, 24) - EMA(CLOSE, 27)) / EMA(CLOSE, 27) * 100;
            PPO45.Name = "PPO45";
			FormulaData M45 = EMA(PPO45, 27);
            M45.Name = "M45";
			// Slowest pair of the ten. Its flag A50 drives the top strip, between band1 and band2.
			FormulaData PPO50 = (EMA(CLOSE, 27) - EMA(CLOSE, 30)) / EMA(CLOSE, 30) * 100;
            PPO50.Name = "PPO50";
			FormulaData M50 = EMA(PPO50, 30);
            M50.Name = "M50";

			// Initialize width, lowest, highest, BandWidth
			FormulaData width = 11;
            width.Name = "width";
			FormulaData lowest = 0;
            lowest.Name = "lowest";
			FormulaData highest = 110;
            highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

			// Initialize bands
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
			// After width steps of BandWidth the last band equals lowest. This holds only while
			// width matches the count of bands (11).
			FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

			// Calculate A5, A10, A15, A20, A25, A30, A35, A40, A45, A50
			FormulaData A5 = IF(PPO5 >= M5, 1, 0);
            A5.Name = "A5";
			FormulaData A10 = IF(PPO10 >= M10, 1, 0);
            A10.Name = "A10";
			FormulaData A15 = IF(PPO15 >= M15, 1, 0);
            A15.Name = "A15";
			FormulaData A20 = IF(PPO20 >= M20, 1, 0);
            A20.Name = "A20";
			FormulaData A25 = IF(PPO25 >= M25, 1, 0);
            A25.Name = "A25";
			FormulaData A30 = IF(PPO30 >= M30, 1, 0);
            A30.Name = "A30";
			FormulaData A35 = IF(PPO35 >= M35, 1, 0);
            A35.Name = "A35";
			FormulaData A40 = IF(PPO40 >= M40, 1, 0);
            A40.Name = "A40";
			FormulaData A45 = IF(PPO45 >= M45, 1, 0);
            A45.Name = "A45";
			FormulaData A50 = IF(PPO50 >= M50, 1, 0);
            A50.Name = "A50";

			// Calculate sum and total
			FormulaData sum = A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50;
			// Scaled by 10 so Total spans the same 0 to 100 range as the strips. For example,
			// seven set flags give 70, which lines up with band4.
			FormulaData Total = sum * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
			// 3-bar moving average of Total, which smooths its steps of 10. For example, totals of
			// 60, 70 and 80 average to 70.
			FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

			// Initialize tracks and fill regions
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
			// Mirror of track1_AR50. Exactly one of the two tracks sits on band1 on every bar.
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
			// Fills between the two tracks only on bars where A50 is 1. The companion fill below
			// covers the bars where A50 is 0, so every bar of the strip gets exactly one of the
			// two brushes.
			FormulaData async_AR50_Green = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            async_AR50_Green.SetAttrs("Brush#70008000");
			// Same two edges as the fill above, with the opposite condition and its own brush.
			FormulaData async_AR50_Red = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            async_AR50_Red.SetAttrs("Brush#70800000");

			// Same scheme one strip lower, 80 to 90, driven by A45. Each following block steps
			// down by one band and one flag, so slower oscillators get higher strips.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData async_AR45_Green = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            async_AR45_Green.SetAttrs("Brush#70008000");
			FormulaData async_AR45_Red = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            async_AR45_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData async_AR40_Green = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            async_AR40_Green.SetAttrs("Brush#70008000");
			FormulaData async_AR40_Red = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            async_AR40_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData async_AR35_Green = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            async_AR35_Green.SetAttrs("Brush#70008000");
			FormulaData async_AR35_Red = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            async_AR35_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData async_AR30_Green = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            async_AR30_Green.SetAttrs("Brush#70008000");
			FormulaData async_AR30_Red = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            async_AR30_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData async_AR25_Green = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            async_AR25_Green.SetAttrs("Brush#70008000");
			FormulaData async_AR25_Red = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            async_AR25_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData async_AR20_Green = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            async_AR20_Green.SetAttrs("Brush#70008000");
			FormulaData async_AR20_Red = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            async_AR20_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData async_AR15_Green = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            async_AR15_Green.SetAttrs("Brush#70008000");
			FormulaData async_AR15_Red = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            async_AR15_Red.SetAttrs("Brush#70800000");

			FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData async_AR10_Green = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            async_AR10_Green.SetAttrs("Brush#70008000");
			FormulaData async_AR10_Red = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            async_AR10_Red.SetAttrs("Brush#70800000");

			// Bottom strip, 0 to 10, driven by the fastest oscillator's flag A5.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData async_AR5_Green = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            async_AR5_Green.SetAttrs("Brush#70008000");
			FormulaData async_AR5_Red = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            async_AR5_Red.SetAttrs("Brush#70800000");

			// Hide text for certain tracks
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

			// Output order is Total and TotalA, then for each strip from A50 down to A5 its two
			// tracks followed by its two fills. Each fill therefore comes after the tracks it is
			// drawn between.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, async_AR50_Green, async_AR50_Red, track1_AR45, track2_AR45, async_AR45_Green, async_AR45_Red, track1_AR40, track2_AR40, async_AR40_Green, async_AR40_Red, track1_AR35, track2_AR35, async_AR35_Green, async_AR35_Red, track1_AR30, track2_AR30, async_AR30_Green, async_AR30_Red, track1_AR25, track2_AR25, async_AR25_Green, async_AR25_Red, track1_AR20, track2_AR20, async_AR20_Green, async_AR20_Red, track1_AR15, track2_AR15, async_AR15_Green, async_AR15_Red, track1_AR10, track2_AR10, async_AR10_Green, async_AR10_Red, track1_AR5, track2_AR5, async_AR5_Green, async_AR5_Red }, "");
		}

		public override string LongName
		{
			// Display name returned for the indicator.
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
