/*
 * Builds a chart indicator that, for ten lookbacks from 12 to 120 bars in steps of 12, marks each
 * bar 1 or 0 by the sign of a range- and volume-weighted price change over that lookback. Run
 * computes the ten flags and sums them into a 0 to 100 score, which it also smooths with a 3-bar
 * average. It also draws each flag as a filled strip in a stack of fixed horizontal bands between
 * 0 and 100. Every value is a FormulaData series built with the platform's formula functions, so
 * each line works on whole series rather than single bars.
 */
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula listed under the HK user category; it declares no fields, and Run builds every
	/// series from the provider it is given.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Prirenor_Reaction_Index_12_Thru_120 : FormulaBase
	{
		//  Constructors:
		public HK_Oracle_Bands_Prirenor_Reaction_Index_12_Thru_120() { }

		//  Methods(s):
		public override FormulaPackage Run(DataProvider.IDataProvider DP)
		{
			DataProvider = DP; 
			var width = (FormulaData)11d;
			width.Name = "width";
			var lowest = (FormulaData)0d;
			lowest.Name = "lowest";
			var highest = (FormulaData)110d;
			highest.Name = "highest";
			// With highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11 = 10.
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Each band is the previous one minus BandWidth, so band1 = 100, band2 = 90 and so on
			// down to band11 = 0; changing highest, lowest or width shifts every strip built on
			// these bands.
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
			// For a 12-bar lookback, the bar's range is divided by its 12-period EMA. That is
			// divided by volume over its 12-period EMA, then multiplied by the close change from
			// 12 bars back. When both ratios are positive, the sign follows that close change, so
			// A5 is 1 on an equal or higher close and 0 on a lower one. A bar with zero range
			// gives a product of 0 and also scores 1. A10 through A50 repeat this with lookbacks
			// 24 up to 120.
			var A5 = IF(((H - L) / EMA(H - L, 12) / (V / EMA(V, 12)) * (C - REF(C, 12)) >= 0d), 1d, 0d);
			A5.Name = "A5";
			var A10 = IF(((H - L) / EMA(H - L, 24) / (V / EMA(V, 24)) * (C - REF(C, 24)) >= 0d), 1d, 0d);
			A10.Name = "A10";
			var A15 = IF(((H - L) / EMA(H - L, 36) / (V / EMA(V, 36)) * (C - REF(C, 36)) >= 0d), 1d, 0d);
			A15.Name = "A15";
			var A20 = IF(((H - L) / EMA(H - L, 48) / (V / EMA(V, 48)) * (C - REF(C, 48)) >= 0d), 1d, 0d);
			A20.Name = "A20";
			var A25 = IF(((H - L) / EMA(H - L, 60) / (V / EMA(V, 60)) * (C - REF(C, 60)) >= 0d), 1d, 0d);
			A25.Name = "A25";
			var A30 = IF(((H - L) / EMA(H - L, 72) / (V / EMA(V, 72)) * (C - REF(C, 72)) >= 0d), 1d, 0d);
			A30.Name = "A30";
			var A35 = IF(((H - L) / EMA(H - L, 84) / (V / EMA(V, 84)) * (C - REF(C, 84)) >= 0d), 1d, 0d);
			A35.Name = "A35";
			var A40 = IF(((H - L) / EMA(H - L, 96) / (V / EMA(V, 96)) * (C - REF(C, 96)) >= 0d), 1d, 0d);
			A40.Name = "A40";
			var A45 = IF(((H - L) / EMA(H - L, 108) / (V / EMA(V, 108)) * (C - REF(C, 108)) >= 0d), 1d, 0d);
			A45.Name = "A45";
			var A50 = IF(((H - L) / EMA(H - L, 120) / (V / EMA(V, 120)) * (C - REF(C, 120)) >= 0d), 1d, 0d);
			A50.Name = "A50";
			// Each flag is 0 or 1 and adds 10, so Total runs from 0 to 100. For example, seven
			// flags at 1 give 70, which lines up with the band scale from band11 (0) to band1
			// (100).
			var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar moving average of Total; for example, Totals of 70, 80 and 90 average to
			// 80.
			var TotalA = MA(Total, 3d);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Each lookback gets one 10-unit strip: A50 (120 bars) sits between band1 and band2 at
			// the top, and each shorter lookback is one strip lower. The two tracks always span
			// the same strip, and the flag only decides which track takes the upper band.
			var track1_AR50 = IF(A50 == 1d, band1, band2);
			track1_AR50.Name = "track1_AR50";
			track1_AR50.SetAttrs("width2,ColorBlack");
			var track2_AR50 = IF(A50 == 1d, band2, band1);
			track2_AR50.Name = "track2_AR50";
			track2_AR50.SetAttrs("width2,ColorBlack");
			// Fills between the tracks on bars where A50 is 1 with one brush, and the next fill
			// covers bars where it is 0 with a second brush. Since the flag is only ever 0 or 1,
			// each bar of the strip gets exactly one of the two fills.
			var AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
			AR50.SetAttrs("Brush#70008000");
			var AR50a = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
			AR50a.SetAttrs("Brush#70800000");

			// Same pattern one strip lower, from band2 to band3, for the 108-bar flag.
			var track1_AR45 = IF(A45 == 1d, band2, band3);
			track1_AR45.Name = "track1_AR45";
			track1_AR45.SetAttrs("width2,ColorBlack");
			var track2_AR45 = IF(A45 == 1d, band3, band2);
			track2_AR45.Name = "track2_AR45";
			track2_AR45.SetAttrs("width2,ColorBlack");
			var AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
			AR45.SetAttrs("Brush#70008000");
			var AR45a = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
			AR45a.SetAttrs("Brush#70800000");

			var track1_AR40 = IF(A40 == 1d, band3, band4);
			track1_AR40.Name = "track1_AR40";
			track1_AR40.SetAttrs("width2,ColorBlack");
			var track2_AR40 = IF(A40 == 1d, band4, band3);
			track2_AR40.Name = "track2_AR40";
			track2_AR40.SetAttrs("width2,ColorBlack");
			var AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
			AR40.SetAttrs("Brush#70008000");
			var AR40a = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
			AR40a.SetAttrs("Brush#70800000");

			var track1_AR35 = IF(A35 == 1d, band4, band5);
			track1_AR35.Name = "track1_AR35";
			track1_AR35.SetAttrs("width2,ColorBlack");
			var track2_AR35 = IF(A35 == 1d, band5, band4);
			track2_AR35.Name = "track2_AR35";
			track2_AR35.SetAttrs("width2,ColorBlack");
			var AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
			AR35.SetAttrs("Brush#70008000");
			var AR35a = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
			AR35a.SetAttrs("Brush#70800000");

			var track1_AR30 = IF(A30 == 1d, band5, band6);
			track1_AR30.Name = "track1_AR30";
			track1_AR30.SetAttrs("width2,ColorBlack");
			var track2_AR30 = IF(A30 == 1d, band6, band5);
			track2_AR30.Name = "track2_AR30";
			track2_AR30.SetAttrs("width2,ColorBlack");
			var AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
			AR30.SetAttrs("Brush#70008000");
			var AR30a = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
			AR30a.SetAttrs("Brush#70800000");

			var track1_AR25 = IF(A25 == 1d, band6, band7);
			track1_AR25.Name = "track1_AR25";
			track1_AR25.SetAttrs("width2,ColorBlack");
			var track2_AR25 = IF(A25 == 1d, band7, band6);
			track2_AR25.Name = "track2_AR25";
			track2_AR25.SetAttrs("width2,ColorBlack");
			var AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
			AR25.SetAttrs("Brush#70008000");
			var AR25a = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
			AR25a.SetAttrs("Brush#70800000");

			var track1_AR20 = IF(A20 == 1d, band7, band8);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			var track2_AR20 = IF(A20 == 1d, band8, band7);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			var AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			AR20.SetAttrs("Brush#70008000");
			var AR20a = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			AR20a.SetAttrs("Brush#70800000");

			var track1_AR15 = IF(A15 == 1d, band8, band9);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			var track2_AR15 = IF(A15 == 1d, band9, band8);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			var AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			AR15.SetAttrs("Brush#70008000");
			var AR15a = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			AR15a.SetAttrs("Brush#70800000");

			var track1_AR10 = IF(A10 == 1d, band9, band10);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			var track2_AR10 = IF(A10 == 1d, band10, band9);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			var AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			AR10.SetAttrs("Brush#70008000");
			var AR10a = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			AR10a.SetAttrs("Brush#70800000");

			// Bottom strip, from band10 (10) to band11 (0), for the 12-bar flag.
			var track1_AR5 = IF(A5 == 1d, band10, band11);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			var track2_AR5 = IF(A5 == 1d, band11, band10);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			var AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			AR5.SetAttrs("Brush#70008000");
			var AR5a = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			AR5a.SetAttrs("Brush#70800000");

			// Turns text display off for all twenty track series; Total, TotalA and the fills are
			// left as they are.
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

			// Output order is Total and TotalA first, then for each lookback from 120 down to 12
			// its two tracks, its 1-state fill and its 0-state fill. The bands and A flags are not
			// returned on their own and reach the output only through these series.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,AR50,AR50a,track1_AR45,track2_AR45,AR45,AR45a,track1_AR40,track2_AR40,AR40,AR40a,track1_AR35,track2_AR35,AR35,AR35a,track1_AR30,track2_AR30,AR30,AR30a,track1_AR25,track2_AR25,AR25,AR25a,track1_AR20,track2_AR20,AR20,AR20a,track1_AR15,track2_AR15,AR15,AR15a,track1_AR10,track2_AR10,AR10,AR10a,track1_AR5,track2_AR5,AR5,AR5a}, "");
		}

		//  Properties(s):
		public override string LongName => "Bands";
		public override string Description => "";
	}
}
