/*
 * Builds a chart study that checks ten look-back lengths, from 8 to 80 bars in steps of 8, for
 * whether the average close-minus-open over that length is non-negative. Each check becomes a 1 or
 * 0 flag. The flags are summed into a 0 to 100 score, and a 3-bar smoothed copy of the score is
 * added. Each flag also drives its own horizontal strip, ten units tall and set between fixed band
 * levels, shaded green when the flag is 1 and red when it is 0, with the longest length at the
 * top. Run computes everything in one pass and returns all series in a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK

{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Qstick_8_Thru_80 : FormulaBase

	{
	
		public HK_Oracle_Bands_Qstick_8_Thru_80()
		{
		}

		public override FormulaPackage Run (IDataProvider DP)

		{
			// The provider is stored before any calculation in this method, ahead of the first C,
			// O or MA reference below.
			DataProvider = DP;

		/* Code */
			FormulaData width = 11; width.Name = "width";
			FormulaData lowest = 0;  lowest.Name = "lowest";
			FormulaData highest = 110;  highest.Name = "highest";
			// With highest 110, lowest 0 and width 11, BandWidth works out to 10. So band1 through
			// band11 step down as 100, 90, 80 and on to 0, and those eleven levels bound the ten
			// strips used below, one strip per flag.
			var BandWidth = (highest - lowest) / width;  BandWidth.Name = "BandWidth";

			var band1 = highest - BandWidth;  band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth;  band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth;  band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth;  band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth;  band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth;  band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth;  band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth;  band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth;  band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth;  band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth;  band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");


			
			
			/* Code */
			var A5 = IF(MA(C-O,8) >= 0,1,0); A5.Name = "A5";
			// A5 through A50 use lengths 8, 16, 24 and on up to 80. Each flag is 1 when the moving
			// average of C-O over its length is at or above zero, so an average of exactly zero
			// counts as 1; otherwise the flag is 0.
			var A10 = IF(MA(C-O,16) >= 0,1,0); A10.Name = "A10";
			var A15 = IF(MA(C-O,24) >= 0,1,0); A15.Name = "A15";
			var A20 = IF(MA(C-O,32) >= 0,1,0); A20.Name = "A20";
			var A25 = IF(MA(C-O,40) >= 0,1,0); A25.Name = "A25";
			var A30 = IF(MA(C-O,48) >= 0,1,0); A30.Name = "A30";
			var A35 = IF(MA(C-O,56) >= 0,1,0); A35.Name = "A35";
			var A40 = IF(MA(C-O,64) >= 0,1,0); A40.Name = "A40";
			var A45 = IF(MA(C-O,72) >= 0,1,0); A45.Name = "A45";
			var A50 = IF(MA(C-O,80) >= 0,1,0); A50.Name = "A50";
			// Ten flags, each 0 or 1, times 10 give a score from 0 to 100 in steps of 10, on the
			// same scale as the band levels. For example, seven flags at 1 give 70.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// A 3-bar average of Total. Totals of 70, 80 and 60 give 70, while 70, 80 and 80 give
			// about 76.67, so TotalA can fall between multiples of 10.
			var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

			// The 80-bar flag owns the top strip, between band1 (100) and band2 (90). When A50 is
			// 1, track1 sits on 100 and track2 on 90; when it is 0 the two swap. The pair covers
			// the same strip either way, and only which line is upper changes.
			var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
			// The green fill is drawn between the two tracks on bars where A50 is 1, and the red
			// fill on bars where it is 0. The two conditions are complements, so each bar of the
			// strip takes exactly one colour.
			var AR50Green = FILLRGN(A50 == 1,track1_AR50,track2_AR50); AR50Green.SetAttrs("Brush#70008000"); /* Green */
			var AR50Red =   FILLRGN(A50 == 0,track1_AR50,track2_AR50); AR50Red.SetAttrs("Brush#70800000"); /* Red */

			// This block repeats the pattern one strip lower for the 72-bar flag, between 90 and
			// 80. Each later block shifts one band down and one length shorter.
			var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
			var AR45Green = FILLRGN(A45 == 1,track1_AR45,track2_AR45); AR45Green.SetAttrs("Brush#70008000"); /* Green */
			var AR45Red =   FILLRGN(A45 == 0,track1_AR45,track2_AR45); AR45Red.SetAttrs("Brush#70800000"); /* Red */

			var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
			var AR40Green = FILLRGN(A40 == 1,track1_AR40,track2_AR40); AR40Green.SetAttrs("Brush#70008000"); /* Green */
			var AR40Red =   FILLRGN(A40 == 0,track1_AR40,track2_AR40); AR40Red.SetAttrs("Brush#70800000"); /* Red */
				
			var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
			var AR35Green = FILLRGN(A35 == 1,track1_AR35,track2_AR35); AR35Green.SetAttrs("Brush#70008000"); /* Green */
			var AR35Red =   FILLRGN(A35 == 0,track1_AR35,track2_AR35); AR35Red.SetAttrs("Brush#70800000"); /* Red */
				
			var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
			var AR30Green = FILLRGN(A30 == 1,track1_AR30,track2_AR30); AR30Green.SetAttrs("Brush#70008000"); /* Green */
			var AR30Red =   FILLRGN(A30 == 0,track1_AR30,track2_AR30); AR30Red.SetAttrs("Brush#70800000"); /* Red */

			var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
			var AR25Green = FILLRGN(A25 == 1,track1_AR25,track2_AR25); AR25Green.SetAttrs("Brush#70008000"); /* Green */
			var AR25Red =   FILLRGN(A25 == 0,track1_AR25,track2_AR25); AR25Red.SetAttrs("Brush#70800000"); /* Red */
				
			var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
			var AR20Green = FILLRGN(A20 == 1,track1_AR20,track2_AR20); AR20Green.SetAttrs("Brush#70008000"); /* Green */
			var AR20Red =   FILLRGN(A20 == 0,track1_AR20,track2_AR20); AR20Red.SetAttrs("Brush#70800000"); /* Red */
				
			var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
			var AR15Green = FILLRGN(A15 == 1,track1_AR15,track2_AR15); AR15Green.SetAttrs("Brush#70008000"); /* Green */
			var AR15Red =   FILLRGN(A15 == 0,track1_AR15,track2_AR15); AR15Red.SetAttrs("Brush#70800000"); /* Red */
				
			var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
			var AR10Green = FILLRGN(A10 == 1,track1_AR10,track2_AR10); AR10Green.SetAttrs("Brush#70008000"); /* Green */
			var AR10Red =   FILLRGN(A10 == 0,track1_AR10,track2_AR10); AR10Red.SetAttrs("Brush#70800000"); /* Red */
				
			// The 8-bar flag takes the bottom strip, between band10 (10) and band11 (0). band11
			// comes out at 110 minus eleven steps of 10, which is 0.
			var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
			var AR5Green = FILLRGN(A5 == 1,track1_AR5,track2_AR5); AR5Green.SetAttrs("Brush#70008000"); /* Green */
			var AR5Red =   FILLRGN(A5 == 0,track1_AR5,track2_AR5); AR5Red.SetAttrs("Brush#70800000"); /* Red */


			// Text display is switched off for all twenty track lines. The fills, Total and TotalA
			// are not touched here.
			SETTEXTVISIBLE(track1_AR5,false);
			SETTEXTVISIBLE(track2_AR5,false);
			SETTEXTVISIBLE(track1_AR10,false);
			SETTEXTVISIBLE(track2_AR10,false);
			SETTEXTVISIBLE(track1_AR15,false);
			SETTEXTVISIBLE(track2_AR15,false);
			SETTEXTVISIBLE(track1_AR20,false);
			SETTEXTVISIBLE(track2_AR20,false);
			SETTEXTVISIBLE(track1_AR25,false);
			SETTEXTVISIBLE(track2_AR25,false);
			SETTEXTVISIBLE(track1_AR30,false);
			SETTEXTVISIBLE(track2_AR30,false);
			SETTEXTVISIBLE(track1_AR35,false);
			SETTEXTVISIBLE(track2_AR35,false);
			SETTEXTVISIBLE(track1_AR40,false);
			SETTEXTVISIBLE(track2_AR40,false);
			SETTEXTVISIBLE(track1_AR45,false);
			SETTEXTVISIBLE(track2_AR45,false);
			SETTEXTVISIBLE(track1_AR50,false);
			// Any new strip needs its tracks added to this list as well as to the package below,
			// or its text setting would differ from the rest.
			SETTEXTVISIBLE(track2_AR50,false);

			
			/* Done */

				

			return new FormulaPackage(new FormulaData[]  {
				Total,
				TotalA,
				track1_AR50,
				track2_AR50,
				AR50Green,
				AR50Red,
				track1_AR45,
				track2_AR45,
				AR45Green,
				AR45Red,
				track1_AR40,
				track2_AR40,
				AR40Green,
				AR40Red,
				track1_AR35,
				track2_AR35,
				AR35Green,
				AR35Red,
				track1_AR30,
				track2_AR30,
				AR30Green,
				AR30Red,
				track1_AR25,
				track2_AR25,
				AR25Green,
				AR25Red,
				track1_AR20,
				track2_AR20,
				AR20Green,
				AR20Red,
				track1_AR15,
				track2_AR15,
				AR15Green,
				AR15Red,
				track1_AR10,
				track2_AR10,
				AR10Green,
				AR10Red,
				track1_AR5,
				track2_AR5,
				AR5Green,
				AR5Red
				}, "");
		}

		#region Standard Properties

		/// <summary>
		/// The name returned for the study is a fixed string.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

			
		/// <summary>
		/// The description is an empty string.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}

		#endregion


	}

}
