/*
 * Builds a chart study in which ten moving-average comparisons of close against open, over periods
 * from 8 to 80 bars in steps of 8, each become a 0 or 1 flag. Run turns the flags into two lines
 * and into ten filled horizontal strips. Total scales the count of true flags onto a 0 to 100
 * scale, and TotalA smooths it over 3 bars. Each flag also colours its own 10-unit strip between
 * fixed band levels, longest period at the top and shortest at the bottom, so both views share one
 * vertical scale.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Listed by the host under the "HK" category; the formula is produced by overriding members of
	/// FormulaBase.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_OC_v2_8_Thru_80 : FormulaBase
	{
		/// <summary>
		/// Everything is computed as whole FormulaData series and returned in one FormulaPackage.
		/// The order of that array is the output order.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		 {
			// Stored before any series is built, since C, O and MA read their data through this
			// provider.
			DataProvider = DP;
			// Band geometry: with highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11
			// = 10.
			FormulaData width = 11;
			width.Name = "width";

			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Each band sits one BandWidth below the previous one: band1 = 100, band2 = 90, down
			// to band11 = 0. That gives ten 10-unit gaps, from 100 down to 0, one per flag.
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
			// A flag is 1 when the 8-bar average close is at or above the 8-bar average open, and
			// 0 otherwise. A tie counts as 1 because of >=.
			FormulaData A5 = IF(MA(C, 8) >= MA(O, 8), 1, 0);
			A5.Name = "A5";
			
			// The remaining flags repeat the test with periods 16, 24 and so on up to 80. Each
			// name suffix is half its period.
			FormulaData A10 = IF(MA(C, 16) >= MA(O, 16), 1, 0);
			A10.Name = "A10";
			
			FormulaData A15 = IF(MA(C, 24) >= MA(O, 24), 1, 0);
			A15.Name = "A15";
			
			FormulaData A20 = IF(MA(C, 32) >= MA(O, 32), 1, 0);
			A20.Name = "A20";
			
			FormulaData A25 = IF(MA(C, 40) >= MA(O, 40), 1, 0);
			A25.Name = "A25";
			
			FormulaData A30 = IF(MA(C, 48) >= MA(O, 48), 1, 0);
			A30.Name = "A30";
			
			FormulaData A35 = IF(MA(C, 56) >= MA(O, 56), 1, 0);
			A35.Name = "A35";
			
			FormulaData A40 = IF(MA(C, 64) >= MA(O, 64), 1, 0);
			A40.Name = "A40";
			
			FormulaData A45 = IF(MA(C, 72) >= MA(O, 72), 1, 0);
			A45.Name = "A45";
			
			FormulaData A50 = IF(MA(C, 80) >= MA(O, 80), 1, 0);
			A50.Name = "A50";
			
			// Ten flags times 10 gives a range of 0 to 100. For example, seven true flags give
			// Total = 70, which lands inside the band grid.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar simple average of Total; for Totals of 70, 80 and 90 it reads 80.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			// The top strip, from band1 = 100 to band2 = 90, belongs to the 80-bar flag. When A50
			// is 1, track1 is the upper edge and track2 the lower; when A50 is 0 they swap. Either
			// way the pair spans the same strip.
			FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// The two fills use complementary conditions on the same flag, so on any bar exactly
			// one brush paints the strip between the tracks.
			FormulaData s1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			s1.SetAttrs("Brush#70008000");
			FormulaData s2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			s2.SetAttrs("Brush#70800000");
			
			// Each block below moves one band lower and one flag shorter, keeping the same swap
			// and fill pattern, so no two strips overlap.
			FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			FormulaData s3 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			s3.SetAttrs("Brush#70008000");
			FormulaData s4 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			s4.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			FormulaData s5 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			s5.SetAttrs("Brush#70008000");
			FormulaData s6 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			s6.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			FormulaData s7 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			s7.SetAttrs("Brush#70008000");
			FormulaData s8 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			s8.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			FormulaData s9 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			s9.SetAttrs("Brush#70008000");
			FormulaData s10 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			s10.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			FormulaData s11 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			s11.SetAttrs("Brush#70008000");
			FormulaData s12 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			s12.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			FormulaData s13 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			s13.SetAttrs("Brush#70008000");
			FormulaData s14 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			s14.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData s15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			s15.SetAttrs("Brush#70008000");
			FormulaData s16 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			s16.SetAttrs("Brush#70800000");
			
			FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData s17 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			s17.SetAttrs("Brush#70008000");
			FormulaData s18 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			s18.SetAttrs("Brush#70800000");
			
			// The bottom strip, from band10 = 10 to band11 = 0, belongs to the 8-bar flag.
			FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData s19 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			s19.SetAttrs("Brush#70008000");
			FormulaData s20 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			s20.SetAttrs("Brush#70800000");
			
			// Hides the text for all twenty track series; Total and TotalA are left as they are.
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
			// Output order: Total and TotalA first, then for each strip from top to bottom its two
			// tracks and its two fills. The band, width and flag series are absent from the array
			// and only feed the listed series.
			return new FormulaPackage(new FormulaData[] {
			Total, TotalA, track1_AR50, track2_AR50, s1, s2, track1_AR45, track2_AR45, s3, s4, track1_AR40, track2_AR40, s5, s6, track1_AR35, track2_AR35, s7, s8, track1_AR30, track2_AR30, s9, s10, track1_AR25, track2_AR25, s11, s12, track1_AR20, track2_AR20, s13, s14, track1_AR15, track2_AR15, s15, s16, track1_AR10, track2_AR10, s17, s18, track1_AR5, track2_AR5, s19, s20}, "");}

		/// <summary>
		/// Display name shown for the study.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		/// <summary>
		/// Returns an empty description string.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
