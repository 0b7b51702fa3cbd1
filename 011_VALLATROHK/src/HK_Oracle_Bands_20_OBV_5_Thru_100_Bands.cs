/*
 * Builds an on-balance-volume style running total from bar closes and volumes, then takes 20
 * simple moving averages of it with periods 5 to 100 in steps of 5. For each bar it flags whether
 * the running total is at or above each average. Those flags colour 21 stacked horizontal strips
 * on a fixed scale. Each average owns one strip between two adjacent band levels, and a bottom
 * strip follows whether the count of set flags rose or held against the prior bar. All work
 * happens in Run, which builds every series from the provider it is given and returns only the
 * track and fill series. The running total, averages, flags and counts are intermediate values.
 */
using System;
using System.Collections.Concurrent;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_OBV_5_Thru_100_Bands : FormulaBase
	{
		/// <summary>
		/// Nothing is configured here, so the formula has no user parameters and every period,
		/// level and brush is fixed inside Run.
		/// </summary>
		public HK_Oracle_Bands_20_OBV_5_Thru_100_Bands()
		{
			
		}
		
		/// <summary>
		/// Builds the whole output in one pass of dependent series: running total, then averages,
		/// then flags, then levels, then strips, so each step needs the results of the one before
		/// it. Changing the number of averages means changing the flags, Total, the band chain, the
		/// strip blocks, the text-hiding calls and the returned array together.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Assigned before any series is built, so that CLOSE, VOL and REF below are evaluated
			// against the bars of this provider.
			DataProvider = DP;
			// Each bar contributes +VOL if its close is above the previous close, -VOL if below,
			// and 0 if unchanged, and SUM with period 0 accumulates those contributions over all
			// bars. For example, closes 10, 11, 11, 10.5 with volumes 100, 200, 300, 400 give
			// contributions of +200, 0 and -400 from the second bar on, so the running total moves
			// 200, 200, -200.
			FormulaData OBV =
			(
			    SUM
			    (
			        IF 
			        (
			            CLOSE > REF(CLOSE, 1),  VOL,
			        IF
			        (
			            CLOSE < REF (CLOSE, 1), 
			            -  VOL, 
			            0
			         )
			      ), 
			      0
			    )
			);
			OBV.Name = "OBV";
			OBV.SetAttrs("Width2");

			// Mk is the simple average of the last 5·k values of OBV, so M1 uses 5 bars and M20
			// uses 100 bars. The longer averages need that many bars of history before they
			// describe a full window.
			FormulaData M1 = MA(OBV, 5);
			M1.Name = "M1";
			FormulaData M2 = MA(OBV, 10);
			M2.Name = "M2";
			FormulaData M3 = MA(OBV, 15);
			M3.Name = "M3";
			FormulaData M4 = MA(OBV, 20);
			M4.Name = "M4";
			FormulaData M5 = MA(OBV, 25);
			M5.Name = "M5";
			FormulaData M6 = MA(OBV, 30);
			M6.Name = "M6";
			
			FormulaData M7 = MA(OBV, 35);
			M7.Name = "M7";
			FormulaData M8 = MA(OBV, 40);
			M8.Name = "M8";
			FormulaData M9 = MA(OBV, 45);
			M9.Name = "M9";
			FormulaData M10 = MA(OBV, 50);
			M10.Name = "M10";
			FormulaData M11 = MA(OBV, 55);
			M11.Name = "M11";
			FormulaData M12 = MA(OBV, 60);
			M12.Name = "M12";
			FormulaData M13 = MA(OBV, 65);
			M13.Name = "M13";
			FormulaData M14 = MA(OBV, 70);
			M14.Name = "M14";
			FormulaData M15 = MA(OBV, 75);
			M15.Name = "M15";
			FormulaData M16 = MA(OBV, 80);
			M16.Name = "M16";
			
			FormulaData M17 = MA(OBV, 85);
			M17.Name = "M17";
			FormulaData M18 = MA(OBV, 90);
			M18.Name = "M18";
			FormulaData M19 = MA(OBV, 95);
			M19.Name = "M19";
			FormulaData M20 = MA(OBV, 100);
			M20.Name = "M20";
		
			
			// Ak is 1 when OBV is at or above Mk and 0 otherwise, and equality counts as 1. For
			// example, OBV 500 against M1 480 gives A1 = 1. Because each flag is only ever 0 or 1,
			// the strip tests further down can use == 1 and == 0 as exact complements.
			FormulaData A1 = IF(OBV >= M1, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(OBV >= M2, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(OBV >= M3, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(OBV >= M4, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(OBV >= M5, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(OBV >= M6, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(OBV >= M7, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(OBV >= M8, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(OBV >= M9, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(OBV >= M10, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(OBV >= M11, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(OBV >= M12, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(OBV >= M13, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(OBV >= M14, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(OBV >= M15, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(OBV >= M16, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(OBV >= M17, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(OBV >= M18, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(OBV >= M19, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(OBV >= M20, 1, 0);
			A20.Name = "A20";
			
			// Counts how many of the 20 averages the running total is at or above, so Total ranges
			// from 0 to 20. For example, OBV above the 5- to 50-bar averages but below the 55- to
			// 100-bar ones gives Total = 10.
			FormulaData Total =
				(
				 A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 +
				 A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20
				 );
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			
						// A 5-bar simple average of the flag count.
						FormulaData TotalA = MA(Total, 5);
						TotalA.Name = "TotalA";
						TotalA.SetAttrs("Width3,ColorRed");

		

			// Fixes the vertical scale: 21 strips spread evenly between 0 and 42.
			FormulaData width = 21;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 42;
			highest.Name = "highest";
			// (42 − 0) / 21 = 2, so every strip is 2 units tall. Changing width, lowest or highest
			// rescales all the levels below, because each level is derived from this value.
			FormulaData BandWidth = ((highest - lowest) / (width));
			BandWidth.Name = "BandWidth";
			// Each level is the one above it minus BandWidth, so bandk = 42 − 2k. That gives band1
			// = 40, band2 = 38, band20 = 2, band21 = 0 and band22 = −2. The 22 levels bound 21
			// strips, and the last strip sits below lowest.
			FormulaData band1 = (highest - BandWidth);
			band1.Name = "band1";
			FormulaData band2 = (band1 - BandWidth);
			band2.Name = "band2";
			FormulaData band3 = (band2 - BandWidth);
			band3.Name = "band3";
			FormulaData band4 = (band3 - BandWidth);
			band4.Name = "band4";
			FormulaData band5 = (band4 - BandWidth);
			band5.Name = "band5";
			FormulaData band6 = (band5 - BandWidth);
			band6.Name = "band6";
			FormulaData band7 = (band6 - BandWidth);
			band7.Name = "band7";
			FormulaData band8 = (band7 - BandWidth);
			band8.Name = "band8";
			FormulaData band9 = (band8 - BandWidth);
			band9.Name = "band9";
			FormulaData band10 = (band9 - BandWidth);
			band10.Name = "band10";
			FormulaData band11 = (band10 - BandWidth);
			band11.Name = "band11";
			FormulaData band12 = (band11 - BandWidth);
			band12.Name = "band12";
			FormulaData band13 = (band12 - BandWidth);
			band13.Name = "band13";
			FormulaData band14 = (band13 - BandWidth);
			band14.Name = "band14";
			FormulaData band15 = (band14 - BandWidth);
			band15.Name = "band15";
			FormulaData band16 = (band15 - BandWidth);
			band16.Name = "band16";
			FormulaData band17 = (band16 - BandWidth);
			band17.Name = "band17";
			FormulaData band18 = (band17 - BandWidth);
			band18.Name = "band18";
			FormulaData band19 = (band18 - BandWidth);
			band19.Name = "band19";
			FormulaData band20 = (band19 - BandWidth);
			band20.Name = "band20";
			FormulaData band21 = (band20 - BandWidth);
			band21.Name = "band21";
			FormulaData band22 = (band21 - BandWidth);
			// band22 exists only as the lower edge of the bottom strip driven by Total.
			band22.Name = "band22";

			// The flag for the 100-bar average (A20) owns the top strip, from band1 to band2 (40
			// to 38). Lower indices move one strip down, so A1 ends at band20 to band21 (2 to 0).
			// The two tracks always sit on the same pair of levels but swap order with the flag.
			// When A20 is 1, track1 is 40 and track2 is 38. When A20 is 0, track1 is 38 and track2
			// is 40.
			FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// On each bar exactly one of the UP and DN fills has a true condition, because A20 is
			// either 1 or 0. Both fills span the same two tracks, so the strip shows one brush or
			// the other depending on the flag.
			FormulaData AR20_UP = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			AR20_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR20_DN = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			AR20_DN.SetAttrs("ExtendLR,Brush#FFFF0000");

			// Same pattern one strip lower: A19 (95-bar average) spans band2 to band3 (38 to 36),
			// with the tracks swapping order on its flag.
			FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData AR19_UP = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			AR19_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR19_DN = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			AR19_DN.SetAttrs("ExtendLR,Brush#FFFF0000");

			// Each later block shifts down one level per index. A18 spans band3 to band4, and the
			// pattern continues to A1 at band20 to band21.
			FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData AR18_UP = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			AR18_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR18_DN = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			AR18_DN.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData AR17_UP = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			AR17_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR17_DN = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			AR17_DN.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData AR16_UP = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			AR16_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR16_DN = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			AR16_DN.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15_UP = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			AR15_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR15_DN = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			AR15_DN.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData AR14_UP = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			AR14_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR14_DN = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			AR14_DN.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData AR13_UP = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			AR13_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR13_DN = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			AR13_DN.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData AR12_UP = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			AR12_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR12_DN = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			AR12_DN.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData AR11_UP = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			AR11_UP.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR11_DN = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			AR11_DN.SetAttrs("ExtendLR,Brush#FFFF0000");

			// From A10 down to A1, the UP and DN fills use a different pair of brushes than A20 to
			// A11. This makes the strips for the 5- to 50-bar averages distinct in colour from the
			// strips for the 55- to 100-bar averages.
			FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10_UP = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			AR10_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR10_DN = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			AR10_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData AR9_UP = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
			AR9_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR9_DN = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
			AR9_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData AR8_UP = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
			AR8_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR8_DN = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
			AR8_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData AR7_UP = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
			AR7_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR7_DN = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
			AR7_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData AR6_UP = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
			AR6_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR6_DN = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
			AR6_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5_UP = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			AR5_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR5_DN = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			AR5_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData AR4_UP = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
			AR4_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR4_DN = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
			AR4_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData AR3_UP = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
			AR3_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR3_DN = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
			AR3_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData AR2_UP = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
			AR2_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR2_DN = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
			AR2_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// A1 (5-bar average) owns the lowest flag strip, from band20 to band21 (2 to 0),
			// sitting directly on lowest.
			FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData AR1_UP = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
			AR1_UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR1_DN = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
			AR1_DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// The bottom strip, from band21 to band22 (0 to −2), is driven by the flag count
			// instead of a single flag. If Total is at least its previous value, track1 is 0 and
			// track2 is −2; otherwise their order is reversed. For example, Total 12 after 10
			// takes the first branch, 10 after 10 also does, and 9 after 10 takes the second.
			FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// The UP fill uses >= and the DN fill uses strict <, so a bar whose count is unchanged
			// is drawn with the UP brush.
			FormulaData AR0_UP = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
			AR0_UP.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AR0_DN = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
			AR0_DN.SetAttrs("ExtendLR,Brush#FF800000");

			// Turns text display off for both tracks of every strip, 42 calls in all, one per
			// track of strips 0 through 20. A new strip needs its own pair of calls here.
			SETTEXTVISIBLE(track1_AR1, false);
			SETTEXTVISIBLE(track2_AR1, false);
			SETTEXTVISIBLE(track1_AR2, false);
			SETTEXTVISIBLE(track2_AR2, false);
			SETTEXTVISIBLE(track1_AR3, false);
			SETTEXTVISIBLE(track2_AR3, false);
			SETTEXTVISIBLE(track1_AR4, false);
			SETTEXTVISIBLE(track2_AR4, false);
			SETTEXTVISIBLE(track1_AR5, false);
			SETTEXTVISIBLE(track2_AR5, false);
			SETTEXTVISIBLE(track1_AR6, false);
			SETTEXTVISIBLE(track2_AR6, false);
			SETTEXTVISIBLE(track1_AR7, false);
			SETTEXTVISIBLE(track2_AR7, false);
			SETTEXTVISIBLE(track1_AR8, false);
			SETTEXTVISIBLE(track2_AR8, false);
			SETTEXTVISIBLE(track1_AR9, false);
			SETTEXTVISIBLE(track2_AR9, false);
			SETTEXTVISIBLE(track1_AR10, false);
			SETTEXTVISIBLE(track2_AR10, false);
			SETTEXTVISIBLE(track1_AR11, false);
			SETTEXTVISIBLE(track2_AR11, false);
			SETTEXTVISIBLE(track1_AR12, false);
			SETTEXTVISIBLE(track2_AR12, false);
			SETTEXTVISIBLE(track1_AR13, false);
			SETTEXTVISIBLE(track2_AR13, false);
			SETTEXTVISIBLE(track1_AR14, false);
			SETTEXTVISIBLE(track2_AR14, false);
			SETTEXTVISIBLE(track1_AR15, false);
			SETTEXTVISIBLE(track2_AR15, false);
			SETTEXTVISIBLE(track1_AR16, false);
			SETTEXTVISIBLE(track2_AR16, false);
			SETTEXTVISIBLE(track1_AR17, false);
			SETTEXTVISIBLE(track2_AR17, false);
			SETTEXTVISIBLE(track1_AR18, false);
			SETTEXTVISIBLE(track2_AR18, false);
			SETTEXTVISIBLE(track1_AR19, false);
			SETTEXTVISIBLE(track2_AR19, false);
			SETTEXTVISIBLE(track1_AR20, false);
			SETTEXTVISIBLE(track2_AR20, false);
			SETTEXTVISIBLE(track1_AR0, false);
			SETTEXTVISIBLE(track2_AR0, false);


			// Returns 84 series, four per strip: track1, track2, UP fill and DN fill. Strips are
			// listed from the top (index 20) down to the bottom strip driven by Total, and each
			// strip's fills follow its two tracks. Series not in this array, such as OBV, the
			// averages, the flags, Total and TotalA, are computed but not part of the package.
			return new FormulaPackage(new FormulaData[] {
				track1_AR20, 
				track2_AR20, 
				AR20_UP, 
				AR20_DN, 
				track1_AR19,
				track2_AR19,
				AR19_UP,
				AR19_DN,
				track1_AR18,
				track2_AR18,
				AR18_UP,
				AR18_DN,
				track1_AR17,
				track2_AR17,
				AR17_UP,
				AR17_DN,
				track1_AR16,
				track2_AR16,
				AR16_UP,
				AR16_DN,
				track1_AR15,
				track2_AR15,
				AR15_UP,
				AR15_DN,
				track1_AR14,
				track2_AR14,
				AR14_UP,
				AR14_DN,
				track1_AR13,
				track2_AR13,
				AR13_UP,
				AR13_DN,
				track1_AR12,
				track2_AR12,
				AR12_UP,
				AR12_DN,
				track1_AR11,
				track2_AR11,
				AR11_UP,
				AR11_DN,
				track1_AR10,
				track2_AR10,
				AR10_UP,
				AR10_DN,
				track1_AR9,
				track2_AR9,
				AR9_UP,
				AR9_DN,
				track1_AR8,
				track2_AR8,
				AR8_UP,
				AR8_DN,
				track1_AR7,
				track2_AR7,
				AR7_UP,
				AR7_DN,
				track1_AR6,
				track2_AR6,
				AR6_UP,
				AR6_DN,
				track1_AR5,
				track2_AR5,
				AR5_UP,
				AR5_DN,
				track1_AR4,
				track2_AR4,
				AR4_UP,
				AR4_DN,
				track1_AR3,
				track2_AR3,
				AR3_UP,
				AR3_DN,
				track1_AR2,
				track2_AR2,
				AR2_UP,
				AR2_DN,
				track1_AR1,
				track2_AR1,
				AR1_UP,
				AR1_DN,
				track1_AR0,
				track2_AR0,
				AR0_UP,
				AR0_DN
			}, "");
		}
		
		/// <summary>
		/// Display name reported for this formula. It is a fixed string, independent of any data.
		/// </summary>
		public override String LongName
		{
			get
			{
				return "Bands";
			}
		}
		
		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override String Description
		{
			get
			{
				return "";
			}
		}
	}
}
