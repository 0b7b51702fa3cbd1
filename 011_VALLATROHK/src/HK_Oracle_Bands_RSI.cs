/*
 * Draws seven RSI readings of the close, with periods 3, 5, 8, 13, 21, 34 and 55, as stacked
 * horizontal strips, plus a score of how many of them are at or above 50. Run first binds the data
 * provider, then computes the RSIs. It cuts the fixed range 0 to 114.24 into eight equal bands and
 * gives each period the strip between two neighbouring bands, with the shortest period at the top.
 * Each strip is filled per bar by one of two brushes, chosen by that period's flag.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI : FormulaBase
	{
		public HK_Oracle_Bands_RSI() {}

		/// <summary>
		/// Builds every series in one pass and returns them as a single package, so nothing is kept
		/// between calls.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// This must run before RSI and CLOSE, because those read bars through the data
			// provider.
			this.DataProvider = DP;
			FormulaData PlotRSI3 = RSI(CLOSE,3);
			PlotRSI3.Name = "PlotRSI3";
			FormulaData PlotRSI5 = RSI(CLOSE,5);
			PlotRSI5.Name = "PlotRSI5";
			FormulaData PlotRSI8 = RSI(CLOSE,8);
			PlotRSI8.Name = "PlotRSI8";
			FormulaData PlotRSI13 = RSI(CLOSE,13);
			PlotRSI13.Name = "PlotRSI13";
			FormulaData PlotRSI21 = RSI(CLOSE,21);
			PlotRSI21.Name = "PlotRSI21";
			FormulaData PlotRSI34 = RSI(CLOSE,34);
			PlotRSI34.Name = "PlotRSI34";
			FormulaData PlotRSI55 = RSI(CLOSE,55);
			PlotRSI55.Name = "PlotRSI55";
			
			// These three constants fix the plot's vertical layout; changing highest or width
			// moves every strip.
			FormulaData width = 8;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 114.24;
			highest.Name = "highest";
			
			// BandWidth is 114.24 / 8 = 14.28.
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			
			// Each band steps down one BandWidth from the one above, giving about 99.96, 85.68,
			// 71.40, 57.12, 42.84, 28.56, 14.28 and 0. The top strip, between highest and band1,
			// is never filled.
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
			
			// Each flag is 1 on bars where that RSI is 50 or more, and 0 otherwise; exactly 50
			// counts as 1.
			FormulaData A3 = IF(PlotRSI3 >= 50,1,0);
			A3.Name = "A3";
			FormulaData A5 = IF(PlotRSI5 >= 50,1,0);
			A5.Name = "A5";
			FormulaData A8 = IF(PlotRSI8 >= 50,1,0);
			A8.Name = "A8";
			FormulaData A13 = IF(PlotRSI13 >= 50,1,0);
			A13.Name = "A13";
			FormulaData A21 = IF(PlotRSI21 >= 50,1,0);
			A21.Name = "A21";
			FormulaData A34 = IF(PlotRSI34 >= 50,1,0);
			A34.Name = "A34";
			FormulaData A55 = IF(PlotRSI55 >= 50,1,0);
			A55.Name = "A55";
			
			// Each of the seven flags that is 1 adds 12.5, so Total runs from 0 to 87.5 in steps
			// of 12.5. For example, four periods at or above 50 give 50, and all seven give 87.5,
			// which is still below band1.
			FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 12.5;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// TotalA is a 3-bar moving average of Total, which smooths jumps between steps.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// The two tracks always cover the span band1 to band2. The flag only decides which
			// track holds the upper edge, so the strip keeps its height in both states.
			FormulaData track1_AR3 = IF(A3 == 1,band1,band2);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1,band2,band1);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("Width2,ColorBlack");
			// FILLRGN paints between the tracks only on bars where its condition holds. The
			// conditions A3 == 1 and A3 == 0 exclude each other, so each bar gets exactly one of
			// the two brushes.
			FormulaData AR3_green = FILLRGN(A3 == 1,track1_AR3,track2_AR3); AR3_green.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData AR3_red = FILLRGN(A3 == 0,track1_AR3,track2_AR3); AR3_red.SetAttrs("ExpandLLR,Brush#70800000");
			
			// From here on, each period repeats the same pattern one band lower: 5 uses band2 to
			// band3, and 55 ends at band7 to band8.
			FormulaData track1_AR5 = IF(A5 == 1,band2,band3);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1,band3,band2);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("Width2,ColorBlack");
			FormulaData AR5_green = FILLRGN(A5 == 1,track1_AR5,track2_AR5); AR5_green.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData AR5_red = FILLRGN(A5 == 0,track1_AR5,track2_AR5); AR5_red.SetAttrs("ExpandLR,Brush#70800000");
			
			FormulaData track1_AR8 = IF(A8 == 1,band3,band4);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1,band4,band3);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("Width2,ColorBlack");
			FormulaData AR8_green = FILLRGN(A8 == 1,track1_AR8,track2_AR8); AR8_green.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData AR8_red = FILLRGN(A8 == 0,track1_AR8,track2_AR8); AR8_red.SetAttrs("ExpandLR,Brush#70800000");
			
			FormulaData track1_AR13 = IF(A13 == 1,band4,band5);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1,band5,band4);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("Width2,ColorBlack");
			FormulaData AR13_green = FILLRGN(A13 == 1,track1_AR13,track2_AR13); AR13_green.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData AR13_red = FILLRGN(A13 == 0,track1_AR13,track2_AR13); AR13_red.SetAttrs("ExpandLR,Brush#70800000");
			
			FormulaData track1_AR21 = IF(A21 == 1,band5,band6);
			track1_AR21.Name = "track1_AR21";
			track1_AR21.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR21 = IF(A21 == 1,band6,band5);
			track2_AR21.Name = "track2_AR21";
			track2_AR21.SetAttrs("Width2,ColorBlack");
			FormulaData AR21_green = FILLRGN(A21 == 1,track1_AR21,track2_AR21); AR21_green.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData AR21_red = FILLRGN(A21 == 0,track1_AR21,track2_AR21); AR21_red.SetAttrs("ExpandLR,Brush#70800000");
			
			FormulaData track1_AR34 = IF(A34 == 1,band6,band7);
			track1_AR34.Name = "track1_AR34";
			track1_AR34.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR34 = IF(A34 == 1,band7,band6);
			track2_AR34.Name = "track2_AR34";
			track2_AR34.SetAttrs("width2,ColorBlack");
			FormulaData AR34_green = FILLRGN(A34 == 1,track1_AR34,track2_AR34); AR34_green.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData AR34_red = FILLRGN(A34 == 0,track1_AR34,track2_AR34); AR34_red.SetAttrs("ExpandLR,Brush#70800000");
			
			FormulaData track1_AR55 = IF(A55 == 1,band7,band8);
			track1_AR55.Name = "track1_AR55";
			track1_AR55.SetAttrs("Width2,ColorBlack");
			FormulaData track2_AR55 = IF(A55 == 1,band8,band7);
			track2_AR55.Name = "track2_AR55";
			track2_AR55.SetAttrs("width2,ColorBlack");
			FormulaData AR55_green = FILLRGN(A55 == 1,track1_AR55,track2_AR55); AR55_green.SetAttrs("ExpandLR,Brush#70008000");
			FormulaData AR55_red = FILLRGN(A55 == 0,track1_AR55,track2_AR55); AR55_red.SetAttrs("ExpandLR,Brush#70800000");
			
			// Hides the value text for all fourteen track lines, so only the fills and the score
			// show labels.
			SETTEXTVISIBLE(track1_AR3,false);
			SETTEXTVISIBLE(track2_AR3,false);
			
			SETTEXTVISIBLE(track1_AR5,false);
			SETTEXTVISIBLE(track2_AR5,false);
			
			SETTEXTVISIBLE(track1_AR8,false);
			SETTEXTVISIBLE(track2_AR8,false);
			
			SETTEXTVISIBLE(track1_AR13,false);
			SETTEXTVISIBLE(track2_AR13,false);
			
			SETTEXTVISIBLE(track1_AR21,false);
			SETTEXTVISIBLE(track2_AR21,false);
			
			SETTEXTVISIBLE(track1_AR34,false);
			SETTEXTVISIBLE(track2_AR34,false);
			
			SETTEXTVISIBLE(track1_AR55,false);
			SETTEXTVISIBLE(track2_AR55,false);
			
			// Returns Total and TotalA first, then four series for each period: two tracks and two
			// fills. The band lines are used only to build the tracks and are not in the package.
			return new FormulaPackage(
			new FormulaData[]{Total,TotalA,track1_AR3,track2_AR3,AR3_green,AR3_red,track1_AR5,track2_AR5,AR5_green,AR5_red,track1_AR8,track2_AR8,AR8_green,AR8_red,track1_AR13,track2_AR13
			,AR13_green,AR13_red,track1_AR21,track2_AR21,AR21_green,AR21_red,track1_AR34,track2_AR34,AR34_green,AR34_red,track1_AR55,track2_AR55,AR55_green,AR55_red},"");
		}
					
		/// <summary>
		/// Display name the platform shows for this formula.
		/// </summary>
		public override String LongName
		{
			get { return "Bands"; }
		}
		
		public override String Description
		{
			// Empty, so the formula has no description text.
			get { return ""; }
		}		
	}
}
