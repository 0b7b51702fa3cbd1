/*
 * Builds a chart study of twenty-one horizontal colour strips from Aroon readings with periods 5
 * through 100 in steps of 5. Each period yields a 0/1 flag, and the flags are summed into a 0–100
 * score. Fixed levels 2 units apart, running from 42 down to -2, give each flag its own strip,
 * with the longest period at the top. A pair of track lines and two conditional fills shade each
 * strip by its flag. The bottom strip is shaded by whether the score rose or fell from the
 * previous bar, and Run returns only the tracks and fills.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Aroon_5_Thru_100 : FormulaBase
	{
		/// <summary>
		/// Builds every series in dependency order: flags, score, fixed levels, per-row tracks and
		/// fills, then the bottom strip. Each series is defined from ones built above it, so moving
		/// a block above the series it uses would not compile.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider is stored before any series is built, so every FML and IF below works
			// on the data passed in.
			DataProvider = DP;
			// Flag for period 5 is 1 when Aroon UP minus Aroon DOWN is zero or more, so a tie
			// counts as 1; otherwise it is 0. A2 through A20 repeat this with the period rising by
			// 5 each time, and A20 uses 100.
			var A1 = IF(FML("Aroon(5)[UP]") - FML("Aroon(5)[DOWN]") >= 0, 1, 0);
			A1.Name = "A1";

			var A2 = IF(FML("Aroon(10)[UP]") - FML("Aroon(10)[DOWN]") >= 0, 1, 0);
			A2.Name = "A2";

			var A3 = IF(FML("Aroon(15)[UP]") - FML("Aroon(15)[DOWN]") >= 0, 1, 0);
			A3.Name = "A3";

			var A4 = IF(FML("Aroon(20)[UP]") - FML("Aroon(20)[DOWN]") >= 0, 1, 0);
			A4.Name = "A4";

			var A5 = IF(FML("Aroon(25)[UP]") - FML("Aroon(25)[DOWN]") >= 0, 1, 0);
			A5.Name = "A5";

			var A6 = IF(FML("Aroon(30)[UP]") - FML("Aroon(30)[DOWN]") >= 0, 1, 0);
			A6.Name = "A6";

			var A7 = IF(FML("Aroon(35)[UP]") - FML("Aroon(35)[DOWN]") >= 0, 1, 0);
			A7.Name = "A7";

			var A8 = IF(FML("Aroon(40)[UP]") - FML("Aroon(40)[DOWN]") >= 0, 1, 0);
			A8.Name = "A8";

			var A9 = IF(FML("Aroon(45)[UP]") - FML("Aroon(45)[DOWN]") >= 0, 1, 0);
			A9.Name = "A9";

			var A10 = IF(FML("Aroon(50)[UP]") - FML("Aroon(50)[DOWN]") >= 0, 1, 0);
			A10.Name = "A10";

			var A11 = IF(FML("Aroon(55)[UP]") - FML("Aroon(55)[DOWN]") >= 0, 1, 0);
			A11.Name = "A11";

			var A12 = IF(FML("Aroon(60)[UP]") - FML("Aroon(60)[DOWN]") >= 0, 1, 0);
			A12.Name = "A12";

			var A13 = IF(FML("Aroon(65)[UP]") - FML("Aroon(65)[DOWN]") >= 0, 1, 0);
			A13.Name = "A13";

			var A14 = IF(FML("Aroon(70)[UP]") - FML("Aroon(70)[DOWN]") >= 0, 1, 0);
			A14.Name = "A14";

			var A15 = IF(FML("Aroon(75)[UP]") - FML("Aroon(75)[DOWN]") >= 0, 1, 0);
			A15.Name = "A15";

			var A16 = IF(FML("Aroon(80)[UP]") - FML("Aroon(80)[DOWN]") >= 0, 1, 0);
			A16.Name = "A16";

			var A17 = IF(FML("Aroon(85)[UP]") - FML("Aroon(85)[DOWN]") >= 0, 1, 0);
			A17.Name = "A17";

			var A18 = IF(FML("Aroon(90)[UP]") - FML("Aroon(90)[DOWN]") >= 0, 1, 0);
			A18.Name = "A18";

			var A19 = IF(FML("Aroon(95)[UP]") - FML("Aroon(95)[DOWN]") >= 0, 1, 0);
			A19.Name = "A19";

			var A20 = IF(FML("Aroon(100)[UP]") - FML("Aroon(100)[DOWN]") >= 0, 1, 0);
			A20.Name = "A20";

			// Each flag adds 1 and the sum is multiplied by 5, so Total runs from 0 to 100 in
			// steps of 5. For example, 13 flags at 1 give (13) * 5 = 65, and all 20 give 100.
			var Total = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 5;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// Five-bar moving average of Total, given its own line width and colour.
			var TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// These are constants, not data: 21 equal slots over the range 0 to 42.
			var width = (FormulaData)21;
			width.Name = "width";

			var lowest = (FormulaData)0;
			lowest.Name = "lowest";

			var highest = (FormulaData)42;
			highest.Name = "highest";

			// BandWidth = (42 - 0) / 21 = 2, so every level below sits 2 units under the previous
			// one.
			var BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";

			// Each band is the previous one minus BandWidth, so bandk = 42 - 2k: band1 = 40, band2
			// = 38, and so on down to band20 = 2.
			var band1 = highest - BandWidth;
			band1.Name = "band1";

			var band2 = band1 - BandWidth;
			band2.Name = "band2";

			var band3 = band2 - BandWidth;
			band3.Name = "band3";

			var band4 = band3 - BandWidth;
			band4.Name = "band4";

			var band5 = band4 - BandWidth;
			band5.Name = "band5";

			var band6 = band5 - BandWidth;
			band6.Name = "band6";

			var band7 = band6 - BandWidth;
			band7.Name = "band7";

			var band8 = band7 - BandWidth;
			band8.Name = "band8";

			var band9 = band8 - BandWidth;
			band9.Name = "band9";

			var band10 = band9 - BandWidth;
			band10.Name = "band10";

			var band11 = band10 - BandWidth;
			band11.Name = "band11";

			var band12 = band11 - BandWidth;
			band12.Name = "band12";

			var band13 = band12 - BandWidth;
			band13.Name = "band13";

			var band14 = band13 - BandWidth;
			band14.Name = "band14";

			var band15 = band14 - BandWidth;
			band15.Name = "band15";

			var band16 = band15 - BandWidth;
			band16.Name = "band16";

			var band17 = band16 - BandWidth;
			band17.Name = "band17";

			var band18 = band17 - BandWidth;
			band18.Name = "band18";

			var band19 = band18 - BandWidth;
			band19.Name = "band19";

			var band20 = band19 - BandWidth;
			band20.Name = "band20";

			// band21 = 0 and band22 = -2. These two bound the bottom strip, which lies below the
			// lowest value of 0.
			var band21 = band20 - BandWidth;
			band21.Name = "band21";

			var band22 = band21 - BandWidth;
			band22.Name = "band22";

			// Top row, for the 100-period flag, spans band1 (40) to band2 (38). When A20 is 1,
			// track1 is the upper level; when A20 is 0, track1 takes the lower one.
			var track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");

			// Mirror of track1 with the order reversed. The pair always bounds the 38–40 strip,
			// whatever A20 is; only which line is upper changes.
			var track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");

			// Fills between the two tracks on bars where A20 is 1. The next fill uses a second
			// brush for bars where A20 is 0. Since a flag is only ever 0 or 1, each bar of the
			// strip gets exactly one of the two brushes.
			var track2_AR20_FillUP = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
			track2_AR20_FillUP.SetAttrs("ExtendLR,Brush#FF0000FF");

			var track2_AR20_FillDN = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
			track2_AR20_FillDN.SetAttrs("ExtendLR,Brush#FFFF0000");

			// Every later row repeats the same four series one band lower. A19 uses band2/band3
			// (38 to 36), A18 uses band3/band4, and so on down to A1 at band20/band21 (2 to 0).
			var track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");

			var track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");

			var track2_AR19_FillUP = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
			track2_AR19_FillUP.SetAttrs("ExtendLR,Brush#FF0000FF");

			var track2_AR19_FillDN = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
			track2_AR19_FillDN.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");

			var track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");

			var track2_AR18_FillUP = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
			track2_AR18_FillUP.SetAttrs("ExtendLR,Brush#FF0000FF");

			var track2_AR18_FillDN = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
			track2_AR18_FillDN.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");

			var track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");

			var track2_AR17_FillUP = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
			track2_AR17_FillUP.SetAttrs("ExtendLR,Brush#FF0000FF");

			var track2_AR17_FillDN = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
			track2_AR17_FillDN.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");

			var track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");

			var track2_AR16_FillUP = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
			track2_AR16_FillUP.SetAttrs("ExtendLR,Brush#FF0000FF");

			var track2_AR16_FillDN = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
			track2_AR16_FillDN.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");

			var track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");

			var track2_AR15_FillUP = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
			track2_AR15_FillUP.SetAttrs("ExtendLR,Brush#FF0000FF");

			var track2_AR15_FillDN = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
			track2_AR15_FillDN.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");

			var track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");

			var track2_AR14_FillUP = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
			track2_AR14_FillUP.SetAttrs("ExtendLR,Brush#FF0000FF");

			var track2_AR14_FillDN = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
			track2_AR14_FillDN.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");

			var track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");

			var track2_AR13_FillUP = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
			track2_AR13_FillUP.SetAttrs("ExtendLR,Brush#FF0000FF");

			var track2_AR13_FillDN = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
			track2_AR13_FillDN.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");

			var track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");

			var track2_AR12_FillUP = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
			track2_AR12_FillUP.SetAttrs("ExtendLR,Brush#FF0000FF");

			var track2_AR12_FillDN = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
			track2_AR12_FillDN.SetAttrs("ExtendLR,Brush#FFFF0000");

			var track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");

			var track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");

			var track2_AR11_FillUP = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
			track2_AR11_FillUP.SetAttrs("Brush#FF0000FF");

			var track2_AR11_FillDN = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
			track2_AR11_FillDN.SetAttrs("Brush#FFFF0000");

			var track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");

			var track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");

			// From A10 down, the up and down fills use a second pair of brushes. This shades the
			// ten shorter periods (5–50) apart from the ten longer ones (55–100).
			var track2_AR10_FillUP = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
			track2_AR10_FillUP.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var track2_AR10_FillDN = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
			track2_AR10_FillDN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");

			var track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");

			var track2_AR9_FillUP = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
			track2_AR9_FillUP.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var track2_AR9_FillDN = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
			track2_AR9_FillDN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");

			var track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");

			var track2_AR8_FillUP = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
			track2_AR8_FillUP.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var track2_AR8_FillDN = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
			track2_AR8_FillDN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");

			var track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");

			var track2_AR7_FillUP = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
			track2_AR7_FillUP.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var track2_AR7_FillDN = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
			track2_AR7_FillDN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");

			var track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");

			var track2_AR6_FillUP = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
			track2_AR6_FillUP.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var track2_AR6_FillDN = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
			track2_AR6_FillDN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");

			var track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");

			var track2_AR5_FillUP = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
			track2_AR5_FillUP.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var track2_AR5_FillDN = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
			track2_AR5_FillDN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");

			var track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");

			var track2_AR4_FillUP = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
			track2_AR4_FillUP.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var track2_AR4_FillDN = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
			track2_AR4_FillDN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");

			var track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");

			var track2_AR3_FillUP = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
			track2_AR3_FillUP.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var track2_AR3_FillDN = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
			track2_AR3_FillDN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");

			var track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");

			var track2_AR2_FillUP = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
			track2_AR2_FillUP.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var track2_AR2_FillDN = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
			track2_AR2_FillDN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// Last flag row: the 5-period flag occupies 2 to 0, directly above the bottom strip.
			var track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");

			var track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");

			var track2_AR1_FillUP = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
			track2_AR1_FillUP.SetAttrs("ExtendLR,Brush#FF00FFFF");

			var track2_AR1_FillDN = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
			track2_AR1_FillDN.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// Bottom strip runs from band21 (0) to band22 (-2) and is oriented by the score
			// instead of a flag. Total at or above its previous-bar value puts band21 first. With
			// Total at 60 on two bars in a row, the order is the same as for a rise, even though
			// BSL below is 0.
			var track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");

			// Mirror of track1_AR0 with the same comparison and the two levels swapped, so the
			// pair always spans 0 to -2.
			var track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");

			// BSL is +1 when Total rose from the prior bar, -1 when it fell, and 0 when unchanged.
			// For example, 55 → 65 gives 1, 65 → 50 gives -1, and 50 → 50 gives 0.
			var BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
			BSL.Name = "BSL";

			// The first condition is true only on the first bar of a rising run, where BSL becomes
			// 1 after a bar whose BSL was not 1. The second is true only on the first bar of a
			// falling run. The BARSSINCEWITHRESET value built from these two events is the fill
			// condition for the bottom strip, with its own brush.
			var LongMarket = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);
			LongMarket.SetAttrs("ExtendLR,Brush#FF00FF00");

			// Uses the same two events as LongMarket with start and reset swapped, the same bottom
			// tracks, and a different brush. An unchanged bar (BSL 0) fires neither event.
			var ShortMarket = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
			ShortMarket.SetAttrs("ExtendLR,Brush#FF800000");

			// Turns off the text labels of all 42 track series, two per row across 21 rows. The
			// fill series keep their default label setting.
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

			// Only the series listed here are handed back. For each row come its two tracks, then
			// its up and down fills, top row first. These are followed by the bottom tracks and
			// the LongMarket and ShortMarket fills. The flags, Total and the band levels reach the
			// result only through these series. The second argument is an empty string.
			return new FormulaPackage
			(
				new FormulaData[]
				{
					track1_AR20,
					track2_AR20,
					track2_AR20_FillUP,
					track2_AR20_FillDN,
					track1_AR19,
					track2_AR19,
					track2_AR19_FillUP,
					track2_AR19_FillDN,
					track1_AR18,
					track2_AR18,
					track2_AR18_FillUP,
					track2_AR18_FillDN,
					track1_AR17,
					track2_AR17,
					track2_AR17_FillUP,
					track2_AR17_FillDN,
					track1_AR16,
					track2_AR16,
					track2_AR16_FillUP,
					track2_AR16_FillDN,
					track1_AR15,
					track2_AR15,
					track2_AR15_FillUP,
					track2_AR15_FillDN,
					track1_AR14,
					track2_AR14,
					track2_AR14_FillUP,
					track2_AR14_FillDN,
					track1_AR13,
					track2_AR13,
					track2_AR13_FillUP,
					track2_AR13_FillDN,
					track1_AR12,
					track2_AR12,
					track2_AR12_FillUP,
					track2_AR12_FillDN,
					track1_AR11,
					track2_AR11,
					track2_AR11_FillUP,
					track2_AR11_FillDN,
					track1_AR10,
					track2_AR10,
					track2_AR10_FillUP,
					track2_AR10_FillDN,
					track1_AR9,
					track2_AR9,
					track2_AR9_FillUP,
					track2_AR9_FillDN,
					track1_AR8,
					track2_AR8,
					track2_AR8_FillUP,
					track2_AR8_FillDN,
					track1_AR7,
					track2_AR7,
					track2_AR7_FillUP,
					track2_AR7_FillDN,
					track1_AR6,
					track2_AR6,
					track2_AR6_FillUP,
					track2_AR6_FillDN,
					track1_AR5,
					track2_AR5,
					track2_AR5_FillUP,
					track2_AR5_FillDN,
					track1_AR4,
					track2_AR4,
					track2_AR4_FillUP,
					track2_AR4_FillDN,
					track1_AR3,
					track2_AR3,
					track2_AR3_FillUP,
					track2_AR3_FillDN,
					track1_AR2,
					track2_AR2,
					track2_AR2_FillUP,
					track2_AR2_FillDN,
					track1_AR1,
					track2_AR1,
					track2_AR1_FillUP,
					track2_AR1_FillDN,
					track1_AR0,
					track2_AR0,
					LongMarket,
					ShortMarket
				},
				""
			);
		}
		/// <summary>
		/// Short display name reported for this formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}
		/// <summary>
		/// Description is returned as an empty string.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
