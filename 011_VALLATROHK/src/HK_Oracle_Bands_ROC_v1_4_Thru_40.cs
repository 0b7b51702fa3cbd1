/*
 * Builds a chart indicator from ten percent rate-of-change series of the close, with lookbacks of
 * 4 to 40 bars in steps of 4. Each series is reduced to a 0/1 flag that is 1 when the change is
 * not negative. Run adds the flags into a 0 to 100 score and smooths it with a 3-bar moving
 * average. It also draws each flag as a strip ten units tall, stacked from 0 to 100. All work
 * happens in one pass through Run, which stores the data provider first and returns the score, its
 * average and the strip series as one package.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;

	[UserCategory("HK")]
	public class HK_Oracle_Bands_ROC_v1_4_Thru_40 : FormulaBase
	{
		public HK_Oracle_Bands_ROC_v1_4_Thru_40()
		{
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stored first, ahead of every CLOSE reference in this method.
			this.DataProvider = DP;
			
			// Percent change of the close against the close 4 bars earlier; e.g. a close of 105
			// and an earlier close of 100 give (105 - 100) / 100 * 100 = 5. Each following series
			// uses a lookback 4 bars longer, so ROC50 compares with the close 40 bars back.
			var ROC5 = ((CLOSE - REF(CLOSE,4)) / REF(CLOSE,4)) * 100;
			   ROC5.Name = "ROC5";
			var ROC10 = ((CLOSE - REF(CLOSE,8)) / REF(CLOSE,8)) * 100;
			   ROC10.Name = "ROC10";
			var ROC15 = ((CLOSE - REF(CLOSE,12)) / REF(CLOSE,12)) * 100;
			   ROC15.Name = "ROC15";
			var ROC20 = ((CLOSE - REF(CLOSE,16)) / REF(CLOSE,16)) * 100;
			   ROC20.Name = "ROC20";
			var ROC25 = ((CLOSE - REF(CLOSE,20)) / REF(CLOSE,20)) * 100;
			   ROC25.Name = "ROC25";
			var ROC30 = ((CLOSE - REF(CLOSE,24)) / REF(CLOSE,24)) * 100;
			   ROC30.Name = "ROC30";
			var ROC35 = ((CLOSE - REF(CLOSE,28)) / REF(CLOSE,28)) * 100;
			   ROC35.Name = "ROC35";
			var ROC40 = ((CLOSE - REF(CLOSE,32)) / REF(CLOSE,32)) * 100;
			   ROC40.Name = "ROC40";
			var ROC45 = ((CLOSE - REF(CLOSE,36)) / REF(CLOSE,36)) * 100;
			   ROC45.Name = "ROC45";
			var ROC50 = ((CLOSE - REF(CLOSE,40)) / REF(CLOSE,40)) * 100;
			   ROC50.Name = "ROC50";			   	   
			// width, lowest and highest are constant series that fix the strip layout: BandWidth =
			// (110 - 0) / 11 = 10.
			var width = (FormulaData)11;
			    width.Name = "width";
			var lowest = (FormulaData)0;
			   lowest.Name = "lowest";
			var highest = (FormulaData)110;
			   highest.Name = "highest";
			var BandWidth = (highest - lowest) / width;
			   BandWidth.Name = "BandWidth";
			// Each band steps down by BandWidth from highest, so band1 = 100, band2 = 90 and so on
			// down to band11 = 0; these eleven levels bound ten strips, one for each flag.
			var band1 = highest - BandWidth;
			   band1.Name = "band1";
			   band1.SetAttrs("Width2,ColorBlack");
			var band2 = band1 - BandWidth;
			   band2.Name = "band2";
			   band2.SetAttrs("Width2,ColorBlack");
			var band3 = band2 - BandWidth;
			   band3.Name = "band3";
			   band3.SetAttrs("Width2,ColorBlack");
			var band4 = band3 - BandWidth;
			   band4.Name = "band4";
			   band4.SetAttrs("Width2,ColorBlack");
			var band5 = band4 - BandWidth;
			   band5.Name = "band5";
			   band5.SetAttrs("Width2,ColorBlack");
			var band6 = band5 - BandWidth;
			   band6.Name = "band6";
			   band6.SetAttrs("Width2,ColorBlack");
			var band7 = band6 - BandWidth;
			   band7.Name = "band7";
			   band7.SetAttrs("Width2,ColorBlack");
			var band8 = band7 - BandWidth;
			   band8.Name = "band8";
			   band8.SetAttrs("Width2,ColorBlack");
			var band9 = band8 - BandWidth;
			   band9.Name = "band9";
			   band9.SetAttrs("Width2,ColorBlack");
			var band10 = band9 - BandWidth;
			   band10.Name = "band10";
			   band10.SetAttrs("Width2,ColorBlack");
			var band11 = band10 - BandWidth;
			   band11.Name = "band11";
			   band11.SetAttrs("Width2,ColorBlack");
			// The flag is 1 on bars where the change is zero or positive, otherwise 0, so an
			// unchanged close counts as up.
			var A5 = IF((ROC5 >= 0),1,0);
			   A5.Name = "A5";
			var A10 = IF((ROC10 >= 0),1,0);
			   A10.Name = "A10";
			var A15 = IF((ROC15 >= 0),1,0);
			   A15.Name = "A15";
			var A20 = IF((ROC20 >= 0),1,0);
			   A20.Name = "A20";
			var A25 = IF((ROC25 >= 0),1,0);
			   A25.Name = "A25";
			var A30 = IF((ROC30 >= 0),1,0);
			   A30.Name = "A30";
			var A35 = IF((ROC35 >= 0),1,0);
			   A35.Name = "A35";
			var A40 = IF((ROC40 >= 0),1,0);
			   A40.Name = "A40";
			var A45 = IF((ROC45 >= 0),1,0);
			   A45.Name = "A45";
			var A50 = IF((ROC50 >= 0),1,0);
			   A50.Name = "A50";
			// Ten flags times 10 give a score from 0 to 100 in steps of 10; with seven flags set,
			// Total is 70. This is the same 0 to 100 span that the strips cover.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			   Total.Name = "Total";
			   Total.SetAttrs("Width2,ColorBlack");
			// Average of the current and two previous Total values; e.g. 70, 80 and 90 give 80.
			var TotalA = MA(Total,3);
			   TotalA.Name = "TotalA";
			   TotalA.SetAttrs("Width2,ColorRed");
			// The longest lookback, A50, gets the top strip between band1 (100) and band2 (90).
			// The two tracks always cover those two levels but swap order with the flag: A50 = 1
			// gives track1 = 100 and track2 = 90, while A50 = 0 gives track1 = 90 and track2 =
			// 100.
			var track1_AR50 = IF(A50 == 1,band1,band2);
			   track1_AR50.Name = "track1_AR50";
			   track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50 = IF(A50 == 1,band2,band1);
			   track2_AR50.Name = "track2_AR50";
			   track2_AR50.SetAttrs("width2,ColorBlack");
			// The up and down fills share both tracks and take complementary conditions, A50 == 1
			// and A50 == 0, so on any bar only one condition is true. The two fills differ only in
			// their brush attribute. Every strip below repeats this pattern with its own flag and
			// band pair.
			var AR50_up = FILLRGN(A50 == 1,track1_AR50,track2_AR50);
			    AR50_up.SetAttrs("Brush#70008000");
			var AR50_down = FILLRGN(A50 == 0,track1_AR50,track2_AR50);
			    AR50_down.SetAttrs("Brush#70800000");
			// Each shorter lookback moves down one strip: A45 lies between band2 and band3, and
			// the pattern continues down to A5 between band10 and band11 (10 to 0).
			var track1_AR45 = IF(A45 == 1,band2,band3);
			   track1_AR45.Name = "track1_AR45";
			   track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45 = IF(A45 == 1,band3,band2);
			   track2_AR45.Name = "track2_AR45";
			   track2_AR45.SetAttrs("width2,ColorBlack");
			var AR45_up = FILLRGN(A45 == 1,track1_AR45,track2_AR45);
			    AR45_up.SetAttrs("Brush#70008000");
			var AR45_down = FILLRGN(A45 == 0,track1_AR45,track2_AR45);
			    AR45_down.SetAttrs("Brush#70800000");
			var track1_AR40 = IF(A40 == 1,band3,band4);
			   track1_AR40.Name = "track1_AR40";
			   track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40 = IF(A40 == 1,band4,band3);
			   track2_AR40.Name = "track2_AR40";
			   track2_AR40.SetAttrs("width2,ColorBlack");
			var AR40_up = FILLRGN(A40 == 1,track1_AR40,track2_AR40);
			    AR40_up.SetAttrs("Brush#70008000");
			var AR40_down = FILLRGN(A40 == 0,track1_AR40,track2_AR40);
			    AR40_down.SetAttrs("Brush#70800000");			
			var track1_AR35 = IF(A35 == 1,band4,band5);
			   track1_AR35.Name = "track1_AR35";
			   track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35 = IF(A35 == 1,band5,band4);
			   track2_AR35.Name = "track2_AR35";
			   track2_AR35.SetAttrs("width2,ColorBlack");
			var AR35_up = FILLRGN(A35 == 1,track1_AR35,track2_AR35);
			    AR35_up.SetAttrs("Brush#70008000");
			var AR35_down = FILLRGN(A35 == 0,track1_AR35,track2_AR35);
			    AR35_down.SetAttrs("Brush#70800000");			
			var track1_AR30 = IF(A30 == 1,band5,band6);
			   track1_AR30.Name = "track1_AR30";
			   track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30 = IF(A30 == 1,band6,band5);
			   track2_AR30.Name = "track2_AR30";
			   track2_AR30.SetAttrs("width2,ColorBlack");
			var AR30_up = FILLRGN(A30 == 1,track1_AR30,track2_AR30);
			    AR30_up.SetAttrs("Brush#70008000");
			var AR30_down = FILLRGN(A30 == 0,track1_AR30,track2_AR30);
			    AR30_down.SetAttrs("Brush#70800000");
			var track1_AR25 = IF(A25 == 1,band6,band7);
			   track1_AR25.Name = "track1_AR25";
			   track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25  = IF(A25 == 1,band7,band6);
			   track2_AR25.Name = "track2_AR25";
			   track2_AR25.SetAttrs("width2,ColorBlack");
			var AR25_up = FILLRGN(A25 == 1,track1_AR25,track2_AR25);
			    AR25_up.SetAttrs("Brush#70008000");
			var AR25_down = FILLRGN(A25 == 0,track1_AR25,track2_AR25);
			    AR25_down.SetAttrs("Brush#70800000");
			var track1_AR20 = IF(A20 == 1,band7,band8);
			   track1_AR20.Name = "track1_AR20";
			   track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == 1,band8,band7);
			   track2_AR20.Name = "track2_AR20";
			   track2_AR20.SetAttrs("width2,ColorBlack");
			var AR20_up = FILLRGN(A20 == 1,track1_AR20,track2_AR20);
			    AR20_up.SetAttrs("Brush#70008000");
			var AR20_down = FILLRGN(A20 == 0,track1_AR20,track2_AR20);
			    AR20_down.SetAttrs("Brush#70800000");
			var track1_AR15 = IF(A15 == 1,band8,band9);
			   track1_AR15.Name = "track1_AR15";
			   track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1,band9,band8);
			   track2_AR15.Name = "track2_AR15";
			   track2_AR15.SetAttrs("width2,ColorBlack");
			var AR15_up = FILLRGN(A15 == 1,track1_AR15,track2_AR15);
			    AR15_up.SetAttrs("Brush#70008000");
			var AR15_down = FILLRGN(A15 == 0,track1_AR15,track2_AR15);
			    AR15_down.SetAttrs("Brush#70800000");			
			var track1_AR10 = IF(A10 == 1,band9,band10);
			   track1_AR10.Name = "track1_AR10";
			   track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1,band10,band9);
			   track2_AR10.Name = "track2_AR10";
			   track2_AR10.SetAttrs("width2,ColorBlack");
			var AR10_up = FILLRGN(A10 == 1,track1_AR10,track2_AR10);
			    AR10_up.SetAttrs("Brush#70008000");
			var AR10_down = FILLRGN(A10 == 0,track1_AR10,track2_AR10);
			    AR10_down.SetAttrs("Brush#70800000");
			// The shortest lookback takes the bottom strip, so a change in band spacing shifts
			// this strip along with the others.
			var track1_AR5 = IF(A5 == 1,band10,band11);
			   track1_AR5.Name = "track1_AR5";
			   track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1,band11,band10);
			   track2_AR5.Name = "track2_AR5";
			   track2_AR5.SetAttrs("width2,ColorBlack");
			var AR5_up = FILLRGN(A5 == 1,track1_AR5,track2_AR5);
			    AR5_up.SetAttrs("Brush#70008000");
			var AR5_down = FILLRGN(A5 == 0,track1_AR5,track2_AR5);
			    AR5_down.SetAttrs("Brush#70800000");			    
		    // All twenty track series get false here; Total, TotalA and the fills are not passed
		    // to this call.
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
		
				
			// Only the score, its average and the strip series are returned, in this order: Total,
			// TotalA, then for each lookback from ROC50 down to ROC5 its two tracks, up fill and
			// down fill. The ROC, flag and band series feed these outputs but are not in the
			// package themselves.
			return new FormulaPackage(new [] {Total,TotalA,track1_AR50,track2_AR50,AR50_up,AR50_down,track1_AR45,track2_AR45,AR45_up,AR45_down,track1_AR40,track2_AR40,AR40_up,AR40_down,track1_AR35,track2_AR35,AR35_up,AR35_down,track1_AR30,track2_AR30,AR30_up,AR30_down,track1_AR25,track2_AR25,AR25_up,AR25_down,track1_AR20,track2_AR20,AR20_up,AR20_down,track1_AR15,track2_AR15,AR15_up,AR15_down,track1_AR10,track2_AR10,AR10_up,AR10_down,track1_AR5,track2_AR5,AR5_up,AR5_down},"");
		}	
		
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
