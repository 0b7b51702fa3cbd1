/*
 * Builds a chart study that, on each bar, checks whether the close is above the average high of
 * the last n bars, for twenty lookbacks from 5 to 100 in steps of 5, and draws each result as its
 * own horizontal strip. Run computes the averages and 0/1 flags as whole series and sums the flags
 * into a count. It then lays out a fixed vertical scale of 22 evenly spaced levels, and for each
 * flag builds two swapping boundary lines and two conditional fills. A final strip below the
 * others colors each bar by whether the count held or rose, or fell, against the previous bar.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_20_Flip_It_5_Thru_100_Bands : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_20_Flip_It_5_Thru_100_Bands() : base() { }
		/// <summary>
		/// Every variable below is a whole series, so each expression is evaluated bar by bar. The
		/// only state this method writes is the DataProvider property.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before any price series is referenced below.
			this.DataProvider = DP;
			// D is the mean high over the last n bars, E the mean low, and F their midpoint. For n
			// = 5 with highs 50, 51, 52, 53, 54, D1 = 260 / 5 = 52.
			var D1 = (SUM(HIGH, 5) / 5); D1.Name = "D1";
			var E1 = (SUM(LOW, 5) / 5); E1.Name = "E1";
			// With D1 = 52 and E1 = 48, F1 = (52 + 48) / 2 = 50.
			var F1 = ((D1 + E1) / 2); F1.Name = "F1";
			// The same triple repeats with n growing by 5 until D20, E20 and F20 use 100 bars, so
			// index k always means a lookback of 5k bars.
			var D2 = (SUM(HIGH, 10) / 10); D2.Name = "D2";
			var E2 = (SUM(LOW, 10) / 10); E2.Name = "E2";
			var F2 = ((D2 + E2) / 2); F2.Name = "F2";
			var D3 = (SUM(HIGH, 15) / 15); D3.Name = "D3";
			var E3 = (SUM(LOW, 15) / 15); E3.Name = "E3";
			var F3 = ((D3 + E3) / 2); F3.Name = "F3";
			var D4 = (SUM(HIGH, 20) / 20); D4.Name = "D4";
			var E4 = (SUM(LOW, 20) / 20); E4.Name = "E4";
			var F4 = ((D4 + E4) / 2); F4.Name = "F4";
			var D5 = (SUM(HIGH, 25) / 25); D5.Name = "D5";
			var E5 = (SUM(LOW, 25) / 25); E5.Name = "E5";
			var F5 = ((D5 + E5) / 2); F5.Name = "F5";
			var D6 = (SUM(HIGH, 30) / 30); D6.Name = "D6";
			var E6 = (SUM(LOW, 30) / 30); E6.Name = "E6";
			var F6 = ((D6 + E6) / 2); F6.Name = "F6";
			var D7 = (SUM(HIGH, 35) / 35); D7.Name = "D7";
			var E7 = (SUM(LOW, 35) / 35); E7.Name = "E7";
			var F7 = ((D7 + E7) / 2); F7.Name = "F7";
			var D8 = (SUM(HIGH, 40) / 40); D8.Name = "D8";
			var E8 = (SUM(LOW, 40) / 40); E8.Name = "E8";
			var F8 = ((D8 + E8) / 2); F8.Name = "F8";
			var D9 = (SUM(HIGH, 45) / 45); D9.Name = "D9";
			var E9 = (SUM(LOW, 45) / 45); E9.Name = "E9";
			var F9 = ((D9 + E9) / 2); F9.Name = "F9";
			var D10 = (SUM(HIGH, 50) / 50); D10.Name = "D10";
			var E10 = (SUM(LOW, 50) / 50); E10.Name = "E10";
			var F10 = ((D10 + E10) / 2); F10.Name = "F10";
			var D11 = (SUM(HIGH, 55) / 55); D11.Name = "D11";
			var E11 = (SUM(LOW, 55) / 55); E11.Name = "E11";
			var F11 = ((D11 + E11) / 2); F11.Name = "F11";
			var D12 = (SUM(HIGH, 60) / 60); D12.Name = "D12";
			var E12 = (SUM(LOW, 60) / 60); E12.Name = "E12";
			var F12 = ((D12 + E12) / 2); F12.Name = "F12";
			var D13 = (SUM(HIGH, 65) / 65); D13.Name = "D13";
			var E13 = (SUM(LOW, 65) / 65); E13.Name = "E13";
			var F13 = ((D13 + E13) / 2); F13.Name = "F13";
			var D14 = (SUM(HIGH, 70) / 70); D14.Name = "D14";
			var E14 = (SUM(LOW, 70) / 70); E14.Name = "E14";
			var F14 = ((D14 + E14) / 2); F14.Name = "F14";
			var D15 = (SUM(HIGH, 75) / 75); D15.Name = "D15";
			var E15 = (SUM(LOW, 75) / 75); E15.Name = "E15";
			var F15 = ((D15 + E15) / 2); F15.Name = "F15";
			var D16 = (SUM(HIGH, 80) / 80); D16.Name = "D16";
			var E16 = (SUM(LOW, 80) / 80); E16.Name = "E16";
			var F16 = ((D16 + E16) / 2); F16.Name = "F16";
			var D17 = (SUM(HIGH, 85) / 85); D17.Name = "D17";
			var E17 = (SUM(LOW, 85) / 85); E17.Name = "E17";
			var F17 = ((D17 + E17) / 2); F17.Name = "F17";
			var D18 = (SUM(HIGH, 90) / 90); D18.Name = "D18";
			var E18 = (SUM(LOW, 90) / 90); E18.Name = "E18";
			var F18 = ((D18 + E18) / 2); F18.Name = "F18";
			var D19 = (SUM(HIGH, 95) / 95); D19.Name = "D19";
			var E19 = (SUM(LOW, 95) / 95); E19.Name = "E19";
			var F19 = ((D19 + E19) / 2); F19.Name = "F19";
			var D20 = (SUM(HIGH, 100) / 100); D20.Name = "D20";
			var E20 = (SUM(LOW, 100) / 100); E20.Name = "E20";
			var F20 = ((D20 + E20) / 2); F20.Name = "F20";


			// Each flag is 1 when the close is strictly above that lookback's average high, and 0
			// otherwise, including when the two are equal. With D1 = 52, a close of 53 gives A1 =
			// 1 and a close of 52 gives A1 = 0.
			var A1 = IF((D1 < CLOSE), 1, 0); A1.Name = "A1";
			var A2 = IF((D2 < CLOSE), 1, 0); A2.Name = "A2";
			var A3 = IF((D3 < CLOSE), 1, 0); A3.Name = "A3";
			var A4 = IF((D4 < CLOSE), 1, 0); A4.Name = "A4";
			var A5 = IF((D5 < CLOSE), 1, 0); A5.Name = "A5";
			var A6 = IF((D6 < CLOSE), 1, 0); A6.Name = "A6";
			var A7 = IF((D7 < CLOSE), 1, 0); A7.Name = "A7";
			var A8 = IF((D8 < CLOSE), 1, 0); A8.Name = "A8";
			var A9 = IF((D9 < CLOSE), 1, 0); A9.Name = "A9";
			var A10 = IF((D10 < CLOSE), 1, 0); A10.Name = "A10";
			var A11 = IF((D11 < CLOSE), 1, 0); A11.Name = "A11";
			var A12 = IF((D12 < CLOSE), 1, 0); A12.Name = "A12";
			var A13 = IF((D13 < CLOSE), 1, 0); A13.Name = "A13";
			var A14 = IF((D14 < CLOSE), 1, 0); A14.Name = "A14";
			var A15 = IF((D15 < CLOSE), 1, 0); A15.Name = "A15";
			var A16 = IF((D16 < CLOSE), 1, 0); A16.Name = "A16";
			var A17 = IF((D17 < CLOSE), 1, 0); A17.Name = "A17";
			var A18 = IF((D18 < CLOSE), 1, 0); A18.Name = "A18";
			var A19 = IF((D19 < CLOSE), 1, 0); A19.Name = "A19";
			var A20 = IF((D20 < CLOSE), 1, 0); A20.Name = "A20";
			// TOTAL counts how many of the twenty lookbacks the close is above, so it ranges from
			// 0 to 20. A close above the 5- through 35-bar average highs but below the rest gives
			// 7.
			var TOTAL = (A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20); TOTAL.Name = "Total";
			TOTAL.SetAttrs("Width3,ColorBlack");
			// Five-bar moving average of the count, smoothing the 0 to 20 step values.
			var TOTALSM = MA(TOTAL, 5); TOTALSM.Name = "TotalA";
			TOTALSM.SetAttrs("Width3,ColorRed");

			// The extra row beyond the twenty flags is the strip for the direction of TOTAL.
			FormulaData numVertWidths = (21); numVertWidths.Name = "width";//20 + 1
			FormulaData lowestScaleNum = (0); lowestScaleNum.Name = "lowest";
			FormulaData highestScaleNum = (42); highestScaleNum.Name = "highest";

			// (42 - 0) / 21 = 2, so every level sits 2 units below the one before it.
			var BandWidth = ((highestScaleNum - lowestScaleNum) / numVertWidths); BandWidth.Name = "BandWidth";
			// Levels step down from the top: Band1 = 40, Band2 = 38, and in general Band k = 42 -
			// 2k. That ends at Band21 = 0 and Band22 = -2, one row below the lowest scale number.
			// Changing any of the three scale values moves every strip at once.
			var Band1 = (highestScaleNum - BandWidth); Band1.Name = "band1";
			var Band2 = (Band1 - BandWidth); Band2.Name = "band2";
			var Band3 = (Band2 - BandWidth); Band3.Name = "band3";
			var Band4 = (Band3 - BandWidth); Band4.Name = "band4";
			var Band5 = (Band4 - BandWidth); Band5.Name = "band5";
			var Band6 = (Band5 - BandWidth); Band6.Name = "band6";
			var Band7 = (Band6 - BandWidth); Band7.Name = "band7";
			var Band8 = (Band7 - BandWidth); Band8.Name = "band8";
			var Band9 = (Band8 - BandWidth); Band9.Name = "band9";
			var Band10 = (Band9 - BandWidth); Band10.Name = "band10";
			var Band11 = (Band10 - BandWidth); Band11.Name = "band11";
			var Band12 = (Band11 - BandWidth); Band12.Name = "band12";
			var Band13 = (Band12 - BandWidth); Band13.Name = "band13";
			var Band14 = (Band13 - BandWidth); Band14.Name = "band14";
			var Band15 = (Band14 - BandWidth); Band15.Name = "band15";
			var Band16 = (Band15 - BandWidth); Band16.Name = "band16";
			var Band17 = (Band16 - BandWidth); Band17.Name = "band17";
			var Band18 = (Band17 - BandWidth); Band18.Name = "band18";
			var Band19 = (Band18 - BandWidth); Band19.Name = "band19";
			var Band20 = (Band19 - BandWidth); Band20.Name = "band20";
			var Band21 = (Band20 - BandWidth); Band21.Name = "band21";
			var Band22 = (Band21 - BandWidth); Band22.Name = "band22";


			// The 100-bar flag gets the top strip, between Band1 (40) and Band2 (38). Each
			// following block moves one row down as the lookback shrinks by 5. The two tracks
			// always cover the same pair of levels and only trade places: track1 is on the upper
			// edge when A20 is 1 and on the lower edge when A20 is 0. A change of state therefore
			// makes the plotted segments cross between those two bars.
			var AR20Line1 = IF(A20 == 1, Band1, Band2); AR20Line1.Name = "track1_AR20";
			AR20Line1.SetAttrs("width2,ColorBlack");
			var AR20Line2 = IF(A20 == 1, Band2, Band1); AR20Line2.Name = "track2_AR20";
			AR20Line2.SetAttrs("width2,ColorBlack");
			// A20 only ever holds 0 or 1, so these two conditions never both hold on a bar. The
			// first fill marks bars where the close is above the 100-bar average high, and the
			// second marks the rest.
			var AR20RegionA = FILLRGN(A20 == 1, AR20Line1, AR20Line2);
			AR20RegionA.SetAttrs("ExtendLR,Brush#FF0000FF");
			// Both fills receive track1 then track2 in the same argument order, whichever edge
			// each track is on at that bar.
			var AR20RegionB = FILLRGN(A20 == 0, AR20Line1, AR20Line2);
			AR20RegionB.SetAttrs("ExtendLR,Brush#FFFF0000");

			// Same four-series pattern one row lower for the 95-bar flag, between Band2 (38) and
			// Band3 (36).
			var AR19Line1 = IF(A19 == 1, Band2, Band3); AR19Line1.Name = "track1_AR19";
			AR19Line1.SetAttrs("width2,ColorBlack");
			var AR19Line2 = IF(A19 == 1, Band3, Band2); AR19Line2.Name = "track2_AR19";
			AR19Line2.SetAttrs("width2,ColorBlack");
			var AR19RegionA = FILLRGN(A19 == 1, AR19Line1, AR19Line2);
			AR19RegionA.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AR19RegionB = FILLRGN(A19 == 0, AR19Line1, AR19Line2);
			AR19RegionB.SetAttrs("ExtendLR,Brush#FFFF0000");

			var AR18Line1 = IF(A18 == 1, Band3, Band4); AR18Line1.Name = "track1_AR18";
			AR18Line1.SetAttrs("width2,ColorBlack");
			var AR18Line2 = IF(A18 == 1, Band4, Band3); AR18Line2.Name = "track2_AR18";
			AR18Line2.SetAttrs("width2,ColorBlack");
			var AR18RegionA = FILLRGN(A18 == 1, AR18Line1, AR18Line2);
			AR18RegionA.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AR18RegionB = FILLRGN(A18 == 0, AR18Line1, AR18Line2);
			AR18RegionB.SetAttrs("ExtendLR,Brush#FFFF0000");

			var AR17Line1 = IF(A17 == 1, Band4, Band5); AR17Line1.Name = "track1_AR17";
			AR17Line1.SetAttrs("width2,ColorBlack");
			var AR17Line2 = IF(A17 == 1, Band5, Band4); AR17Line2.Name = "track2_AR17";
			AR17Line2.SetAttrs("width2,ColorBlack");
			var AR17RegionA = FILLRGN(A17 == 1, AR17Line1, AR17Line2);
			AR17RegionA.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AR17RegionB = FILLRGN(A17 == 0, AR17Line1, AR17Line2);
			AR17RegionB.SetAttrs("ExtendLR,Brush#FFFF0000");

			var AR16Line1 = IF(A16 == 1, Band5, Band6); AR16Line1.Name = "track1_AR16";
			AR16Line1.SetAttrs("width2,ColorBlack");
			var AR16Line2 = IF(A16 == 1, Band6, Band5); AR16Line2.Name = "track2_AR16";
			AR16Line2.SetAttrs("width2,ColorBlack");
			var AR16RegionA = FILLRGN(A16 == 1, AR16Line1, AR16Line2);
			AR16RegionA.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AR16RegionB = FILLRGN(A16 == 0, AR16Line1, AR16Line2);
			AR16RegionB.SetAttrs("ExtendLR,Brush#FFFF0000");

			var AR15Line1 = IF(A15 == 1, Band6, Band7); AR15Line1.Name = "track1_AR15";
			AR15Line1.SetAttrs("width2,ColorBlack");
			var AR15Line2 = IF(A15 == 1, Band7, Band6); AR15Line2.Name = "track2_AR15";
			AR15Line2.SetAttrs("width2,ColorBlack");
			var AR15RegionA = FILLRGN(A15 == 1, AR15Line1, AR15Line2);
			AR15RegionA.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AR15RegionB = FILLRGN(A15 == 0, AR15Line1, AR15Line2);
			AR15RegionB.SetAttrs("ExtendLR,Brush#FFFF0000");

			var AR14Line1 = IF(A14 == 1, Band7, Band8); AR14Line1.Name = "track1_AR14";
			AR14Line1.SetAttrs("width2,ColorBlack");
			var AR14Line2 = IF(A14 == 1, Band8, Band7); AR14Line2.Name = "track2_AR14";
			AR14Line2.SetAttrs("width2,ColorBlack");
			var AR14RegionA = FILLRGN(A14 == 1, AR14Line1, AR14Line2);
			AR14RegionA.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AR14RegionB = FILLRGN(A14 == 0, AR14Line1, AR14Line2);
			AR14RegionB.SetAttrs("ExtendLR,Brush#FFFF0000");

			var AR13Line1 = IF(A13 == 1, Band8, Band9); AR13Line1.Name = "track1_AR13";
			AR13Line1.SetAttrs("width2,ColorBlack");
			var AR13Line2 = IF(A13 == 1, Band9, Band8); AR13Line2.Name = "track2_AR13";
			AR13Line2.SetAttrs("width2,ColorBlack");
			var AR13RegionA = FILLRGN(A13 == 1, AR13Line1, AR13Line2);
			AR13RegionA.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AR13RegionB = FILLRGN(A13 == 0, AR13Line1, AR13Line2);
			AR13RegionB.SetAttrs("ExtendLR,Brush#FFFF0000");

			var AR12Line1 = IF(A12 == 1, Band9, Band10); AR12Line1.Name = "track1_AR12";
			AR12Line1.SetAttrs("width2,ColorBlack");
			var AR12Line2 = IF(A12 == 1, Band10, Band9); AR12Line2.Name = "track2_AR12";
			AR12Line2.SetAttrs("width2,ColorBlack");
			var AR12RegionA = FILLRGN(A12 == 1, AR12Line1, AR12Line2);
			AR12RegionA.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AR12RegionB = FILLRGN(A12 == 0, AR12Line1, AR12Line2);
			AR12RegionB.SetAttrs("ExtendLR,Brush#FFFF0000");

			var AR11Line1 = IF(A11 == 1, Band10, Band11); AR11Line1.Name = "track1_AR11";
			AR11Line1.SetAttrs("width2,ColorBlack");
			var AR11Line2 = IF(A11 == 1, Band11, Band10); AR11Line2.Name = "track2_AR11";
			AR11Line2.SetAttrs("width2,ColorBlack");
			var AR11RegionA = FILLRGN(A11 == 1, AR11Line1, AR11Line2);
			AR11RegionA.SetAttrs("ExtendLR,Brush#FF0000FF");
			var AR11RegionB = FILLRGN(A11 == 0, AR11Line1, AR11Line2);
			AR11RegionB.SetAttrs("ExtendLR,Brush#FFFF0000");

			// The 55-bar flag is the last strip of the upper group, which all share the first
			// brush pair.
			var AR10Line1 = IF(A10 == 1, Band11, Band12); AR10Line1.Name = "track1_AR10";
			AR10Line1.SetAttrs("width2,ColorBlack");
			var AR10Line2 = IF(A10 == 1, Band12, Band11); AR10Line2.Name = "track2_AR10";
			AR10Line2.SetAttrs("width2,ColorBlack");
			var AR10RegionA = FILLRGN(A10 == 1, AR10Line1, AR10Line2);
			// From the 50-bar flag down to the 5-bar flag, the fills use a different brush pair
			// than the ten longer lookbacks above. This splits the stack into two color groups of
			// ten rows each.
			AR10RegionA.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR10RegionB = FILLRGN(A10 == 0, AR10Line1, AR10Line2);
			AR10RegionB.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var AR9Line1 = IF(A9 == 1, Band12, Band13); AR9Line1.Name = "track1_AR9";
			AR9Line1.SetAttrs("width2,ColorBlack");
			var AR9Line2 = IF(A9 == 1, Band13, Band12); AR9Line2.Name = "track2_AR9";
			AR9Line2.SetAttrs("width2,ColorBlack");
			var AR9RegionA = FILLRGN(A9 == 1, AR9Line1, AR9Line2);
			AR9RegionA.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR9RegionB = FILLRGN(A9 == 0, AR9Line1, AR9Line2);
			AR9RegionB.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var AR8Line1 = IF(A8 == 1, Band13, Band14); AR8Line1.Name = "track1_AR8";
			AR8Line1.SetAttrs("width2,ColorBlack");
			var AR8Line2 = IF(A8 == 1, Band14, Band13); AR8Line2.Name = "track2_AR8";
			AR8Line2.SetAttrs("width2,ColorBlack");
			var AR8RegionA = FILLRGN(A8 == 1, AR8Line1, AR8Line2);
			AR8RegionA.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR8RegionB = FILLRGN(A8 == 0, AR8Line1, AR8Line2);
			AR8RegionB.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var AR7Line1 = IF(A7 == 1, Band14, Band15); AR7Line1.Name = "track1_AR7";
			AR7Line1.SetAttrs("width2,ColorBlack");
			var AR7Line2 = IF(A7 == 1, Band15, Band14); AR7Line2.Name = "track2_AR7";
			AR7Line2.SetAttrs("width2,ColorBlack");
			var AR7RegionA = FILLRGN(A7 == 1, AR7Line1, AR7Line2);
			AR7RegionA.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR7RegionB = FILLRGN(A7 == 0, AR7Line1, AR7Line2);
			AR7RegionB.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var AR6Line1 = IF(A6 == 1, Band15, Band16); AR6Line1.Name = "track1_AR6";
			AR6Line1.SetAttrs("width2,ColorBlack");
			var AR6Line2 = IF(A6 == 1, Band16, Band15); AR6Line2.Name = "track2_AR6";
			AR6Line2.SetAttrs("width2,ColorBlack");
			var AR6RegionA = FILLRGN(A6 == 1, AR6Line1, AR6Line2);
			AR6RegionA.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR6RegionB = FILLRGN(A6 == 0, AR6Line1, AR6Line2);
			AR6RegionB.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var AR5Line1 = IF(A5 == 1, Band16, Band17); AR5Line1.Name = "track1_AR5";
			AR5Line1.SetAttrs("width2,ColorBlack");
			var AR5Line2 = IF(A5 == 1, Band17, Band16); AR5Line2.Name = "track2_AR5";
			AR5Line2.SetAttrs("width2,ColorBlack");
			var AR5RegionA = FILLRGN(A5 == 1, AR5Line1, AR5Line2);
			AR5RegionA.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR5RegionB = FILLRGN(A5 == 0, AR5Line1, AR5Line2);
			AR5RegionB.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var AR4Line1 = IF(A4 == 1, Band17, Band18); AR4Line1.Name = "track1_AR4";
			AR4Line1.SetAttrs("width2,ColorBlack");
			var AR4Line2 = IF(A4 == 1, Band18, Band17); AR4Line2.Name = "track2_AR4";
			AR4Line2.SetAttrs("width2,ColorBlack");
			var AR4RegionA = FILLRGN(A4 == 1, AR4Line1, AR4Line2);
			AR4RegionA.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR4RegionB = FILLRGN(A4 == 0, AR4Line1, AR4Line2);
			AR4RegionB.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var AR3Line1 = IF(A3 == 1, Band18, Band19); AR3Line1.Name = "track1_AR3";
			AR3Line1.SetAttrs("width2,ColorBlack");
			var AR3Line2 = IF(A3 == 1, Band19, Band18); AR3Line2.Name = "track2_AR3";
			AR3Line2.SetAttrs("width2,ColorBlack");
			var AR3RegionA = FILLRGN(A3 == 1, AR3Line1, AR3Line2);
			AR3RegionA.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR3RegionB = FILLRGN(A3 == 0, AR3Line1, AR3Line2);
			AR3RegionB.SetAttrs("ExtendLR,Brush#FFFF00FF");

			var AR2Line1 = IF(A2 == 1, Band19, Band20); AR2Line1.Name = "track1_AR2";
			AR2Line1.SetAttrs("width2,ColorBlack");
			var AR2Line2 = IF(A2 == 1, Band20, Band19); AR2Line2.Name = "track2_AR2";
			AR2Line2.SetAttrs("width2,ColorBlack");
			var AR2RegionA = FILLRGN(A2 == 1, AR2Line1, AR2Line2);
			AR2RegionA.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR2RegionB = FILLRGN(A2 == 0, AR2Line1, AR2Line2);
			AR2RegionB.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// The 5-bar flag is the lowest flag strip, sitting between Band20 (2) and Band21 (0),
			// the bottom of the declared scale.
			var AR1Line1 = IF(A1 == 1, Band20, Band21); AR1Line1.Name = "track1_AR1";
			AR1Line1.SetAttrs("width2,ColorBlack");
			var AR1Line2 = IF(A1 == 1, Band21, Band20); AR1Line2.Name = "track2_AR1";
			AR1Line2.SetAttrs("width2,ColorBlack");
			var AR1RegionA = FILLRGN(A1 == 1, AR1Line1, AR1Line2);
			AR1RegionA.SetAttrs("ExtendLR,Brush#FF00FFFF");
			var AR1RegionB = FILLRGN(A1 == 0, AR1Line1, AR1Line2);
			AR1RegionB.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// The bottom strip, between Band21 (0) and Band22 (-2), follows the count rather than
			// a single flag. REF(TOTAL, 1) is the count on the previous bar, and the condition
			// holds when the count stayed level or rose. Counts of 12 then 12 select the first
			// fill, and 12 then 11 select the second.
			var AR0Line1 = IF(TOTAL >= REF(TOTAL, 1), Band21, Band22); AR0Line1.Name = "track1_AR0";
			AR0Line1.SetAttrs("width2,ColorBlack");
			var AR0Line2 = IF(TOTAL >= REF(TOTAL, 1), Band22, Band21); AR0Line2.Name = "track2_AR0";
			AR0Line2.SetAttrs("width2,ColorBlack");
			// The conditions here are written as >= and <, complements of each other, so the two
			// fills never overlap on a bar.
			var AR0RegionA = FILLRGN(TOTAL >= REF(TOTAL, 1), AR0Line1, AR0Line2);
			AR0RegionA.SetAttrs("ExtendLR,Brush#FF00FF00");
			var AR0RegionB = FILLRGN(TOTAL < REF(TOTAL, 1), AR0Line1, AR0Line2);
			AR0RegionB.SetAttrs("ExtendLR,Brush#FF800000");

			// Turns off the text for all 42 track lines, two per strip across 21 strips. The fill
			// series are not passed here.
			SETTEXTVISIBLE(AR1Line1, false);
			SETTEXTVISIBLE(AR1Line2, false);
			SETTEXTVISIBLE(AR2Line1, false);
			SETTEXTVISIBLE(AR2Line2, false);
			SETTEXTVISIBLE(AR3Line1, false);
			SETTEXTVISIBLE(AR3Line2, false);
			SETTEXTVISIBLE(AR4Line1, false);
			SETTEXTVISIBLE(AR4Line2, false);
			SETTEXTVISIBLE(AR5Line1, false);
			SETTEXTVISIBLE(AR5Line2, false);
			SETTEXTVISIBLE(AR6Line1, false);
			SETTEXTVISIBLE(AR6Line2, false);
			SETTEXTVISIBLE(AR7Line1, false);
			SETTEXTVISIBLE(AR7Line2, false);
			SETTEXTVISIBLE(AR8Line1, false);
			SETTEXTVISIBLE(AR8Line2, false);
			SETTEXTVISIBLE(AR9Line1, false);
			SETTEXTVISIBLE(AR9Line2, false);
			SETTEXTVISIBLE(AR10Line1, false);
			SETTEXTVISIBLE(AR10Line2, false);
			SETTEXTVISIBLE(AR11Line1, false);
			SETTEXTVISIBLE(AR11Line2, false);
			SETTEXTVISIBLE(AR12Line1, false);
			SETTEXTVISIBLE(AR12Line2, false);
			SETTEXTVISIBLE(AR13Line1, false);
			SETTEXTVISIBLE(AR13Line2, false);
			SETTEXTVISIBLE(AR14Line1, false);
			SETTEXTVISIBLE(AR14Line2, false);
			SETTEXTVISIBLE(AR15Line1, false);
			SETTEXTVISIBLE(AR15Line2, false);
			SETTEXTVISIBLE(AR16Line1, false);
			SETTEXTVISIBLE(AR16Line2, false);
			SETTEXTVISIBLE(AR17Line1, false);
			SETTEXTVISIBLE(AR17Line2, false);
			SETTEXTVISIBLE(AR18Line1, false);
			SETTEXTVISIBLE(AR18Line2, false);
			SETTEXTVISIBLE(AR19Line1, false);
			SETTEXTVISIBLE(AR19Line2, false);
			SETTEXTVISIBLE(AR20Line1, false);
			SETTEXTVISIBLE(AR20Line2, false);
			SETTEXTVISIBLE(AR0Line1, false);
			SETTEXTVISIBLE(AR0Line2, false);

			// The package lists 84 series, four per strip, in order from the 100-bar strip at the
			// top down to the count strip. TOTAL, its average, the price averages and the flags
			// are not in the list themselves.
			return new FormulaPackage(new FormulaData[] { AR20Line1, AR20Line2, AR20RegionA, AR20RegionB, AR19Line1, AR19Line2, AR19RegionA, AR19RegionB, AR18Line1, AR18Line2, AR18RegionA, AR18RegionB, AR17Line1, AR17Line2, AR17RegionA, AR17RegionB, AR16Line1, AR16Line2, AR16RegionA, AR16RegionB, AR15Line1, AR15Line2, AR15RegionA, AR15RegionB, AR14Line1, AR14Line2, AR14RegionA, AR14RegionB, AR13Line1, AR13Line2, AR13RegionA, AR13RegionB, AR12Line1, AR12Line2, AR12RegionA, AR12RegionB, AR11Line1, AR11Line2, AR11RegionA, AR11RegionB, AR10Line1, AR10Line2, AR10RegionA, AR10RegionB, AR9Line1, AR9Line2, AR9RegionA, AR9RegionB, AR8Line1, AR8Line2, AR8RegionA, AR8RegionB, AR7Line1, AR7Line2, AR7RegionA, AR7RegionB, AR6Line1, AR6Line2, AR6RegionA, AR6RegionB, AR5Line1, AR5Line2, AR5RegionA, AR5RegionB, AR4Line1, AR4Line2, AR4RegionA, AR4RegionB, AR3Line1, AR3Line2, AR3RegionA, AR3RegionB, AR2Line1, AR2Line2, AR2RegionA, AR2RegionB, AR1Line1, AR1Line2, AR1RegionA, AR1RegionB, AR0Line1, AR0Line2, AR0RegionA, AR0RegionB }, "");
		}
		/// <summary>
		/// Display name for the study. Description is left as an empty string.
		/// </summary>
		public override string LongName => "Bands";
		public override string Description => "";
	}
}
