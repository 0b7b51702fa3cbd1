/*
 * Measures how bar range (HIGH - LOW) is trending over ten periods, 5 through 50 in steps of 5,
 * and draws the result as a score line and a stack of colored strips. For each period n, an
 * exponential average of range is compared with its own value n bars earlier as a percent change,
 * and that change becomes a 1/0 flag for rising-or-flat versus falling. The ten flags are summed
 * into a 0–100 score with a 3-bar average. Each flag also picks which of two fixed levels each of
 * its two track lines sits on, and one of two fills between them. Everything is built as series
 * expressions in a single pass of Run and returned as one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_5_Thru_50 : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Volatility_5_Thru_50() { }

		/// <summary>
		/// Builds every series from the provider passed in and returns only the score lines, tracks
		/// and fills. The EC, CV and A series, the constants and the bands only feed those outputs.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before any series is built, since HIGH, LOW and the functions below are
			// base-class members used from here on.
			this.DataProvider = DP;

			#region Variables
			#region EC5
			// Exponential average of each bar's range over 5 bars. The same period is also used as
			// the lookback in CV5.
			var EC5 = EMA(HIGH - LOW, 5);
			EC5.Name = "EC5";
			#endregion
			#region CV5
			// Percent change of EC5 against its value 5 bars back. Example: EC5 is 2.4 now and 2.0
			// five bars ago, giving (2.4 - 2.0) / 2.0 * 100 = 20.
			var CV5 = (((EC5 - (REF(EC5, 5))) / ((REF(EC5, 5))) * 100));
			CV5.Name = "CV5";
			#endregion
			#region EC10
			// The EC/CV pairs for 10 through 50 repeat the 5-bar pattern. Each period n is both
			// the average length and the lookback, so longer periods compare against older bars.
			var EC10 = EMA(HIGH - LOW, 10);
			EC10.Name = "EC10";
			#endregion
			#region CV10
			var CV10 = (((EC10 - (REF(EC10, 10))) / ((REF(EC10, 10))) * 100));
			CV10.Name = "CV10";
			#endregion
			#region EC15
			var EC15 = EMA(HIGH - LOW, 15);
			EC15.Name = "EC15";
			#endregion
			#region CV15
			var CV15 = (((EC15 - (REF(EC15, 15))) / ((REF(EC15, 15))) * 100));
			CV15.Name = "CV15";
			#endregion
			#region EC20
			var EC20 = EMA(HIGH - LOW, 20);
			EC20.Name = "EC20";
			#endregion
			#region CV20
			var CV20 = (((EC20 - (REF(EC20, 20))) / ((REF(EC20, 20))) * 100));
			CV20.Name = "CV20";
			#endregion
			#region EC25
			var EC25 = EMA(HIGH - LOW, 25);
			EC25.Name = "EC25";
			#endregion
			#region CV25
			var CV25 = (((EC25 - (REF(EC25, 25))) / ((REF(EC25, 25))) * 100));
			CV25.Name = "CV25";
			#endregion
			#region EC30
			var EC30 = EMA(HIGH - LOW, 30);
			EC30.Name = "EC30";
			#endregion
			#region CV30
			var CV30 = (((EC30 - (REF(EC30, 30))) / ((REF(EC30, 30))) * 100));
			CV30.Name = "CV30";
			#endregion
			#region EC35
			var EC35 = EMA(HIGH - LOW, 35);
			EC35.Name = "EC35";
			#endregion
			#region CV35
			var CV35 = (((EC35 - (REF(EC35, 35))) / ((REF(EC35, 35))) * 100));
			CV35.Name = "CV35";
			#endregion
			#region EC40
			var EC40 = EMA(HIGH - LOW, 40);
			EC40.Name = "EC40";
			#endregion
			#region CV40
			var CV40 = (((EC40 - (REF(EC40, 40))) / ((REF(EC40, 40))) * 100));
			CV40.Name = "CV40";
			#endregion
			#region EC45
			var EC45 = EMA(HIGH - LOW, 45);
			EC45.Name = "EC45";
			#endregion
			#region CV45
			var CV45 = (((EC45 - (REF(EC45, 45))) / ((REF(EC45, 45))) * 100));
			CV45.Name = "CV45";
			#endregion
			#region EC50
			var EC50 = EMA(HIGH - LOW, 50);
			EC50.Name = "EC50";
			#endregion
			#region CV50
			// Same arithmetic as the other CV series; only the outer parentheses differ, and the
			// division still happens before the multiply by 100.
			var CV50 = ((EC50 - (REF(EC50, 50))) / ((REF(EC50, 50))) * 100);
			CV50.Name = "CV50";
			#endregion
			#region A5
			// The flag is 1 when CV5 is zero or positive, so an unchanged average counts with
			// rising ones. For example, CV5 = -3 gives 0 and CV5 = 0 gives 1. A5 can only be 1 or
			// 0, which the == 1 and == 0 tests further down depend on.
			var A5 = IF((CV5 >= 0), 1, 0);
			A5.Name = "A5";
			#endregion
			#region A10
			var A10 = IF((CV10 >= 0), 1, 0);
			A10.Name = "A10";
			#endregion
			#region A15
			var A15 = IF((CV15 >= 0), 1, 0);
			A15.Name = "A15";
			#endregion
			#region A20
			var A20 = IF((CV20 >= 0), 1, 0);
			A20.Name = "A20";
			#endregion
			#region A25
			var A25 = IF((CV25 >= 0), 1, 0);
			A25.Name = "A25";
			#endregion
			#region A30
			var A30 = IF((CV30 >= 0), 1, 0);
			A30.Name = "A30";
			#endregion
			#region A35
			var A35 = IF((CV35 >= 0), 1, 0);
			A35.Name = "A35";
			#endregion
			#region A40
			var A40 = IF((CV40 >= 0), 1, 0);
			A40.Name = "A40";
			#endregion
			#region A45
			var A45 = IF((CV45 >= 0), 1, 0);
			A45.Name = "A45";
			#endregion
			#region A50
			var A50 = IF((CV50 >= 0), 1, 0);
			A50.Name = "A50";
			#endregion
			#region width
			// Number of equal steps the 0–110 range is cut into, one per strip plus one spare step
			// at the top.
			FormulaData width = 11;
			width.Name = "width";
			#endregion
			#region lowest
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			#endregion
			#region highest
			FormulaData highest = 110;
			highest.Name = "highest";
			#endregion
			#region BandWidth
			// (110 - 0) / 11 = 10, the height of every strip.
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			#endregion
			#region band1
			// Each band is the one above minus BandWidth, so bandk = 110 - 10k. That gives band1 =
			// 100, band2 = 90, and so on down to band11 = 0, which equals lowest.
			var band1 = highest - BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			#endregion
			#region band2
			var band2 = band1 - BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			#endregion
			#region band3
			var band3 = band2 - BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			#endregion
			#region band4
			var band4 = band3 - BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			#endregion
			#region band5
			var band5 = band4 - BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			#endregion
			#region band6
			var band6 = band5 - BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			#endregion
			#region band7
			var band7 = band6 - BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			#endregion
			#region band8
			var band8 = band7 - BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			#endregion
			#region band9
			var band9 = band8 - BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			#endregion
			#region band10
			var band10 = band9 - BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			#endregion
			#region band11
			// Lowest level, 0, the bottom edge of the 5-period strip.
			var band11 = band10 - BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			#endregion	
			#region Total
			// Counts the flags that are set (0 to 10) and scales by 10, so the score runs 0–100
			// and lines up with the band levels. Example: seven rising periods give 70.
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("width3,ColorBlack");
			#endregion	
			#region TotalA
			// Three-bar simple average of the score. Scores of 70, 80, 90 give 80 on the third
			// bar.
			var TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			#endregion	   
			   
			#region track1_AR50	   
			// The two tracks swap the same pair of levels according to the flag. When A50 is 1,
			// track1 is at band1 (100) and track2 at band2 (90); when it is 0 they trade places.
			// The pair always spans the 90–100 strip, and only their order changes.
			var track1_AR50 = IF(A50 == 1, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			#endregion	   
			#region track2_AR50   
			var track2_AR50 = IF(A50 == 1, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			#endregion		   
			#region HAR50		   
			// A50 is only ever 1 or 0, so for each bar exactly one of HAR50 and LAR50 has a true
			// condition. Both are given the same two tracks and differ only in condition and
			// brush.
			var HAR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			HAR50.SetAttrs("extendLR,Brush#70008000");
			#endregion			   
			#region LAR50		   
			// Complement of HAR50, applied to the same strip with the second brush.
			var LAR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			LAR50.SetAttrs("extendLR,Brush#70800000");
			#endregion	   

			#region track1_AR45	   
			// Same four-series pattern, one strip lower. The 45-period flag covers band2–band3
			// (80–90), and each following group moves down by 10 while the period drops by 5.
			var track1_AR45 = IF(A45 == 1, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			#endregion	   
			#region track2_AR45   
			var track2_AR45 = IF(A45 == 1, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			#endregion		   
			#region HAR45		   
			var HAR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			HAR45.SetAttrs("extendLR,Brush#70008000");
			#endregion			   
			#region LAR45		   
			var LAR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			LAR45.SetAttrs("extendLR,Brush#70800000");
			#endregion

			#region track1_AR40	   
			var track1_AR40 = IF(A40 == 1, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			#endregion	   
			#region track2_AR40   
			var track2_AR40 = IF(A40 == 1, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			#endregion		   
			#region HAR40		   
			var HAR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			HAR40.SetAttrs("extendLR,Brush#70008000");
			#endregion			   
			#region LAR40		   
			var LAR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			LAR40.SetAttrs("extendLR,Brush#70800000");
			#endregion	

			#region track1_AR35	   
			var track1_AR35 = IF(A35 == 1, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			#endregion	   
			#region track2_AR35   
			var track2_AR35 = IF(A35 == 1, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			#endregion		   
			#region HAR35		   
			var HAR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			HAR35.SetAttrs("extendLR,Brush#70008000");
			#endregion			   
			#region LAR35		   
			var LAR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			LAR35.SetAttrs("extendLR,Brush#70800000");
			#endregion

			#region track1_AR30	   
			var track1_AR30 = IF(A30 == 1, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			#endregion	   
			#region track2_AR30   
			var track2_AR30 = IF(A30 == 1, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			#endregion		   
			#region HAR30		   
			var HAR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			HAR30.SetAttrs("extendLR,Brush#70008000");
			#endregion			   
			#region LAR30		   
			var LAR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			LAR30.SetAttrs("extendLR,Brush#70800000");
			#endregion

			#region track1_AR25	   
			var track1_AR25 = IF(A25 == 1, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			#endregion	   
			#region track2_AR25   
			var track2_AR25 = IF(A25 == 1, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			#endregion		   
			#region HAR25		   
			var HAR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			HAR25.SetAttrs("extendLR,Brush#70008000");
			#endregion			   
			#region LAR25		   
			var LAR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			LAR25.SetAttrs("extendLR,Brush#70800000");
			#endregion	

			#region track1_AR20	   
			var track1_AR20 = IF(A20 == 1, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			#endregion	   
			#region track2_AR20   
			var track2_AR20 = IF(A20 == 1, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			#endregion		   
			#region HAR20		   
			var HAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			HAR20.SetAttrs("extendLR,Brush#70008000");
			#endregion			   
			#region LAR20		   
			var LAR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			LAR20.SetAttrs("extendLR,Brush#70800000");
			#endregion	   

			#region track1_AR15	   
			var track1_AR15 = IF(A15 == 1, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			#endregion	   
			#region track2_AR15   
			var track2_AR15 = IF(A15 == 1, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			#endregion		   
			#region HAR15		   
			var HAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			HAR15.SetAttrs("extendLR,Brush#70008000");
			#endregion			   
			#region LAR15		   
			var LAR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			LAR15.SetAttrs("extendLR,Brush#70800000");
			#endregion
			#region track1_AR10	   
			var track1_AR10 = IF(A10 == 1, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			#endregion	   
			#region track2_AR10   
			var track2_AR10 = IF(A10 == 1, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			#endregion		   
			#region HAR10		   
			var HAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			HAR10.SetAttrs("extendLR,Brush#70008000");
			#endregion			   
			#region LAR10		   
			var LAR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			LAR10.SetAttrs("extendLR,Brush#70800000");
			#endregion	   

			#region track1_AR5	   
			// Bottom strip, 0–10, for the 5-period flag. Its lower edge, band11, is exactly
			// lowest.
			var track1_AR5 = IF(A5 == 1, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			#endregion	   
			#region track2_AR5   
			var track2_AR5 = IF(A5 == 1, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			#endregion		   
			#region HAR5		   
			// Same complementary fill pair as the higher strips, driven by A5.
			var HAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			HAR5.SetAttrs("extendLR,Brush#70008000");
			#endregion			   
			#region LAR5		   
			var LAR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			LAR5.SetAttrs("extendLR,Brush#70800000");
			#endregion	   
			#endregion
			#region Adds
			// Turns text visibility off for all twenty track series. Total, TotalA and the fills
			// are not passed here, so their text setting is left unchanged.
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


			// Output order is Total and TotalA, then groups of four (track1, track2, high fill,
			// low fill) from period 50 down to 5. This matches the strips from top to bottom.
			return new FormulaPackage(new FormulaData[] { 
				Total, TotalA, track1_AR50, track2_AR50, HAR50, LAR50, track1_AR45, track2_AR45, HAR45, LAR45, track1_AR40, track2_AR40, HAR40, LAR40, 
				    track1_AR35, track2_AR35, HAR35, LAR35, track1_AR30, track2_AR30, HAR30, LAR30, track1_AR25, track2_AR25, HAR25, LAR25, track1_AR20, track2_AR20, HAR20, LAR20,
					track1_AR15, track2_AR15, HAR15, LAR15, track1_AR10, track2_AR10, HAR10, LAR10, track1_AR5, track2_AR5, HAR5, LAR5  
					
					}, "");
		}

		/// <summary>
		/// Display name of the formula; the class name is not what is shown here.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			// An empty description is returned.
			get { return ""; }
		}
	}
}
