/*
 * Builds a chart indicator that scores price trend over ten averaging lengths and draws the result
 * as stacked two-color strips. For each EMA length from 9 to 90 in steps of 9, Run tests whether
 * the smoothed percent gap between the close and that EMA is zero or above, which gives ten 0/1
 * flags. The flags' sum scaled by ten forms a 0–100 score, drawn with a three-bar average line.
 * Each flag also chooses which of two fills paints its own ten-unit strip between fixed band
 * levels, with the longest length at the top. All plotted series go back to the host in one
 * FormulaPackage in a fixed order.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	//----------------------------------------------------------
	//  User Category and Formula Name
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Abstand_9_thru_90 : FormulaBase
	{
		//  Constructor
		public HK_Oracle_Bands_Pct_Abstand_9_thru_90()
		{
		}

		// The main callback
		public override FormulaPackage Run(IDataProvider DP)
		{
			//--------------------------------------------------------------
			//                       Initialization
			//--------------------------------------------------------------

			DataProvider = DP;

			//--------------------------------------------------------------
			//                            Code
			//--------------------------------------------------------------


			FormulaData width = (FormulaData)11;
			// width, lowest and highest are constant series that only set up the band grid and are
			// not plotted themselves.
			width.Name = "width";
			FormulaData lowest = (FormulaData)0;
			lowest.Name = "lowest";
			FormulaData highest = (FormulaData)110;
			highest.Name = "highest";
			// bandWidth = (110 - 0) / 11 = 10, so the eleven levels below fall at 100, 90, …, 0;
			// changing width, lowest or highest moves every band and every strip.
			FormulaData bandWidth = (highest - lowest)/width;
			bandWidth.Name = "BandWidth";
			// Each band sits one bandWidth below the one before: band1 = 110 - 10 = 100 and band11
			// = 0, so adjacent pairs bound ten strips covering 0 to 100, the same range as Total.
			FormulaData band1 = highest - bandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");
			FormulaData band2 = band1 - bandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");
			FormulaData band3 = band2 - bandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");
			FormulaData band4 = band3 - bandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");
			FormulaData band5 = band4 - bandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");
			FormulaData band6 = band5 - bandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");
			FormulaData band7 = band6 - bandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");
			FormulaData band8 = band7 - bandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");
			FormulaData band9 = band8 - bandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");
			FormulaData band10 = band9 - bandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");
			FormulaData band11 = band10 - bandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");
			// Flag is 1 when the 3-bar EMA of (close - 9-bar EMA of close) * 100 / close, the
			// close's percent distance from its average, is zero or above, and 0 otherwise; a gap
			// of exactly 0 counts as 1.
			FormulaData a5 = IF(EMA((C - EMA(C,9))*100 / C,3) >= 0,1,0);
			a5.Name = "A5";
			// The remaining flags repeat the same test with the average length rising by 9 each
			// time up to 90; the numbers in the names A10 to A50 are labels, not the lengths used.
			FormulaData a10 = IF(EMA((C - EMA(C,18))*100 / C,3) >= 0,1,0);
			a10.Name = "A10";
			FormulaData a15 = IF(EMA((C - EMA(C,27))*100 / C,3) >= 0,1,0);
			a15.Name = "A15";
			FormulaData a20 = IF(EMA((C - EMA(C,36))*100 / C,3) >= 0,1,0);
			a20.Name = "A20";
			FormulaData a25 = IF(EMA((C - EMA(C,45))*100 / C,3) >= 0,1,0);
			a25.Name = "A25";
			FormulaData a30 = IF(EMA((C - EMA(C,54))*100 / C,3) >= 0,1,0);
			a30.Name = "A30";
			FormulaData a35 = IF(EMA((C - EMA(C,63))*100 / C,3) >= 0,1,0);
			a35.Name = "A35";
			FormulaData a40 = IF(EMA((C - EMA(C,72))*100 / C,3) >= 0,1,0);
			a40.Name = "A40";
			FormulaData a45 = IF(EMA((C - EMA(C,81))*100 / C,3) >= 0,1,0);
			a45.Name = "A45";
			FormulaData a50 = IF(EMA((C - EMA(C,90))*100 / C,3) >= 0,1,0);
			a50.Name = "A50";
			// Ten flags times 10 gives a score from 0 to 100 in steps of 10; for example, seven
			// flags at 1 give 70.
			FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50)*10;
			total.Name = "Total";
			total.SetAttrs("Width2,ColorBlack");
			// Three-bar simple average of Total; scores of 70, 80 and 90 on consecutive bars give
			// 80 on the last bar.
			FormulaData totalA = MA(total,3);
			totalA.Name = "TotalA";
			totalA.SetAttrs("Width2,ColorRed");
			// Each flag owns one strip: A50 (length 90) uses band1/band2 at 100 and 90, and each
			// later flag steps one strip lower, ending with A5 (length 9) at band10/band11, 10 and
			// 0. When the flag is 1, track1 follows the upper band and track2 the lower; when it
			// is 0 they swap, so the pair always spans the same strip.
			FormulaData track1AR50 = IF(a50 == 1,band1,band2);
			track1AR50.Name = "track1_AR50";
			track1AR50.SetAttrs("width2,ColorBlack");
			FormulaData track2AR50 = IF(a50 == 1,band2,band1);
			track2AR50.Name = "track2_AR50";
			track2AR50.SetAttrs("width2,ColorBlack");
			// The two fills share the same tracks but have opposite conditions, so on any bar
			// exactly one brush paints the strip; the two brush strings differ only in their color
			// value.
			FormulaData fillUpAR50 = FILLRGN(a50 == 1,track1AR50,track2AR50);
			fillUpAR50.SetAttrs("Brush#70008000");
			FormulaData fillDownAR50 = FILLRGN(a50 == 0,track1AR50,track2AR50);
			fillDownAR50.SetAttrs("Brush#70800000");
			// Same pattern as the A50 block, one strip lower at 90–80; every block below repeats
			// it with the next band pair, so a new flag needs its own pair of bands and its own
			// block.
			FormulaData track1AR45 = IF(a45 == 1,band2,band3);
			track1AR45.Name = "track1_AR45";
			track1AR45.SetAttrs("width2,ColorBlack");
			FormulaData track2AR45 = IF(a45 == 1,band3,band2);
			track2AR45.Name = "track2_AR45";
			track2AR45.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR45 = FILLRGN(a45 == 1,track1AR45,track2AR45);
			fillUpAR45.SetAttrs("Brush#70008000");
			FormulaData fillDownAR45 = FILLRGN(a45 == 0,track1AR45,track2AR45);
			fillDownAR45.SetAttrs("Brush#70800000");
			FormulaData track1AR40 = IF(a40 == 1,band3,band4);
			track1AR40.Name = "track1_AR40";
			track1AR40.SetAttrs("width2,ColorBlack");
			FormulaData track2AR40 = IF(a40 == 1,band4,band3);
			track2AR40.Name = "track2_AR40";
			track2AR40.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR40 = FILLRGN(a40 == 1,track1AR40,track2AR40);
			fillUpAR40.SetAttrs("Brush#70008000");
			FormulaData fillDownAR40 = FILLRGN(a40 == 0,track1AR40,track2AR40);
			fillDownAR40.SetAttrs("Brush#70800000");
			FormulaData track1AR35 = IF(a35 == 1,band4,band5);
			track1AR35.Name = "track1_AR35";
			track1AR35.SetAttrs("width2,ColorBlack");
			FormulaData track2AR35 = IF(a35 == 1,band5,band4);
			track2AR35.Name = "track2_AR35";
			track2AR35.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR35 = FILLRGN(a35 == 1,track1AR35,track2AR35);
			fillUpAR35.SetAttrs("Brush#70008000");
			FormulaData fillDownAR35 = FILLRGN(a35 == 0,track1AR35,track2AR35);
			fillDownAR35.SetAttrs("Brush#70800000");
			FormulaData track1AR30 = IF(a30 == 1,band5,band6);
			track1AR30.Name = "track1_AR30";
			track1AR30.SetAttrs("width2,ColorBlack");
			FormulaData track2AR30 = IF(a30 == 1,band6,band5);
			track2AR30.Name = "track2_AR30";
			track2AR30.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR30 = FILLRGN(a30 == 1,track1AR30,track2AR30);
			fillUpAR30.SetAttrs("Brush#70008000");
			FormulaData fillDownAR30 = FILLRGN(a30 == 0,track1AR30,track2AR30);
			fillDownAR30.SetAttrs("Brush#70800000");
			FormulaData track1AR25 = IF(a25 == 1,band6,band7);
			track1AR25.Name = "track1_AR25";
			track1AR25.SetAttrs("width2,ColorBlack");
			FormulaData track2AR25 = IF(a25 == 1,band7,band6);
			track2AR25.Name = "track2_AR25";
			track2AR25.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR25 = FILLRGN(a25 == 1,track1AR25,track2AR25);
			fillUpAR25.SetAttrs("Brush#70008000");
			FormulaData fillDownAR25 = FILLRGN(a25 == 0,track1AR25,track2AR25);
			fillDownAR25.SetAttrs("Brush#70800000");
			FormulaData track1AR20 = IF(a20 == 1,band7,band8);
			track1AR20.Name = "track1_AR20";
			track1AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2AR20 = IF(a20 == 1,band8,band7);
			track2AR20.Name = "track2_AR20";
			track2AR20.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR20 = FILLRGN(a20 == 1,track1AR20,track2AR20);
			fillUpAR20.SetAttrs("Brush#70008000");
			FormulaData fillDownAR20 = FILLRGN(a20 == 0,track1AR20,track2AR20);
			fillDownAR20.SetAttrs("Brush#70800000");
			FormulaData track1AR15 = IF(a15 == 1,band8,band9);
			track1AR15.Name = "track1_AR15";
			track1AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2AR15 = IF(a15 == 1,band9,band8);
			track2AR15.Name = "track2_AR15";
			track2AR15.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR15 = FILLRGN(a15 == 1,track1AR15,track2AR15);
			fillUpAR15.SetAttrs("Brush#70008000");
			FormulaData fillDownAR15 = FILLRGN(a15 == 0,track1AR15,track2AR15);
			fillDownAR15.SetAttrs("Brush#70800000");
			FormulaData track1AR10 = IF(a10 == 1,band9,band10);
			track1AR10.Name = "track1_AR10";
			track1AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2AR10 = IF(a10 == 1,band10,band9);
			track2AR10.Name = "track2_AR10";
			track2AR10.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR10 = FILLRGN(a10 == 1,track1AR10,track2AR10);
			fillUpAR10.SetAttrs("Brush#70008000");
			FormulaData fillDownAR10 = FILLRGN(a10 == 0,track1AR10,track2AR10);
			fillDownAR10.SetAttrs("Brush#70800000");
			// Lowest strip, 10 to 0, driven by the shortest average length.
			FormulaData track1AR5 = IF(a5 == 1,band10,band11);
			track1AR5.Name = "track1_AR5";
			track1AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2AR5 = IF(a5 == 1,band11,band10);
			track2AR5.Name = "track2_AR5";
			track2AR5.SetAttrs("width2,ColorBlack");
			FormulaData fillUpAR5 = FILLRGN(a5 == 1,track1AR5,track2AR5);
			fillUpAR5.SetAttrs("Brush#70008000");
			FormulaData fillDownAR5 = FILLRGN(a5 == 0,track1AR5,track2AR5);
			fillDownAR5.SetAttrs("Brush#70800000");
			// Turns text display off for all twenty track series; Total, TotalA and the fills are
			// not passed here.
			SETTEXTVISIBLE(track1AR5,false);
			SETTEXTVISIBLE(track2AR5,false);
			SETTEXTVISIBLE(track1AR10,false);
			SETTEXTVISIBLE(track2AR10,false);
			SETTEXTVISIBLE(track1AR15,false);
			SETTEXTVISIBLE(track2AR15,false);
			SETTEXTVISIBLE(track1AR20,false);
			SETTEXTVISIBLE(track2AR20,false);
			SETTEXTVISIBLE(track1AR25,false);
			SETTEXTVISIBLE(track2AR25,false);
			SETTEXTVISIBLE(track1AR30,false);
			SETTEXTVISIBLE(track2AR30,false);
			SETTEXTVISIBLE(track1AR35,false);
			SETTEXTVISIBLE(track2AR35,false);
			SETTEXTVISIBLE(track1AR40,false);
			SETTEXTVISIBLE(track2AR40,false);
			SETTEXTVISIBLE(track1AR45,false);
			SETTEXTVISIBLE(track2AR45,false);
			SETTEXTVISIBLE(track1AR50,false);
			SETTEXTVISIBLE(track2AR50,false);

			//--------------------------------------------------------------
			//                   Packaging
			//--------------------------------------------------------------

			FormulaData[] fa = new FormulaData[42];
			// The array holds 42 entries: Total and TotalA, plus four series (two tracks and two
			// fills) for each of the ten flags. The size and every index must change together when
			// a series is added or removed. The bands and flags are computed only as inputs and
			// are not placed in the array.
			fa[0]=total;
			fa[1]=totalA;
			// From here the groups run from the top strip (A50) down to the bottom strip (A5),
			// four entries each, in the same order they were built.
			fa[2]=track1AR50;
			fa[3]=track2AR50;
			fa[4]=fillUpAR50;
			fa[5]=fillDownAR50;
			fa[6]=track1AR45;
			fa[7]=track2AR45;
			fa[8]=fillUpAR45;
			fa[9]=fillDownAR45;
			fa[10]=track1AR40;
			fa[11]=track2AR40;
			fa[12]=fillUpAR40;
			fa[13]=fillDownAR40;
			fa[14]=track1AR35;
			fa[15]=track2AR35;
			fa[16]=fillUpAR35;
			fa[17]=fillDownAR35;
			fa[18]=track1AR30;
			fa[19]=track2AR30;
			fa[20]=fillUpAR30;
			fa[21]=fillDownAR30;
			fa[22]=track1AR25;
			fa[23]=track2AR25;
			fa[24]=fillUpAR25;
			fa[25]=fillDownAR25;
			fa[26]=track1AR20;
			fa[27]=track2AR20;
			fa[28]=fillUpAR20;
			fa[29]=fillDownAR20;
			fa[30]=track1AR15;
			fa[31]=track2AR15;
			fa[32]=fillUpAR15;
			fa[33]=fillDownAR15;
			fa[34]=track1AR10;
			fa[35]=track2AR10;
			fa[36]=fillUpAR10;
			fa[37]=fillDownAR10;
			fa[38]=track1AR5;
			fa[39]=track2AR5;
			fa[40]=fillUpAR5;
			fa[41]=fillDownAR5;
			String strFormName = "";
			// The package is built from the array as filled, with an empty form name.
			FormulaPackage FP = new FormulaPackage(fa, strFormName);

			return FP;

		}

		/// <summary>
		/// Returns a fixed display name that differs from the class name.
		/// </summary>
		public override string LongName
		{
			get
			{
				// The name you want to appear on the Formula Manager's 
				// dropper.
				return "Bands";
			}
		}

		public override string Description
		{
			get
			{
				// No description text is supplied.
				return "";
			}
		}



	}

}
