/*
 * Scores price-and-volume momentum from 0 to 100 and draws it as a stack of colored strips. RAW
 * multiplies volume by the bar's close-to-close change. Ten exponential averages of RAW, with
 * lengths 3 to 30 in steps of 3, each become a 0/1 flag. The flags are summed into Total and
 * smoothed into TotalA. The same flags also choose the fill for ten fixed strips between levels
 * 100 and 0. Run builds every series in one pass and returns them together in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    /// <summary>
    /// The host finds this formula through its base class and calls the overridden Run, LongName
    /// and Description members.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// Has no setup work, since every series is built inside Run from the provider it is given.
        /// </summary>
        public HK_Oracle_Bands_Force_Index_3_Thru_30()
        {

        }

		///   Oracle -Bands -Force Index 3 Thru 30
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the provider on the inherited member before any series expression below is
            // written, so keep this as the first step of Run.
            DataProvider = DP;

			///Oracle -Bands -Force Index 3 Thru 30
			///oracle -bands forceIndex3_Thru_30 v1

			///Force Index Length set to 3,6,9,12,15,18,21,24,27,30
			FormulaData RAW;

			// Volume times the change from the previous close. For example, volume 1000 with a
			// close of 50 after 48 gives 2000, and a falling close gives a negative value.
			RAW = V * (C - REF(C, 1));

			RAW.Name = "RAW";

			FormulaData A5;

			// Is 1 when the 3-bar EMA of RAW is zero or above and 0 otherwise, so an exact zero
			// counts as the upper state. Each flag's suffix is twice its EMA length, so A10 uses
			// 6, A15 uses 9, and so on up to A50.
			A5 = IF(EMA(RAW, 3) >= 0, 1, 0);

			A5.Name = "A5";

			FormulaData A10;

			A10 = IF(EMA(RAW, 6) >= 0, 1, 0);

			A10.Name = "A10";

			FormulaData A15;

			A15 = IF(EMA(RAW, 9) >= 0, 1, 0);

			A15.Name = "A15";

			FormulaData A20;

			A20 = IF(EMA(RAW, 12) >= 0, 1, 0);

			A20.Name = "A20";

			FormulaData A25;

			A25 = IF(EMA(RAW, 15) >= 0, 1, 0);

			A25.Name = "A25";

			FormulaData A30;

			A30 = IF(EMA(RAW, 18) >= 0, 1, 0);

			A30.Name = "A30";

			FormulaData A35;

			A35 = IF(EMA(RAW, 21) >= 0, 1, 0);

			A35.Name = "A35";

			FormulaData A40;

			A40 = IF(EMA(RAW, 24) >= 0, 1, 0);

			A40.Name = "A40";

			FormulaData A45;

			A45 = IF(EMA(RAW, 27) >= 0, 1, 0);

			A45.Name = "A45";

			FormulaData A50;

			// Uses the longest average, 30 bars, which makes it the slowest of the ten flags to
			// change state.
			A50 = IF(EMA(RAW, 30) >= 0, 1, 0);

			A50.Name = "A50";

			FormulaData Total;

			// Counts how many of the ten averages are non-negative and scales the count by 10, so
			// Total only takes the values 0, 10, …, 100. For example, seven non-negative averages
			// give 70.
			Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;

			Total.Name = "Total";

			Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalA;

			// Smooths Total over 3 bars and is drawn in a second color so it can be compared with
			// Total.
			TotalA = MA(Total, 3);

			TotalA.Name = "TotalA";

			TotalA.SetAttrs("Width2,ColorRed");

			FormulaData width;

			width = 11;

			width.Name = "width";

			FormulaData lowest;

			lowest = 0;

			lowest.Name = "lowest";

			FormulaData highest;

			highest = (11 * 10);

			highest.Name = "highest";

			FormulaData BandWidth;

			// Equals (110 - 0) / 11 = 10. Changing width, lowest or highest moves every band
			// below.
			BandWidth = (highest - lowest) / width;

			BandWidth.Name = "BandWidth";

			FormulaData band1;

			// Equals 110 - 10 = 100. Each later band is 10 lower, so band2 is 90 and band11 is 0,
			// which puts the bands on the same levels Total can take.
			band1 = highest - BandWidth;

			band1.Name = "band1";

			band1.SetAttrs("Width2,ColorBlack");

			FormulaData band2;

			band2 = band1 - BandWidth;

			band2.Name = "band2";

			band2.SetAttrs("Width2,ColorBlack");

			FormulaData band3;

			band3 = band2 - BandWidth;

			band3.Name = "band3";

			band3.SetAttrs("Width2,ColorBlack");

			FormulaData band4;

			band4 = band3 - BandWidth;

			band4.Name = "band4";

			band4.SetAttrs("Width2,ColorBlack");

			FormulaData band5;

			band5 = band4 - BandWidth;

			band5.Name = "band5";

			band5.SetAttrs("Width2,ColorBlack");

			FormulaData band6;

			band6 = band5 - BandWidth;

			band6.Name = "band6";

			band6.SetAttrs("Width2,ColorBlack");

			FormulaData band7;

			band7 = band6 - BandWidth;

			band7.Name = "band7";

			band7.SetAttrs("Width2,ColorBlack");

			FormulaData band8;

			band8 = band7 - BandWidth;

			band8.Name = "band8";

			band8.SetAttrs("Width2,ColorBlack");

			FormulaData band9;

			band9 = band8 - BandWidth;

			band9.Name = "band9";

			band9.SetAttrs("Width2,ColorBlack");

			FormulaData band10;

			band10 = band9 - BandWidth;

			band10.Name = "band10";

			band10.SetAttrs("Width2,ColorBlack");

			FormulaData band11;

			band11 = band10 - BandWidth;

			band11.Name = "band11";

			band11.SetAttrs("Width2,ColorBlack");

			FormulaData track1_AR50;

			// track1 and track2 always cover the same two levels, 100 and 90 for this strip, and
			// the flag only swaps which one is first. With A50 = 1, track1 is 100 and track2 is
			// 90; with A50 = 0 they are reversed.
			track1_AR50 = IF(A50 == 1, band1, band2);

			track1_AR50.Name = "track1_AR50";

			track1_AR50.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR50;

			track2_AR50 = IF(A50 == 1, band2, band1);

			track2_AR50.Name = "track2_AR50";

			track2_AR50.SetAttrs("width2,ColorBlack");

			FormulaData time_cloud50_high;

			// The two fills use opposite conditions on the same flag, so on any bar only one of
			// the two brushes is applied to the strip between 100 and 90.
			time_cloud50_high = FILLRGN(A50 == 1, track1_AR50, track2_AR50);

			time_cloud50_high.SetAttrs("Brush#70008000");

			FormulaData time_cloud50_low;

			time_cloud50_low = FILLRGN(A50 == 0, track1_AR50, track2_AR50);

			time_cloud50_low.SetAttrs("Brush#70800000");

			FormulaData track1_AR45;

			// The next strip sits one band lower, between 90 and 80, and is driven by A45. Each
			// following block repeats this pattern, pairing the next shorter average with the next
			// lower pair of bands.
			track1_AR45 = IF(A45 == 1, band2, band3);

			track1_AR45.Name = "track1_AR45";

			track1_AR45.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR45;

			track2_AR45 = IF(A45 == 1, band3, band2);

			track2_AR45.Name = "track2_AR45";

			track2_AR45.SetAttrs("width2,ColorBlack");

			FormulaData time_cloud45_high;

			time_cloud45_high = FILLRGN(A45 == 1, track1_AR45, track2_AR45);

			time_cloud45_high.SetAttrs("Brush#70008000");

			FormulaData time_cloud45_low;

			time_cloud45_low = FILLRGN(A45 == 0, track1_AR45, track2_AR45);

			time_cloud45_low.SetAttrs("Brush#70800000");

			FormulaData track1_AR40;

			track1_AR40 = IF(A40 == 1, band3, band4);

			track1_AR40.Name = "track1_AR40";

			track1_AR40.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR40;

			track2_AR40 = IF(A40 == 1, band4, band3);

			track2_AR40.Name = "track2_AR40";

			track2_AR40.SetAttrs("width2,ColorBlack");

			FormulaData time_cloud40_high;

			time_cloud40_high = FILLRGN(A40 == 1, track1_AR40, track2_AR40);

			time_cloud40_high.SetAttrs("Brush#70008000");

			FormulaData time_cloud40_low;

			time_cloud40_low = FILLRGN(A40 == 0, track1_AR40, track2_AR40);

			time_cloud40_low.SetAttrs("Brush#70800000");

			FormulaData track1_AR35;

			// Covers the strip from 70 to 60, driven by the 21-bar average.
			track1_AR35 = IF(A35 == 1, band4, band5);

			track1_AR35.Name = "track1_AR35";

			track1_AR35.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR35;

			track2_AR35 = IF(A35 == 1, band5, band4);

			track2_AR35.Name = "track2_AR35";

			track2_AR35.SetAttrs("width2,ColorBlack");

			FormulaData time_cloud35_high;

			time_cloud35_high = FILLRGN(A35 == 1, track1_AR35, track2_AR35);

			time_cloud35_high.SetAttrs("Brush#70008000");

			FormulaData time_cloud35_low;

			time_cloud35_low = FILLRGN(A35 == 0, track1_AR35, track2_AR35);

			time_cloud35_low.SetAttrs("Brush#70800000");

			FormulaData track1_AR30;

			track1_AR30 = IF(A30 == 1, band5, band6);

			track1_AR30.Name = "track1_AR30";

			track1_AR30.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR30;

			track2_AR30 = IF(A30 == 1, band6, band5);

			track2_AR30.Name = "track2_AR30";

			track2_AR30.SetAttrs("width2,ColorBlack");

			FormulaData time_cloud30_high;

			time_cloud30_high = FILLRGN(A30 == 1, track1_AR30, track2_AR30);

			time_cloud30_high.SetAttrs("Brush#70008000");

			FormulaData time_cloud30_low;

			time_cloud30_low = FILLRGN(A30 == 0, track1_AR30, track2_AR30);

			time_cloud30_low.SetAttrs("Brush#70800000");

			FormulaData track1_AR25;

			track1_AR25 = IF(A25 == 1, band6, band7);

			track1_AR25.Name = "track1_AR25";

			track1_AR25.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR25;

			track2_AR25 = IF(A25 == 1, band7, band6);

			track2_AR25.Name = "track2_AR25";

			track2_AR25.SetAttrs("width2,ColorBlack");

			FormulaData time_cloud25_high;

			time_cloud25_high = FILLRGN(A25 == 1, track1_AR25, track2_AR25);

			time_cloud25_high.SetAttrs("Brush#70008000");

			FormulaData time_cloud25_low;

			time_cloud25_low = FILLRGN(A25 == 0, track1_AR25, track2_AR25);

			time_cloud25_low.SetAttrs("Brush#70800000");

			FormulaData track1_AR20;

			// Covers the strip from 40 to 30, driven by the 12-bar average.
			track1_AR20 = IF(A20 == 1, band7, band8);

			track1_AR20.Name = "track1_AR20";

			track1_AR20.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR20;

			track2_AR20 = IF(A20 == 1, band8, band7);

			track2_AR20.Name = "track2_AR20";

			track2_AR20.SetAttrs("width2,ColorBlack");

			FormulaData time_cloud20_high;

			time_cloud20_high = FILLRGN(A20 == 1, track1_AR20, track2_AR20);

			time_cloud20_high.SetAttrs("Brush#70008000");

			FormulaData time_cloud20_low;

			time_cloud20_low = FILLRGN(A20 == 0, track1_AR20, track2_AR20);

			time_cloud20_low.SetAttrs("Brush#70800000");

			FormulaData track1_AR15;

			track1_AR15 = IF(A15 == 1, band8, band9);

			track1_AR15.Name = "track1_AR15";

			track1_AR15.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR15;

			track2_AR15 = IF(A15 == 1, band9, band8);

			track2_AR15.Name = "track2_AR15";

			track2_AR15.SetAttrs("width2,ColorBlack");

			FormulaData time_cloud15_high;

			time_cloud15_high = FILLRGN(A15 == 1, track1_AR15, track2_AR15);

			time_cloud15_high.SetAttrs("Brush#70008000");

			FormulaData time_cloud15_low;

			time_cloud15_low = FILLRGN(A15 == 0, track1_AR15, track2_AR15);

			time_cloud15_low.SetAttrs("Brush#70800000");

			FormulaData track1_AR10;

			track1_AR10 = IF(A10 == 1, band9, band10);

			track1_AR10.Name = "track1_AR10";

			track1_AR10.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR10;

			track2_AR10 = IF(A10 == 1, band10, band9);

			track2_AR10.Name = "track2_AR10";

			track2_AR10.SetAttrs("width2,ColorBlack");

			FormulaData time_cloud10_high;

			time_cloud10_high = FILLRGN(A10 == 1, track1_AR10, track2_AR10);

			time_cloud10_high.SetAttrs("Brush#70008000");

			FormulaData time_cloud10_low;

			time_cloud10_low = FILLRGN(A10 == 0, track1_AR10, track2_AR10);

			time_cloud10_low.SetAttrs("Brush#70800000");

			FormulaData track1_AR5;

			// The bottom strip, from 10 to 0, follows A5, the 3-bar average. The fastest-changing
			// flag is therefore drawn at the bottom and the slowest at the top.
			track1_AR5 = IF(A5 == 1, band10, band11);

			track1_AR5.Name = "track1_AR5";

			track1_AR5.SetAttrs("width2,ColorBlack");

			FormulaData track2_AR5;

			track2_AR5 = IF(A5 == 1, band11, band10);

			track2_AR5.Name = "track2_AR5";

			track2_AR5.SetAttrs("width2,ColorBlack");

			FormulaData time_cloud5_high;

			time_cloud5_high = FILLRGN(A5 == 1, track1_AR5, track2_AR5);

			time_cloud5_high.SetAttrs("Brush#70008000");

			FormulaData time_cloud5_low;

			time_cloud5_low = FILLRGN(A5 == 0, track1_AR5, track2_AR5);

			time_cloud5_low.SetAttrs("Brush#70800000");

			// Hides the text display of all twenty track series. They exist only as edges for the
			// fills, and their values would repeat the fixed band levels.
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

            // Returns 42 series: Total and TotalA, then four per flag (two tracks and two fills),
            // ordered from A50's strip at the top down to A5's at the bottom. To add or remove a
            // strip, update this array together with its track and fill blocks.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, time_cloud50_high, time_cloud50_low, track1_AR45, track2_AR45, time_cloud45_high, time_cloud45_low, track1_AR40, track2_AR40, time_cloud40_high, time_cloud40_low, track1_AR35, track2_AR35, time_cloud35_high, time_cloud35_low, track1_AR30, track2_AR30, time_cloud30_high, time_cloud30_low, track1_AR25, track2_AR25, time_cloud25_high, time_cloud25_low, track1_AR20, track2_AR20, time_cloud20_high, time_cloud20_low, track1_AR15, track2_AR15, time_cloud15_high, time_cloud15_low, track1_AR10, track2_AR10, time_cloud10_high, time_cloud10_low, track1_AR5, track2_AR5, time_cloud5_high, time_cloud5_low }, "");
        }
        /// <summary>
        /// Gives the short name "Bands", and Description below returns an empty string, so both are
        /// fixed text that does not depend on the data.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
