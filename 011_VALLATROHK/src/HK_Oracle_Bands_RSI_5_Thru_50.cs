/*
 * Plots a breadth panel of the relative strength index on closing prices at ten periods, from 5 to
 * 50 in steps of 5. Each RSI is reduced to a flag that is 1 when the value is at or above 50, and
 * 0 otherwise. The flags feed two outputs. The first is Total, ten times the number of raised
 * flags, with its 3-bar moving average. The second is a stack of ten strips, one per period, drawn
 * between fixed levels from 100 down to 0. Each strip is bounded by a pair of track series and
 * filled by two FILLRGN regions with opposite conditions, so its brush shows which side of 50 that
 * period's RSI is on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	/// <summary>   Bands - RSI, Thru 50. </summary>

	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_5_Thru_50 : FormulaBase
	{
		public HK_Oracle_Bands_RSI_5_Thru_50() : base() { }

		/// <summary>
		/// Run builds every series as a formula expression in one pass. Order matters only because
		/// each variable must exist before a later expression uses it: band levels come before
		/// tracks, and tracks before fills.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider is stored before any price series is read, since every RSI below is
			// computed from CLOSE.
			DataProvider = DP;

			// PlotRSI5:=RSI[5];
			var PlotRSI5= RSI(CLOSE, 5).Assign("PlotRSI5");

			// PlotRSI10:=RSI[10];
			var PlotRSI10 = RSI(CLOSE, 10).Assign("PlotRSI10");
			// The periods continue in steps of 5 up to 50. The shortest period is drawn as the
			// lowest strip and the longest as the top one, as set by the band pairs chosen in the
			// track sections below.
			var PlotRSI15= RSI(CLOSE,15).Assign("PlotRSI15");
			var PlotRSI20= RSI(CLOSE,20).Assign("PlotRSI20");
			var PlotRSI25= RSI(CLOSE,25).Assign("PlotRSI25");
			var PlotRSI30= RSI(CLOSE,30).Assign("PlotRSI30");
			var PlotRSI35= RSI(CLOSE,35).Assign("PlotRSI35");
			var PlotRSI40= RSI(CLOSE,40).Assign("PlotRSI40");
			var PlotRSI45= RSI(CLOSE,45).Assign("PlotRSI45");
			var PlotRSI50= RSI(CLOSE,50).Assign("PlotRSI50");

			//width:=11;
			var width= ((FormulaData)11).Assign("width");

			//lowest:=0;
			var lowest = ((FormulaData)00).Assign("lowest");

			//highest:=110;
			var highest= ((FormulaData)110).Assign("highest");

			//BandWidth:=(highest-lowest)/width;
			var BandWidth= ((highest - lowest) / width).Assign("BandWidth");

			//band1:=highest-BandWidth;
			//band1.SetAttrs("Width2,ColorBlack");
			var band1 = (highest - BandWidth).Assign("band1").SetAttrs("Width2,ColorBlack");

			//band2:=band1-BandWidth;
			//band2.SetAttrs("Width2,ColorBlack");
			var band2 = (band1 - BandWidth).Assign("band2").SetAttrs("Width2,ColorBlack");

			//band3:=band2-BandWidth;
			//band3.SetAttrs("Width2,ColorBlack");
			var band3 = (band2 - BandWidth).Assign("band3").SetAttrs("Width2,ColorBlack");

			//band4:=band3-BandWidth;
			//band4.SetAttrs("Width2,ColorBlack");
			var band4 = (band3 - BandWidth).Assign("band4").SetAttrs("Width2,ColorBlack");

			//band5:=band4-BandWidth;
			//band5.SetAttrs("Width2,ColorBlack");
			var band5 = (band4 - BandWidth).Assign("band5").SetAttrs("Width2,ColorBlack");

			//band6:=band5-BandWidth;
			//band6.SetAttrs("Width2,ColorBlack");
			var band6 = (band5 - BandWidth).Assign("band6").SetAttrs("Width2,ColorBlack");

			//band7:=band6-BandWidth;
			//band7.SetAttrs("Width2,ColorBlack");
			var band7 = (band6 - BandWidth).Assign("band7").SetAttrs("Width2,ColorBlack");
			
			//band8:=band7-BandWidth;
			//band8.SetAttrs("Width2,ColorBlack");
			var band8 = (band7 - BandWidth).Assign("band8").SetAttrs("Width2,ColorBlack");

			//band9:=band8-BandWidth;
			//band9.SetAttrs("Width2,ColorBlack");
			var band9 = (band8 - BandWidth).Assign("band9").SetAttrs("Width2,ColorBlack");
			
			//band10:=band9-BandWidth;
			//band10.SetAttrs("Width2,ColorBlack");
			var band10 = (band9 - BandWidth).Assign("band10").SetAttrs("Width2,ColorBlack");

			//band11:=band10-BandWidth;
			//band11.SetAttrs("Width2,ColorBlack");
			var band11 = (band10 - BandWidth).Assign("band11").SetAttrs("Width2,ColorBlack");

			//A5:=IF(PlotRSI5>=50,1,0);
			var A5 = IF(PlotRSI5 >= 50, 1, 0).Assign("A5");

			//A10:=IF(PlotRSI10>=50,1,0);
			var A10 = IF(PlotRSI10 >= 50, 1, 0).Assign("A10");

			//A15:=IF(PlotRSI15>=50,1,0);
			var A15 = IF(PlotRSI15 >= 50, 1, 0).Assign("A15");

			//A20:=IF(PlotRSI20>=50,1,0);
			var A20= IF(PlotRSI20>=50,1,0).Assign("A20");

			//A25:=IF(PlotRSI25>=50,1,0);
			var A25 = IF(PlotRSI25 >= 50, 1, 0).Assign("A25");

			//A30:=IF(PlotRSI30>=50,1,0);
			var A30 = IF(PlotRSI30 >= 50, 1, 0).Assign("A30");

			//A35:=IF(PlotRSI35>=50,1,0);
			var A35 = IF(PlotRSI35 >= 50, 1, 0).Assign("A35");

			//A40:=IF(PlotRSI40>=50,1,0);
			var A40 = IF(PlotRSI40 >= 50, 1, 0).Assign("A40");

			//A45:=IF(PlotRSI45>=50,1,0);
			var A45 = IF(PlotRSI45 >= 50, 1, 0).Assign("A45");

			//A50:=IF(PlotRSI50>=50,1,0);
			var A50 = IF(PlotRSI50 >= 50, 1, 0).Assign("A50");

			//Total:=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			//Total.SetAttrs("Width2,ColorBlack");
			var Total= ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10).Assign("Total").SetAttrs("Width2,ColorBlack");

			//TotalA:=MA(Total,3);
			//TotalA.SetAttrs("Width2,ColorRed");
			var TotalA= MA(Total, 3).Assign("TotalA").SetAttrs("Width2,ColorRed");

			//track1_AR50:=IF(A50=1,band1,band2);
			//track1_AR50.SetAttrs("width2,ColorBlack");
			var track1_AR50= IF(A50==1,band1,band2).Assign("track1_AR50").SetAttrs("width2,ColorBlack");

			//track2_AR50:=IF(A50=1,band2,band1);
			//track2_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50= IF(A50==1,band2,band1).Assign("track2_AR50").SetAttrs("width2,ColorBlack");

			// With highest 110, lowest 0 and width 11, BandWidth is (110-0)/11 = 10, so band1 =
			// 100 and each following band is 10 lower, down to band11 = 0. The 50-period tracks
			// always sit on band1 (100) and band2 (90). A50 only decides which of the two series
			// holds the upper level, swapping them when the flag flips. Both fills span the same
			// two tracks, so this top strip is always fully covered.
			var FILL_A50_U = FILLRGN(A50==1,track1_AR50,track2_AR50).SetAttrs("Brush#70008000");
			// A50 is only ever 0 or 1, so exactly one of this fill and the one above applies on
			// each bar. The brush in that strip therefore marks whether the 50-period RSI is at or
			// above 50.
			var FILL_A50_D = FILLRGN(A50==0,track1_AR50,track2_AR50).SetAttrs("Brush#70800000");;

			//track1_AR45:=IF(A45=1,band2,band3);
			//track1_AR45.SetAttrs("width2,ColorBlack");
			var track1_AR45= IF(A45==1,band2,band3).Assign("track1_AR45").SetAttrs("width2,ColorBlack");

			//track2_AR45:=IF(A45=1,band3,band2);
			//track2_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45= IF(A45==1,band3,band2).Assign("track2_AR45").SetAttrs("width2,ColorBlack");

			// 45-period strip, bounded by band2 (90) and band3 (80), with the same swap-and-fill
			// pattern as above.
			var FILL_A45_U = FILLRGN(A45==1,track1_AR45,track2_AR45).SetAttrs("Brush#70008000");
			var FILL_A45_D = FILLRGN(A45==0,track1_AR45,track2_AR45).SetAttrs("Brush#70800000");;

			//track1_AR40:=IF(A40=1,band3,band4);
			//track1_AR40.SetAttrs("width2,ColorBlack");
			var track1_AR40= IF(A40==1,band3,band4).Assign("track1_AR40").SetAttrs("width2,ColorBlack");

			//track2_AR40:=IF(A40=1,band4,band3);
			//track2_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40= IF(A40==1,band4,band3).Assign("track2_AR40").SetAttrs("width2,ColorBlack");

			// 40-period strip, between band3 (80) and band4 (70).
			var FILL_A40_U= FILLRGN(A40==1,track1_AR40,track2_AR40).SetAttrs("Brush#70008000");
			var FILL_A40_D= FILLRGN(A40==0,track1_AR40,track2_AR40).SetAttrs("Brush#70800000");

			//track1_AR35:=IF(A35=1,band4,band5);
			//track1_AR35.SetAttrs("width2,ColorBlack");
			var track1_AR35= IF(A35==1,band4,band5).Assign("track1_AR35").SetAttrs("width2,ColorBlack");

			//track2_AR35:=IF(A35=1,band5,band4);
			//track2_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35= IF(A35==1,band5,band4).Assign("track2_AR35").SetAttrs("width2,ColorBlack");

			// 35-period strip, between band4 (70) and band5 (60).
			var FILL_A35_U = FILLRGN(A35==1,track1_AR35,track2_AR35).SetAttrs("Brush#70008000");
			var FILL_A35_D = FILLRGN(A35==0,track1_AR35,track2_AR35).SetAttrs("Brush#70800000");;

			//track1_AR30:=IF(A30=1,band5,band6);
			//track1_AR30.SetAttrs("width2,ColorBlack");
			var track1_AR30= IF(A30==1,band5,band6).Assign("track1_AR30").SetAttrs("width2,ColorBlack");

			//track2_AR30:=IF(A30=1,band6,band5);
			//track2_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30= IF(A30==1,band6,band5).Assign("track2_AR30").SetAttrs("width2,ColorBlack");

			// 30-period strip, between band5 (60) and band6 (50).
			var FILL_A30_U= FILLRGN(A30==1,track1_AR30,track2_AR30).SetAttrs("Brush#70008000");
			var FILL_A30_D= FILLRGN(A30==0,track1_AR30,track2_AR30).SetAttrs("Brush#70800000");

			//track1_AR25:=IF(A25=1,band6,band7);
			//track1_AR25.SetAttrs("width2,ColorBlack");
			var track1_AR25= IF(A25==1,band6,band7).Assign("track1_AR25").SetAttrs("width2,ColorBlack");

			//track2_AR25:=IF(A25=1,band7,band6);
			//track2_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25= IF(A25==1,band7,band6).Assign("track2_AR25").SetAttrs("width2,ColorBlack");

			// 25-period strip, between band6 (50) and band7 (40).
			var FILL_A25_U = FILLRGN(A25==1,track1_AR25,track2_AR25).SetAttrs("Brush#70008000");
			var FILL_A25_D = FILLRGN(A25==0,track1_AR25,track2_AR25).SetAttrs("Brush#70800000");;

			//track1_AR20:=IF(A20=1,band7,band8);
			//track1_AR20.SetAttrs("width2,ColorBlack");
			var track1_AR20= IF(A20==1,band7,band8).Assign("track1_AR20").SetAttrs("width2,ColorBlack");

			//track2_AR20:=IF(A20=1,band8,band7);
			//track2_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20= IF(A20==1,band8,band7).Assign("track2_AR20").SetAttrs("width2,ColorBlack");

			// 20-period strip, between band7 (40) and band8 (30).
			var FILL_A20_U= FILLRGN(A20==1,track1_AR20,track2_AR20).SetAttrs("Brush#70008000");
			var FILL_A20_D= FILLRGN(A20==0,track1_AR20,track2_AR20).SetAttrs("Brush#70800000");

			//track1_AR15:=IF(A15=1,band8,band9);
			//track1_AR15.SetAttrs("width2,ColorBlack");
			var track1_AR15= IF(A15==1,band8,band9).Assign("track1_AR15").SetAttrs("width2,ColorBlack");

			//track2_AR15:=IF(A15=1,band9,band8);
			//track2_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15= IF(A15==1,band9,band8).Assign("track2_AR15").SetAttrs("width2,ColorBlack");

			// 15-period strip, between band8 (30) and band9 (20).
			var FILL_A15_U= FILLRGN(A15==1,track1_AR15,track2_AR15).SetAttrs("Brush#70008000");
			var FILL_A15_D= FILLRGN(A15==0,track1_AR15,track2_AR15).SetAttrs("Brush#70800000");

			//track1_AR10:=IF(A10=1,band9,band10);
			//track1_AR10.SetAttrs("width2,ColorBlack");
			var track1_AR10= IF(A10==1,band9,band10).Assign("track1_AR10").SetAttrs("width2,ColorBlack");

			//track2_AR10:=IF(A10=1,band10,band9);
			//track2_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10= IF(A10==1,band10,band9).Assign("track2_AR10").SetAttrs("width2,ColorBlack");

			// 10-period strip, between band9 (20) and band10 (10).
			var FILL_A10_U = FILLRGN(A10 == 1, track1_AR10, track2_AR10).SetAttrs("Brush#70008000");
			var FILL_A10_D = FILLRGN(A10 == 0, track1_AR10, track2_AR10).SetAttrs("Brush#70800000");

			//track1_AR5:=IF(A5=1,band10,band11);
			//track1_AR5.SetAttrs("width2,ColorBlack");
			var track1_AR5= IF(A5==1,band10,band11).Assign("track1_AR5").SetAttrs("width2,ColorBlack");

			//track2_AR5:=IF(A5=1,band11,band10);
			//track2_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5= IF(A5==1,band11,band10).Assign("track2_AR5").SetAttrs("width2,ColorBlack");

			// The 5-period strip is the bottom one, between band10 (10) and band11 (0). Together
			// the ten strips tile the full range from 0 to 100 with no gaps or overlap.
			var FILL_A5_U = FILLRGN(A5 == 1, track1_AR5, track2_AR5).SetAttrs("Brush#70008000");
			var FILL_A5_D = FILLRGN(A5 == 0, track1_AR5, track2_AR5).SetAttrs("Brush#70800000");


			// Each of the twenty track series is passed to SETTEXTVISIBLE with false. Total and
			// TotalA are not passed here, so their text setting is left unchanged by this method.
			SETTEXTVISIBLE(track1_AR5,false);
			SETTEXTVISIBLE(track2_AR5,false);

			// The remaining pairs follow the same pattern, one pair per period up to 50.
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

			// The package holds 42 series. Total and TotalA come first. Then, for each period from
			// 50 down to 5, come its two tracks followed by its up and down fills, matching the
			// top-to-bottom order of the strips. Total shares the strips' 0 to 100 scale: if seven
			// of the ten RSIs are at or above 50, Total is 7 × 10 = 70. TotalA averages Total over
			// the last 3 bars, so a move from 70 to 80 shows up gradually in TotalA.
			return new FormulaPackage(new FormulaData[] {
				Total,
				TotalA,
				track1_AR50,
				track2_AR50,
				FILL_A50_U,
				FILL_A50_D,
				track1_AR45,
				track2_AR45,
				FILL_A45_U,
				FILL_A45_D,
				track1_AR40,
				track2_AR40,
				FILL_A40_U,
				FILL_A40_D,
				track1_AR35,
				track2_AR35,
				FILL_A35_U,
				FILL_A35_D,
				track1_AR30,
				track2_AR30,
				FILL_A30_U,
				FILL_A30_D,
				track1_AR25,
				track2_AR25,
				FILL_A25_U,
				FILL_A25_D,
				track1_AR20,
				track2_AR20,
				FILL_A20_U,
				FILL_A20_D,
				track1_AR15,
				track2_AR15,
				FILL_A15_U,
				FILL_A15_D,
				track1_AR10,
				track2_AR10,
				FILL_A10_U,
				FILL_A10_D,
				track1_AR5,
				track2_AR5,
				FILL_A5_U,
				FILL_A5_D
			}, "");
		}

		/// <summary>
		/// LongName is the only text given for the indicator; Description is left empty.
		/// </summary>
		public override string LongName => "Bands";
		public override string Description => "";
	}
}
