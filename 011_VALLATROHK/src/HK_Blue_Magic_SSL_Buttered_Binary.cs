/*
 * Draws eight stacked horizontal strips, one per smoothing period. Each strip is coloured by
 * whether the close sits above, below or between two-pole Butterworth smoothings of the high and
 * the low at that period. Run builds everything as series expressions in order: filters, a -1/0/1
 * state per period, fixed band levels, then three fill regions per strip keyed on that state. The
 * strips lie between constant levels 0 and 16, so their position never depends on price. Run reads
 * the periods from the fields N1 to N8, under the names the constructor registers.
 */
using System;
using DP = JalveVel.Edge.Scripting.DataProvider;
using FD = JalveVel.Edge.Scripting.FormulaData;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Blue_Magic_SSL_Buttered_Binary : FormulaBase
	{
		/// <summary>
		/// Smoothing periods for the eight strips, passed to the filters in Run; N1 drives the
		/// bottom strip through HlvA and N8 the top strip through HlvH.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;

		public HK_Blue_Magic_SSL_Buttered_Binary()
		{
			// Registers each period under its field's name. In the shown strings the first value
			// rises by three per parameter, from 9 to 30, so with these values each higher strip
			// uses a longer period than the one below it.
			AddParam("N1", "9", "5", "100", "", FormulaParamType.Double);
			AddParam("N2", "12", "8", "100", "", FormulaParamType.Double);
			AddParam("N3", "15", "11", "100", "", FormulaParamType.Double);
			AddParam("N4", "18", "14", "100", "", FormulaParamType.Double);
			AddParam("N5", "21", "17", "100", "", FormulaParamType.Double);
			AddParam("N6", "24", "20", "100", "", FormulaParamType.Double);
			AddParam("N7", "27", "23", "100", "", FormulaParamType.Double);
			AddParam("N8", "30", "26", "100", "", FormulaParamType.Double);
		}
		
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any series is built, because every expression below reads HIGH, LOW or
			// CLOSE.
			DataProvider = DP;
			// Each period gets an upper line from the smoothed highs and a lower line from the
			// smoothed lows; the Name strings only label the series.
			FD H1=BUTTERWORTHFILTER_2POLE(HIGH,N1);H1.Name="H1";
			FD L1=BUTTERWORTHFILTER_2POLE(LOW,N1);L1.Name="L1";
			FD H2=BUTTERWORTHFILTER_2POLE(HIGH,N2);H2.Name="H2";
			FD L2=BUTTERWORTHFILTER_2POLE(LOW,N2);L2.Name="L2";
			FD H3=BUTTERWORTHFILTER_2POLE(HIGH,N3);H3.Name="H3";
			FD L3=BUTTERWORTHFILTER_2POLE(LOW,N3);L3.Name="L3";
			FD H4=BUTTERWORTHFILTER_2POLE(HIGH,N4);H4.Name="H4";
			FD L4=BUTTERWORTHFILTER_2POLE(LOW,N4);L4.Name="L4";
			FD H5=BUTTERWORTHFILTER_2POLE(HIGH,N5);H5.Name="H5";
			FD L5=BUTTERWORTHFILTER_2POLE(LOW,N5);L5.Name="L5";
			FD H6=BUTTERWORTHFILTER_2POLE(HIGH,N6);H6.Name="H6";
			FD L6=BUTTERWORTHFILTER_2POLE(LOW,N6);L6.Name="L6";
			FD H7=BUTTERWORTHFILTER_2POLE(HIGH,N7);H7.Name="H7";
			FD L7=BUTTERWORTHFILTER_2POLE(LOW,N7);L7.Name="L7";
			FD H8=BUTTERWORTHFILTER_2POLE(HIGH,N8);H8.Name="H8";
			FD L8=BUTTERWORTHFILTER_2POLE(LOW,N8);L8.Name="L8";

			// State per bar: 1 when the close is strictly above the smoothed high, -1 when
			// strictly below the smoothed low, and 0 otherwise, including a close exactly on
			// either line. Example: with H1=105 and L1=100, a close of 103 gives 0, 106 gives 1
			// and 99 gives -1.
			FD HlvA = IF(CLOSE>H1, 1, IF(CLOSE<L1, -1, 0));HlvA.Name="HlvA";
			FD HlvB = IF(CLOSE>H2, 1, IF(CLOSE<L2, -1, 0));HlvB.Name="HlvB";
			FD HlvC = IF(CLOSE>H3, 1, IF(CLOSE<L3, -1, 0));HlvC.Name="HlvC";
			FD HlvD = IF(CLOSE>H4, 1, IF(CLOSE<L4, -1, 0));HlvD.Name="HlvD";
			FD HlvE = IF(CLOSE>H5, 1, IF(CLOSE<L5, -1, 0));HlvE.Name="HlvE";
			FD HlvF = IF(CLOSE>H6, 1, IF(CLOSE<L6, -1, 0));HlvF.Name="HlvF";
			FD HlvG = IF(CLOSE>H7, 1, IF(CLOSE<L7, -1, 0));HlvG.Name="HlvG";
			FD HlvH = IF(CLOSE>H8, 1, IF(CLOSE<L8, -1, 0));HlvH.Name="HlvH";

			FD sslDownA=IF(HlvA<0,H1,L1);sslDownA.Name="sslDownA";sslDownA.SetAttrs("width2,ColorMagenta");
			FD sslUpA=IF(HlvA<0,L1,H1);sslUpA.Name="sslUpA";sslUpA.SetAttrs("width2,ColorCyan");
			FD sslDownB=IF(HlvB<0,H2,L2);sslDownB.Name="sslDownB";sslDownB.SetAttrs("width2,ColorMagenta");
			FD sslUpB=IF(HlvB<0,L2,H2);sslUpB.Name="sslUpB";sslUpB.SetAttrs("width2,ColorCyan");
			FD sslDownC=IF(HlvC<0,H3,L3);sslDownC.Name="sslDownC";sslDownC.SetAttrs("width2,ColorMagenta");
			FD sslUpC=IF(HlvC<0,L3,H3);sslUpC.Name="sslUpC";sslUpC.SetAttrs("width2,ColorCyan");
			FD sslDownD=IF(HlvD<0,H4,L4);sslDownD.Name="sslDownD";sslDownD.SetAttrs("width2,ColorMagenta");
			FD sslUpD=IF(HlvD<0,L4,H4);sslUpD.Name="sslUpD";sslUpD.SetAttrs("width2,ColorCyan");
			FD sslDownE=IF(HlvE<0,H5,L5);sslDownE.Name="sslDownE";sslDownE.SetAttrs("width2,ColorMagenta");
			FD sslUpE=IF(HlvE<0,L5,H5);sslUpE.Name="sslUpE";sslUpE.SetAttrs("width2,ColorCyan");
			FD sslDownF=IF(HlvF<0,H6,L6);sslDownF.Name="sslDownF";sslDownF.SetAttrs("width2,ColorMagenta");
			FD sslUpF=IF(HlvF<0,L6,H6);sslUpF.Name="sslUpF";sslUpF.SetAttrs("width2,ColorCyan");
			FD sslDownG=IF(HlvG<0,H7,L7);sslDownG.Name="sslDownG";sslDownG.SetAttrs("width2,ColorMagenta");
			FD sslUpG=IF(HlvG<0,L7,H7);sslUpG.Name="sslUpG";sslUpG.SetAttrs("width2,ColorCyan");
			FD sslDownH=IF(HlvH<0,H8,L8);sslDownH.Name="sslDownH";sslDownH.SetAttrs("width2,ColorMagenta");
			FD sslUpH=IF(HlvH<0,L8,H8);sslUpH.Name="sslUpH";sslUpH.SetAttrs("width2,ColorCyan");

			// Fixed layout: BandWidth = (16 - 0) / 8 = 2, so band1 to band8 step down 14, 12, 10,
			// 8, 6, 4, 2, 0. Changing width, lowest or highest moves and resizes every strip
			// together.
			FD width = 8; width.Name="width";
			FD lowest = 0; lowest.Name="lowest";
			FD highest = 16; highest.Name="highest";
			FD BandWidth = (highest - lowest) / width; BandWidth.Name="BandWidth";
			FD band1 = highest - BandWidth; band1.Name="band1";
			FD band2 = band1 - BandWidth; band2.Name="band2";
			FD band3 = band2 - BandWidth; band3.Name="band3";
			FD band4 = band3 - BandWidth; band4.Name="band4";
			FD band5 = band4 - BandWidth; band5.Name="band5";
			FD band6 = band5 - BandWidth; band6.Name="band6";
			FD band7 = band6 - BandWidth; band7.Name="band7";
			FD band8 = band7 - BandWidth; band8.Name="band8";
			FD band9 = band8 - BandWidth; band9.Name="band9";

			// Top strip, HlvH (period N8), spans highest (16) to band1 (14). The two tracks hold
			// the same two levels in swapped order depending on whether the state is 1, so the
			// filled area covers the same strip either way.
			FD track1_AR20=IF(HlvH==1, highest, band1);track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
			FD track2_AR20=IF(HlvH==1, band1, highest);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
			// On each bar exactly one of the three fills is active, because HlvH only takes -1, 0
			// or 1: this one for 1, _down for -1 and _flat for 0.
			FD AR20=FILLRGN(HlvH==1,track1_AR20,track2_AR20);AR20.SetAttrs("ExtendLR,Brush#900000FF");
			FD AR20_down=FILLRGN(HlvH==-1,track1_AR20,track2_AR20);AR20_down.SetAttrs("ExtendLR,Brush#90FF0000");
			FD AR20_flat=FILLRGN(HlvH==0,track1_AR20,track2_AR20);AR20_flat.SetAttrs("ExtendLR,Brush#FFFFD700");

			// Each following strip moves down one BandWidth and uses the next shorter period: HlvG
			// fills 14 to 12, HlvF 12 to 10, and so on down to HlvA at 2 to 0.
			FD track1_AR19=IF(HlvG==1, band1, band2);track1_AR19.Name="track1_AR19";track1_AR19.SetAttrs("width2,ColorBlack");
			FD track2_AR19=IF(HlvG==1, band2, band1);track2_AR19.Name="track2_AR19";track2_AR19.SetAttrs("width2,ColorBlack");
			FD AR19=FILLRGN(HlvG==1,track1_AR19,track2_AR19);AR19.SetAttrs("ExtendLR,Brush#900000FF");
			FD AR19_down=FILLRGN(HlvG==-1,track1_AR19,track2_AR19);AR19_down.SetAttrs("ExtendLR,Brush#90FF0000");
			FD AR19_flat=FILLRGN(HlvG==0,track1_AR19,track2_AR19);AR19_flat.SetAttrs("ExtendLR,Brush#FFFFD700");

			FD track1_AR18=IF(HlvF==1, band2, band3);track1_AR18.Name="track1_AR18";track1_AR18.SetAttrs("width2,ColorBlack");
			FD track2_AR18=IF(HlvF==1, band3, band2);track2_AR18.Name="track2_AR18";track2_AR18.SetAttrs("width2,ColorBlack");
			FD AR18=FILLRGN(HlvF==1,track1_AR18,track2_AR18);AR18.SetAttrs("ExtendLR,Brush#900000FF");
			FD AR18_down=FILLRGN(HlvF==-1,track1_AR18,track2_AR18);AR18_down.SetAttrs("ExtendLR,Brush#90FF0000");
			FD AR18_flat=FILLRGN(HlvF==0,track1_AR18,track2_AR18);AR18_flat.SetAttrs("ExtendLR,Brush#FFFFD700");

			FD track1_AR17=IF(HlvE==1, band3, band4);track1_AR17.Name="track1_AR17";track1_AR17.SetAttrs("width2,ColorBlack");
			FD track2_AR17=IF(HlvE==1, band4, band3);track2_AR17.Name="track2_AR17";track2_AR17.SetAttrs("width2,ColorBlack");
			FD AR17=FILLRGN(HlvE==1,track1_AR17,track2_AR17);AR17.SetAttrs("ExtendLR,Brush#900000FF");
			FD AR17_down=FILLRGN(HlvE==-1,track1_AR17,track2_AR17);AR17_down.SetAttrs("ExtendLR,Brush#90FF0000");
			FD AR17_flat=FILLRGN(HlvE==0,track1_AR17,track2_AR17);AR17_flat.SetAttrs("ExtendLR,Brush#FFFFD700");

			FD track1_AR16=IF(HlvD==1, band4, band5);track1_AR16.Name="track1_AR16";track1_AR16.SetAttrs("width2,ColorBlack");
			FD track2_AR16=IF(HlvD==1, band5, band4);track2_AR16.Name="track2_AR16";track2_AR16.SetAttrs("width2,ColorBlack");
			// From this strip down, the up and down brushes start with 50 instead of 90, so the
			// four lower strips are drawn differently from the four upper ones. The flat brush
			// stays the same for all eight strips.
			FD AR16=FILLRGN(HlvD==1,track1_AR16,track2_AR16);AR16.SetAttrs("ExtendLR,Brush#500000FF");
			FD AR16_down=FILLRGN(HlvD==-1,track1_AR16,track2_AR16);AR16_down.SetAttrs("ExtendLR,Brush#50FF0000");
			FD AR16_flat=FILLRGN(HlvD==0,track1_AR16,track2_AR16);AR16_flat.SetAttrs("ExtendLR,Brush#FFFFD700");

			FD track1_AR15=IF(HlvC==1, band5, band6);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
			FD track2_AR15=IF(HlvC==1, band6, band5);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
			FD AR15=FILLRGN(HlvC==1,track1_AR15,track2_AR15);AR15.SetAttrs("ExtendLR,Brush#500000FF");
			FD AR15_down=FILLRGN(HlvC==-1,track1_AR15,track2_AR15);AR15_down.SetAttrs("ExtendLR,Brush#50FF0000");
			FD AR15_flat=FILLRGN(HlvC==0,track1_AR15,track2_AR15);AR15_flat.SetAttrs("ExtendLR,Brush#FFFFD700");

			FD track1_AR14=IF(HlvB==1, band6, band7);track1_AR14.Name="track1_AR14";track1_AR14.SetAttrs("width2,ColorBlack");
			FD track2_AR14=IF(HlvB==1, band7, band6);track2_AR14.Name="track2_AR14";track2_AR14.SetAttrs("width2,ColorBlack");
			FD AR14=FILLRGN(HlvB==1,track1_AR14,track2_AR14);AR14.SetAttrs("ExtendLR,Brush#500000FF");
			FD AR14_down=FILLRGN(HlvB==-1,track1_AR14,track2_AR14);AR14_down.SetAttrs("ExtendLR,Brush#50FF0000");
			FD AR14_flat=FILLRGN(HlvB==0,track1_AR14,track2_AR14);AR14_flat.SetAttrs("ExtendLR,Brush#FFFFD700");

			FD track1_AR13=IF(HlvA==1, band7, band8);track1_AR13.Name="track1_AR13";track1_AR13.SetAttrs("width2,ColorBlack");
			FD track2_AR13=IF(HlvA==1, band8, band7);track2_AR13.Name="track2_AR13";track2_AR13.SetAttrs("width2,ColorBlack");
			FD AR13=FILLRGN(HlvA==1,track1_AR13,track2_AR13);AR13.SetAttrs("ExtendLR,Brush#500000FF");
			FD AR13_down=FILLRGN(HlvA==-1,track1_AR13,track2_AR13);AR13_down.SetAttrs("ExtendLR,Brush#50FF0000");
			FD AR13_flat=FILLRGN(HlvA==0,track1_AR13,track2_AR13);AR13_flat.SetAttrs("ExtendLR,Brush#FFFFD700");

			// All sixteen track lines are kept as plotted lines but have their text display turned
			// off.
			SETTEXTVISIBLE(track1_AR13,false);
			SETTEXTVISIBLE(track2_AR13,false);
			SETTEXTVISIBLE(track1_AR14,false);
			SETTEXTVISIBLE(track2_AR14,false);
			SETTEXTVISIBLE(track1_AR15,false);
			SETTEXTVISIBLE(track2_AR15,false);
			SETTEXTVISIBLE(track1_AR16,false);
			SETTEXTVISIBLE(track2_AR16,false);
			SETTEXTVISIBLE(track1_AR17,false);
			SETTEXTVISIBLE(track2_AR17,false);
			SETTEXTVISIBLE(track1_AR18,false);
			SETTEXTVISIBLE(track2_AR18,false);
			SETTEXTVISIBLE(track1_AR19,false);
			SETTEXTVISIBLE(track2_AR19,false);
			SETTEXTVISIBLE(track1_AR20,false);
			SETTEXTVISIBLE(track2_AR20,false);

			// Returns 40 series, five per strip (two tracks, then the up, down and flat fills),
			// ordered from the top strip to the bottom. The filters and the states are not in this
			// list and serve only as inputs to it.
			return new FormulaPackage(new FD[]{track1_AR20,track2_AR20,AR20, AR20_down, AR20_flat, track1_AR19,track2_AR19,AR19, AR19_down, AR19_flat, track1_AR18,track2_AR18,AR18, AR18_down, AR18_flat, track1_AR17,track2_AR17,AR17, AR17_down, AR17_flat, track1_AR16,track2_AR16,AR16,AR16_down, AR16_flat, track1_AR15,track2_AR15,AR15, AR15_down, AR15_flat, track1_AR14,track2_AR14,AR14, AR14_down, AR14_flat, track1_AR13,track2_AR13,AR13, AR13_down, AR13_flat}, "");
		}
		
		/// <summary>
		/// Short fixed label that does not change with the parameter values.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Binary";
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
