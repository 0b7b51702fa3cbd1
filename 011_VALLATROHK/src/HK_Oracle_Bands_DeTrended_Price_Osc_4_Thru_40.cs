/*
 * Computes ten detrended oscillators from the close, each subtracting a moving average of 4 to 40
 * bars that has been shifted back by REF. Each oscillator becomes a 0/1 flag, and the ten flags
 * are summed into a score of 0 to 100, with a 3-bar average of that score. It also stacks eleven
 * horizontal levels from 100 down to 0, and paints each flag as a green or red strip between two
 * adjacent levels. The levels must be built before the track lines that pick between them. Run
 * returns only the score, its average, the track lines and the fills; the oscillators, flags and
 * levels reach the chart only through those.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Registers the formula under the HK category. All the work is in Run, which combines whole
	/// series through operators instead of looping over bars.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_DeTrended_Price_Osc_4_Thru_40 : FormulaBase
	{
		public HK_Oracle_Bands_DeTrended_Price_Osc_4_Thru_40() : base()
		{
		}

		/// <summary>
		/// Builds every series from the supplied provider and returns 42 of them: the score, its
		/// average, and four series for each of the ten strips.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any of the price series below are built.
			DataProvider = DP;

			// Each oscillator follows the same pattern: the average is shifted back by half its
			// length plus one. For example, the 40-bar average used for DPO50 is shifted 21 bars
			// and the 4-bar average for DPO5 is shifted 3. Each line subtracts that shifted
			// average from the current close.
			FormulaData DPO5 = C - REF(MA(CLOSE, 4), 3);
			DPO5.Name = "DPO5";
			FormulaData DPO10 = C - REF(MA(CLOSE, 8), 5);
			DPO10.Name = "DPO10";
			FormulaData DPO15 = C - REF(MA(CLOSE, 12), 7);
			DPO15.Name = "DPO15";
			FormulaData DPO20 = C - REF(MA(CLOSE, 16), 9);
			DPO20.Name = "DPO20";
			FormulaData DPO25 = C - REF(MA(CLOSE, 20), 11);
			DPO25.Name = "DPO25";
			FormulaData DPO30 = C - REF(MA(CLOSE, 24), 13);
			DPO30.Name = "DPO30";
			FormulaData DPO35 = C - REF(MA(CLOSE, 28), 15);
			DPO35.Name = "DPO35";
			FormulaData DPO40 = C - REF(MA(CLOSE, 32), 17);
			DPO40.Name = "DPO40";
			FormulaData DPO45 = C - REF(MA(CLOSE, 36), 19);
			DPO45.Name = "DPO45";
			FormulaData DPO50 = C - REF(MA(CLOSE, 40), 21);
			DPO50.Name = "DPO50";

			// A flag is 1 when the oscillator is at or above zero, so a close exactly equal to the
			// shifted average counts as 1.
			FormulaData A5 = IF(DPO5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF(DPO10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF(DPO15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF(DPO20 >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF(DPO25 >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF(DPO30 >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF(DPO35 >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF(DPO40 >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF(DPO45 >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF(DPO50 >= 0, 1, 0);
			A50.Name = "A50";

			// The geometry is held as constant series so it can combine with other series.
			// BandWidth is (110 - 0) / 11 = 10.
			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// Each level is BandWidth below the one before, giving band1 = 100, band2 = 90 and so
			// on down to band11 = 0. Ten strips of height 10 therefore span 0 to 100.
			FormulaData band1 = (highest - BandWidth);
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = (band1 - BandWidth);
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = (band2 - BandWidth);
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = (band3 - BandWidth);
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = (band4 - BandWidth);
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = (band5 - BandWidth);
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = (band6 - BandWidth);
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = (band7 - BandWidth);
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = (band8 - BandWidth);
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = (band9 - BandWidth);
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = (band10 - BandWidth);
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// The score adds the ten flags and scales by 10, so it moves in steps of 10 between 0
			// and 100. For example, seven flags at 1 give 70.
			FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			// Three-bar average of the score. For example, scores of 60, 70 and 80 give 70.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// The two track lines swap between band1 and band2 depending on the flag. Together
			// they always bound the 90 to 100 strip; the flag only changes which of the two is the
			// upper line.
			FormulaData track1AR50 = IF(A50 == 1, band1, band2);
			track1AR50.Name = "track1_AR50";
			track1AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2AR50 = IF(A50 == 1, band2, band1);
			track2AR50.Name = "track2_AR50";
			track2AR50.SetAttrs("width2,ColorBlack");
			// Two fills share the same pair of track lines with opposite conditions, so the strip
			// is shaded green on bars where A50 is 1 and red where it is 0. The DPO50 flag sits in
			// the top strip.
			FormulaData fillAR50A = FILLRGN(A50 == 1, track1AR50, track2AR50);
			fillAR50A.SetAttrs("Brush#70008000");
                        //  GREEN SHADE
			FormulaData fillAR50B = FILLRGN(A50 == 0, track1AR50, track2AR50);
			fillAR50B.SetAttrs("Brush#70800000");
                        // RED SHADE

			FormulaData track1AR45 = IF(A45 == 1, band2, band3);
			track1AR45.Name = "track1_AR45";
			track1AR45.SetAttrs("width2,ColorBlack");
			// The DPO45 flag uses the next strip down, between band2 and band3 (90 to 80). Each
			// following block moves one level lower in the same way.
			FormulaData track2AR45 = IF(A45 == 1, band3, band2);
			track2AR45.Name = "track2_AR45";
			track2AR45.SetAttrs("width2,ColorBlack");
			FormulaData fillAR45A = FILLRGN(A45 == 1, track1AR45, track2AR45);
			fillAR45A.SetAttrs("Brush#70008000");
                        //  GREEN SHADE
			FormulaData fillAR45B = FILLRGN(A45 == 0, track1AR45, track2AR45);
			fillAR45B.SetAttrs("Brush#70800000");
                        // RED SHADE

			FormulaData track1AR40 = IF(A40 == 1, band3, band4);
			track1AR40.Name = "track1_AR40";
			track1AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2AR40 = IF(A40 == 1, band4, band3);
			track2AR40.Name = "track2_AR40";
			track2AR40.SetAttrs("width2,ColorBlack");
			FormulaData fillAR40A = FILLRGN(A40 == 1, track1AR40, track2AR40);
			fillAR40A.SetAttrs("Brush#70008000");
                        //  GREEN SHADE
			FormulaData fillAR40B = FILLRGN(A40 == 0, track1AR40, track2AR40);
			fillAR40B.SetAttrs("Brush#70800000");
                        // RED SHADE

			FormulaData track1AR35 = IF(A35 == 1, band4, band5);
			track1AR35.Name = "track1_AR35";
			track1AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2AR35 = IF(A35 == 1, band5, band4);
			track2AR35.Name = "track2_AR35";
			track2AR35.SetAttrs("width2,ColorBlack");
			FormulaData fillAR35A = FILLRGN(A35 == 1, track1AR35, track2AR35);
			fillAR35A.SetAttrs("Brush#70008000");
                        //  GREEN SHADE
			FormulaData fillAR35B = FILLRGN(A35 == 0, track1AR35, track2AR35);
			fillAR35B.SetAttrs("Brush#70800000");
                        // RED SHADE

			FormulaData track1AR30 = IF(A30 == 1, band5, band6);
			track1AR30.Name = "track1_AR30";
			track1AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2AR30 = IF(A30 == 1, band6, band5);
			track2AR30.Name = "track2_AR30";
			track2AR30.SetAttrs("width2,ColorBlack");
			FormulaData fillAR30A = FILLRGN(A30 == 1, track1AR30, track2AR30);
			fillAR30A.SetAttrs("Brush#70008000");
                        //  GREEN SHADE
			FormulaData fillAR30B = FILLRGN(A30 == 0, track1AR30, track2AR30);
			fillAR30B.SetAttrs("Brush#70800000");
                        // RED SHADE

			FormulaData track1AR25 = IF(A25 == 1, band6, band7);
			track1AR25.Name = "track1_AR25";
			track1AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2AR25 = IF(A25 == 1, band7, band6);
			track2AR25.Name = "track2_AR25";
			track2AR25.SetAttrs("width2,ColorBlack");
			FormulaData fillAR25A = FILLRGN(A25 == 1, track1AR25, track2AR25);
			fillAR25A.SetAttrs("Brush#70008000");
                        //  GREEN SHADE
			FormulaData fillAR25B = FILLRGN(A25 == 0, track1AR25, track2AR25);
			fillAR25B.SetAttrs("Brush#70800000");
                        // RED SHADE

			FormulaData track1AR20 = IF(A20 == 1, band7, band8);
			track1AR20.Name = "track1_AR20";
			track1AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2AR20 = IF(A20 == 1, band8, band7);
			track2AR20.Name = "track2_AR20";
			track2AR20.SetAttrs("width2,ColorBlack");
			FormulaData fillAR20A = FILLRGN(A20 == 1, track1AR20, track2AR20);
			fillAR20A.SetAttrs("Brush#70008000");
                        //  GREEN SHADE
			FormulaData fillAR20B = FILLRGN(A20 == 0, track1AR20, track2AR20);
			fillAR20B.SetAttrs("Brush#70800000");
                        // RED SHADE

			FormulaData track1AR15 = IF(A15 == 1, band8, band9);
			track1AR15.Name = "track1_AR15";
			track1AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2AR15 = IF(A15 == 1, band9, band8);
			track2AR15.Name = "track2_AR15";
			track2AR15.SetAttrs("width2,ColorBlack");
			FormulaData fillAR15A = FILLRGN(A15 == 1, track1AR15, track2AR15);
			fillAR15A.SetAttrs("Brush#70008000");
                        //  GREEN SHADE
			FormulaData fillAR15B = FILLRGN(A15 == 0, track1AR15, track2AR15);
			fillAR15B.SetAttrs("Brush#70800000");
                        // RED SHADE

			FormulaData track1AR10 = IF(A10 == 1, band9, band10);
			track1AR10.Name = "track1_AR10";
			track1AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2AR10 = IF(A10 == 1, band10, band9);
			track2AR10.Name = "track2_AR10";
			track2AR10.SetAttrs("width2,ColorBlack");
			FormulaData fillAR10A = FILLRGN(A10 == 1, track1AR10, track2AR10);
			fillAR10A.SetAttrs("Brush#70008000");
                        //  GREEN SHADE
			FormulaData fillAR10B = FILLRGN(A10 == 0, track1AR10, track2AR10);
			fillAR10B.SetAttrs("Brush#70800000");
                        // RED SHADE

			FormulaData track1AR5 = IF(A5 == 1, band10, band11);
			track1AR5.Name = "track1_AR5";
			track1AR5.SetAttrs("width2,ColorBlack");
			// The DPO5 flag takes the lowest strip, between band10 and band11 (10 to 0). The order
			// runs from the longest average at the top to the shortest at the bottom.
			FormulaData track2AR5 = IF(A5 == 1, band11, band10);
			track2AR5.Name = "track2_AR5";
			track2AR5.SetAttrs("width2,ColorBlack");
			FormulaData fillAR5A = FILLRGN(A5 == 1, track1AR5, track2AR5);
			fillAR5A.SetAttrs("Brush#70008000");
			//  GREEN SHADE
			FormulaData fillAR5B = FILLRGN(A5 == 0, track1AR5, track2AR5);
			fillAR5B.SetAttrs("Brush#70800000");
			// RED SHADE

			SETTEXTVISIBLE(track1AR5, false);
			SETTEXTVISIBLE(track2AR5, false);
			// Text display is turned off for all twenty track lines, one call for each line of
			// each pair.
			SETTEXTVISIBLE(track1AR10, false);
			SETTEXTVISIBLE(track2AR10, false);
			SETTEXTVISIBLE(track1AR15, false);
			SETTEXTVISIBLE(track2AR15, false);
			SETTEXTVISIBLE(track1AR20, false);
			SETTEXTVISIBLE(track2AR20, false);
			SETTEXTVISIBLE(track1AR25, false);
			SETTEXTVISIBLE(track2AR25, false);
			SETTEXTVISIBLE(track1AR30, false);
			SETTEXTVISIBLE(track2AR30, false);
			SETTEXTVISIBLE(track1AR35, false);
			SETTEXTVISIBLE(track2AR35, false);
			SETTEXTVISIBLE(track1AR40, false);
			SETTEXTVISIBLE(track2AR40, false);
			SETTEXTVISIBLE(track1AR45, false);
			SETTEXTVISIBLE(track2AR45, false);
			SETTEXTVISIBLE(track1AR50, false);
			SETTEXTVISIBLE(track2AR50, false);

			// Output order follows the strips from top to bottom, each group as track1, track2,
			// green fill, red fill. The score and its average come first.
			return new FormulaPackage(new FormulaData[] { Total, TotalA, track1AR50, track2AR50, fillAR50A, fillAR50B, track1AR45, track2AR45, fillAR45A, fillAR45B, track1AR40, track2AR40, fillAR40A, fillAR40B, track1AR35, track2AR35, fillAR35A, fillAR35B, track1AR30, track2AR30, fillAR30A, fillAR30B, track1AR25, track2AR25, fillAR25A, fillAR25B, track1AR20, track2AR20, fillAR20A, fillAR20B, track1AR15, track2AR15, fillAR15A, fillAR15B, track1AR10, track2AR10, fillAR10A, fillAR10B, track1AR5, track2AR5, fillAR5A, fillAR5B }, "");
		}

		/// <summary>
		/// Name shown for the formula; Description below returns an empty string.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
