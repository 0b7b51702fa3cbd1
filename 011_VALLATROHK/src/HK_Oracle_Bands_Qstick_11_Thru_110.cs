/*
 * Builds a chart formula that stacks ten horizontal strips between the fixed levels 0 and 110 and
 * colours each strip by its own flag. Run divides the 0 to 110 range into constant bands 10 apart.
 * It computes ten 1/0 flags from MA of C-O at lengths 11 through 110 in steps of 11, and adds them
 * into a 0 to 100 Total, with TotalA taken from Total. Each flag then picks a GreenZone or RedZone
 * fill between its pair of neighbouring bands, with the longest length at the top. Every series
 * built is returned in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Registered under the HK user category. All the work happens in Run, and the class keeps no
	/// fields or state between calls.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Qstick_11_Thru_110 : FormulaBase
	{
		public HK_Oracle_Bands_Qstick_11_Thru_110() {}
		
		public override FormulaPackage Run( IDataProvider DP )
		{
			// Set first, before any series below is built.
			DataProvider = DP;
			
			FormulaData width = 11;width.Name = "width";
			FormulaData lowest = 0;lowest.Name = "lowest";
			FormulaData highest = 110; highest.Name = "highest";
			// BandWidth works out to (110 - 0) / 11 = 10. Changing width, lowest or highest moves
			// every band and strip below.
			var BandWidth = (highest-lowest)/width;BandWidth.Name = "BandWidth";
			
			// Bands step down from highest: band1 = 100, band2 = 90, and so on to band10 = 10 and
			// band11 = 0. That gives eleven levels, with ten strips between neighbouring levels.
			var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth;band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth;band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
			
			// Each flag compares MA of C-O with zero. The lengths are multiples of 11, from 11 for
			// A5 up to 110 for A50. A result of exactly zero counts as 1.
			var A5 = IF(MA(C-O,11) >= 0,1,0);A5.Name = "A5";
			var A10 = IF(MA(C-O,22) >= 0,1,0);A10.Name = "A10";
			var A15 = IF(MA(C-O,33) >= 0,1,0);A15.Name = "A15";
			var A20 = IF(MA(C-O,44) >= 0,1,0);A20.Name = "A20";
			var A25 = IF(MA(C-O,55) >= 0,1,0);A25.Name = "A25";
			var A30 = IF(MA(C-O,66) >= 0,1,0);A30.Name = "A30";
			var A35 = IF(MA(C-O,77) >= 0,1,0);A35.Name = "A35";
			var A40 = IF(MA(C-O,88) >= 0,1,0);A40.Name = "A40";
			var A45 = IF(MA(C-O,99) >= 0,1,0);A45.Name = "A45";
			var A50 = IF(MA(C-O,110) >= 0, 1, 0);A50.Name = "A50";
			// Each flag's two branch values are 1 and 0, so Total is ten times the number of flags
			// at 1. It therefore lies on the same 0 to 100 scale as the bands; for example, seven
			// flags at 1 give 70.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA is MA of Total with length 3, drawn in red over the black Total line.
			var TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			
			// For A50 the strip runs from band1 to band2 (100 to 90). The tracks swap ends with
			// the flag, but both always sit on those two bands, so the strip's span never changes.
			// On a given bar the strip is filled by GreenZone_AR50 when the flag is 1 and by
			// RedZone_AR50 when it is 0.
			var track1_AR50 = IF(A50==1,band1,band2);track1_AR50.Name="track1_AR50";track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50 = IF(A50==1,band2,band1);track2_AR50.Name="track2_AR50";track2_AR50.SetAttrs("width2,ColorBlack");
			var GreenZone_AR50 = FILLRGN(A50==1,track1_AR50,track2_AR50);GreenZone_AR50.SetAttrs("Brush#70008000");
			var RedZone_AR50 = FILLRGN(A50==0,track1_AR50,track2_AR50);RedZone_AR50.SetAttrs("Brush#70800000");
			
			// Each shorter length repeats the same pattern one strip lower: A45 uses band2 to
			// band3, A40 uses band3 to band4, and so on.
			var track1_AR45 = IF(A45==1,band2,band3);track1_AR45.Name="track1_AR45";track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45 = IF(A45==1,band3,band2);track2_AR45.Name="track2_AR45";track2_AR45.SetAttrs("width2,ColorBlack");
			var GreenZone_AR45 = FILLRGN(A45==1,track1_AR45,track2_AR45);GreenZone_AR45.SetAttrs("Brush#70008000");
			var RedZone_AR45 = FILLRGN(A45==0,track1_AR45,track2_AR45);RedZone_AR45.SetAttrs("Brush#70800000");
			
			var track1_AR40 = IF(A40==1,band3,band4);track1_AR40.Name="track1_AR40";track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40 = IF(A40==1,band4,band3);track2_AR40.Name="track2_AR40";track2_AR40.SetAttrs("width2,ColorBlack");
			var GreenZone_AR40 = FILLRGN(A40==1,track1_AR40,track2_AR40);GreenZone_AR40.SetAttrs("Brush#70008000");
			var RedZone_AR40 = FILLRGN(A40==0,track1_AR40,track2_AR40);RedZone_AR40.SetAttrs("Brush#70800000");

			var track1_AR35 = IF(A35==1,band4,band5);track1_AR35.Name="track1_AR35";track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35 = IF(A35==1,band5,band4);track2_AR35.Name="track2_AR35";track2_AR35.SetAttrs("width2,ColorBlack");
			var GreenZone_AR35 = FILLRGN(A35==1,track1_AR35,track2_AR35);GreenZone_AR35.SetAttrs("Brush#70008000");
			var RedZone_AR35 = FILLRGN(A35==0,track1_AR35,track2_AR35);RedZone_AR35.SetAttrs("Brush#70800000");

			var track1_AR30 = IF(A30==1,band5,band6);track1_AR30.Name="track1_AR30";track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30 = IF(A30==1,band6,band5);track2_AR30.Name="track2_AR30";track2_AR30.SetAttrs("width2,ColorBlack");
			var GreenZone_AR30 = FILLRGN(A30==1,track1_AR30,track2_AR30);GreenZone_AR30.SetAttrs("Brush#70008000");
			var RedZone_AR30 = FILLRGN(A30==0,track1_AR30,track2_AR30);RedZone_AR30.SetAttrs("Brush#70800000");
			
			var track1_AR25 = IF(A25==1,band6,band7);track1_AR25.Name="track1_AR25";track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25 = IF(A25==1,band7,band6);track2_AR25.Name="track2_AR25";track2_AR25.SetAttrs("width2,ColorBlack");
			var GreenZone_AR25 = FILLRGN(A25==1,track1_AR25,track2_AR25);GreenZone_AR25.SetAttrs("Brush#70008000");
			var RedZone_AR25 = FILLRGN(A25==0,track1_AR25,track2_AR25);RedZone_AR25.SetAttrs("Brush#70800000");
			
			var track1_AR20 = IF(A20==1,band7,band8);track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20==1,band8,band7);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
			var GreenZone_AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20);GreenZone_AR20.SetAttrs("Brush#70008000");
			var RedZone_AR20 = FILLRGN(A20==0,track1_AR20,track2_AR20);RedZone_AR20.SetAttrs("Brush#70800000");
			
			var track1_AR15 = IF(A15==1,band8,band9);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15==1,band9,band8);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
			var GreenZone_AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15);GreenZone_AR15.SetAttrs("Brush#70008000");
			var RedZone_AR15 = FILLRGN(A15==0,track1_AR15,track2_AR15);RedZone_AR15.SetAttrs("Brush#70800000");

			var track1_AR10 = IF(A10==1,band9,band10);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10==1,band10,band9);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
			var GreenZone_AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10);GreenZone_AR10.SetAttrs("Brush#70008000");
			var RedZone_AR10 = FILLRGN(A10==0,track1_AR10,track2_AR10);RedZone_AR10.SetAttrs("Brush#70800000");
			
			// A5, the shortest length, gets the bottom strip, from band10 to band11 (10 to 0).
			var track1_AR5 = IF(A5==1,band10,band11);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5==1,band11,band10);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
			var GreenZone_AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5);GreenZone_AR5.SetAttrs("Brush#70008000");
			var RedZone_AR5 = FILLRGN(A5==0,track1_AR5,track2_AR5);RedZone_AR5.SetAttrs("Brush#70800000");
			
			// Hides the text for all twenty track series. No such call is made for the fills,
			// Total or TotalA.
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
			SETTEXTVISIBLE(track2_AR50,false);
			
			// Output order is Total, then TotalA, then four series per flag (track1, track2,
			// GreenZone, RedZone) from A50 down to A5, which makes 42 series in all.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,GreenZone_AR50,
				RedZone_AR50,track1_AR45,track2_AR45,GreenZone_AR45,RedZone_AR45,track1_AR40,track2_AR40,
				GreenZone_AR40,RedZone_AR40,track1_AR35,track2_AR35,GreenZone_AR35,RedZone_AR35,track1_AR30,
				track2_AR30,GreenZone_AR30,RedZone_AR30,track1_AR25,track2_AR25,GreenZone_AR25,RedZone_AR25,
				track1_AR20,track2_AR20,GreenZone_AR20,RedZone_AR20,track1_AR15,track2_AR15,GreenZone_AR15,RedZone_AR15,
				track1_AR10,track2_AR10,GreenZone_AR10,RedZone_AR10,track1_AR5,track2_AR5,GreenZone_AR5,RedZone_AR5}, "");
		}
		
		public override string LongName
		{
			// Fixed display name for the formula.
			get { return "Bands"; }
		}
		
		public override string Description
		{
			get { return ""; }
		}
	}
}
