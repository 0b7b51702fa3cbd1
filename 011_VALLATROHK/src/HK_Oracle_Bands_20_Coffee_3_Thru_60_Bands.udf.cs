/*
 * Measures, per bar, where the close sits between MaxHigh (the larger of the bar's high and the
 * close ten bars earlier) and MinLow (the smaller of the low and that same close), as a value in
 * -1..1 whenever the close lies between the bar's low and high. That value is smoothed by weighted
 * moving averages over 3, 6, … 60 bars, and each average becomes a 1/0 flag for being above zero.
 * The 20 flags are drawn as fixed horizontal strips two units high, the 3-bar flag from 0 to 2 at
 * the bottom up to the 60-bar flag from 38 to 40, each filled with an up or a down brush. A
 * further strip from -2 to 0 is filled by whether the count of positive flags rose or held against
 * the previous bar. All of it runs in one pass through Run, where each series uses only series
 * built above it.
 */
using System;
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator class listed under the "HK" user category; its only work is in Run, plus the
	/// LongName it reports.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_20_Coffee_3_Thru_60_Bands : FormulaBase
	{
		/// <summary>
		/// Builds every series in dependency order (prices, oscillator, flags, band levels, strip
		/// edges, fills) and returns them as one package; nothing is kept between calls.
		/// </summary>
		public override FormulaPackage Run (IDataProvider DP)
		{
			// Assigned first, before any of the price series below are read.
			DataProvider = DP;
			 // Per bar, the larger of the close ten bars back and the current high, so the span
			 // always reaches at least as far as that older close.
			 FormulaData MaxHigh;MaxHigh = MAX (REF (this.CLOSE, 10.0), this.HIGH);MaxHigh.Name = "MaxHigh";
			 // Mirror of MaxHigh: the smaller of the close ten bars back and the current low.
			 FormulaData MinLow;MinLow = MIN (REF (this.CLOSE, 10.0), this.LOW);MinLow.Name = "MinLow";
			 FormulaData Range;Range = MaxHigh - MinLow;Range.Name = "Range";
			 // When MaxHigh equals MinLow the span is zero, and 0.0001 is used in its place so the
			 // division below never divides by zero.
			 FormulaData Divisor;Divisor = IF (Range == 0.0, 0.0001, Range);Divisor.Name = "Divisor";
			 // Equals (2·CLOSE − MaxHigh − MinLow) / span, positive when the close is above the
			 // span's midpoint; e.g. MaxHigh 12, MinLow 8: close 11 gives (3 − 1)/4 = 0.5, close 9
			 // gives (1 − 3)/4 = −0.5.
			 FormulaData Coffee;Coffee = (this.CLOSE - MinLow - (MaxHigh - this.CLOSE)) / Divisor;Coffee.Name = "Coffee";
			 // Flag series A1…A20 use WMA lengths 3, 6, … 60 (length 3k for Ak); each is 1 only
			 // when its average is strictly above zero, so an average of exactly 0 yields 0.
			 FormulaData A1;A1 = IF (WMA (Coffee, 3.0) > 0.0, 1.0, 0.0);A1.Name = "A1";
			 FormulaData A2;A2 = IF (WMA (Coffee, 6.0) > 0.0, 1.0, 0.0);A2.Name = "A2";
			 FormulaData A3;A3 = IF (WMA (Coffee, 9.0) > 0.0, 1.0, 0.0);A3.Name = "A3";
			 FormulaData A4;A4 = IF (WMA (Coffee, 12.0) > 0.0, 1.0, 0.0);A4.Name = "A4";
			 FormulaData A5;A5 = IF (WMA (Coffee, 15.0) > 0.0, 1.0, 0.0);A5.Name = "A5";
			 FormulaData A6;A6 = IF (WMA (Coffee, 18.0) > 0.0, 1.0, 0.0);A6.Name = "A6";
			 FormulaData A7;A7 = IF (WMA (Coffee, 21.0) > 0.0, 1.0, 0.0);A7.Name = "A7";
			 FormulaData A8;A8 = IF (WMA (Coffee, 24.0) > 0.0, 1.0, 0.0);A8.Name = "A8";
			 FormulaData A9;A9 = IF (WMA (Coffee, 27.0) > 0.0, 1.0, 0.0);A9.Name = "A9";
			 FormulaData A10;A10 = IF (WMA (Coffee, 30.0) > 0.0, 1.0, 0.0);A10.Name = "A10";
			 FormulaData A11;A11 = IF (WMA (Coffee, 33.0) > 0.0, 1.0, 0.0);A11.Name = "A11";
			 FormulaData A12;A12 = IF (WMA (Coffee, 36.0) > 0.0, 1.0, 0.0);A12.Name = "A12";
			 FormulaData A13;A13 = IF (WMA (Coffee, 39.0) > 0.0, 1.0, 0.0);A13.Name = "A13";
			 FormulaData A14;A14 = IF (WMA (Coffee, 42.0) > 0.0, 1.0, 0.0);A14.Name = "A14";
			 FormulaData A15;A15 = IF (WMA (Coffee, 45.0) > 0.0, 1.0, 0.0);A15.Name = "A15";
			 FormulaData A16;A16 = IF (WMA (Coffee, 48.0) > 0.0, 1.0, 0.0);A16.Name = "A16";
			 FormulaData A17;A17 = IF (WMA (Coffee, 51.0) > 0.0, 1.0, 0.0);A17.Name = "A17";
			 FormulaData A18;A18 = IF (WMA (Coffee, 54.0) > 0.0, 1.0, 0.0);A18.Name = "A18";
			 FormulaData A19;A19 = IF (WMA (Coffee, 57.0) > 0.0, 1.0, 0.0);A19.Name = "A19";
			 FormulaData A20;A20 = IF (WMA (Coffee, 60.0) > 0.0, 1.0, 0.0);A20.Name = "A20";
			 // Sum of the twenty flags, so it counts how many averages are positive on the bar and
			 // ranges 0..20; e.g. twelve positive averages give 12.
			 FormulaData Total;Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;Total.Name = "Total";Total.SetAttrs ("Width3,ColorBlack");
			 // Five-bar simple moving average of that count.
			 FormulaData TotalA;TotalA = MA (Total, 5.0);TotalA.Name = "TotalA";TotalA.SetAttrs ("Width3,ColorRed");
			 // width, lowest and highest fix the strip grid in value units and do not depend on
			 // price data.
			 FormulaData width;width = 21.0;width.Name = "width";
			 FormulaData lowest;lowest = 0.0;lowest.Name = "lowest";
			 FormulaData highest;highest = 42.0;highest.Name = "highest";
			 // (42 − 0) / 21 = 2, the height of each strip.
			 FormulaData BandWidth;BandWidth = (highest - lowest) / width;BandWidth.Name = "BandWidth";
			 // Each band steps down by BandWidth, so bandN = 42 − 2N: band1 = 40, band2 = 38, …
			 // band21 = 0, band22 = −2, giving 22 edges for 21 strips.
			 FormulaData band1;band1 = highest - BandWidth;band1.Name = "band1";
			 FormulaData band2;band2 = band1 - BandWidth;band2.Name = "band2";
			 FormulaData band3;band3 = band2 - BandWidth;band3.Name = "band3";
			 FormulaData band4;band4 = band3 - BandWidth;band4.Name = "band4";
			 FormulaData band5;band5 = band4 - BandWidth;band5.Name = "band5";
			 FormulaData band6;band6 = band5 - BandWidth;band6.Name = "band6";
			 FormulaData band7;band7 = band6 - BandWidth;band7.Name = "band7";
			 FormulaData band8;band8 = band7 - BandWidth;band8.Name = "band8";
			 FormulaData band9;band9 = band8 - BandWidth;band9.Name = "band9";
			 FormulaData band10;band10 = band9 - BandWidth;band10.Name = "band10";
			 FormulaData band11;band11 = band10 - BandWidth;band11.Name = "band11";
			 FormulaData band12;band12 = band11 - BandWidth;band12.Name = "band12";
			 FormulaData band13;band13 = band12 - BandWidth;band13.Name = "band13";
			 FormulaData band14;band14 = band13 - BandWidth;band14.Name = "band14";
			 FormulaData band15;band15 = band14 - BandWidth;band15.Name = "band15";
			 FormulaData band16;band16 = band15 - BandWidth;band16.Name = "band16";
			 FormulaData band17;band17 = band16 - BandWidth;band17.Name = "band17";
			 FormulaData band18;band18 = band17 - BandWidth;band18.Name = "band18";
			 FormulaData band19;band19 = band18 - BandWidth;band19.Name = "band19";
			 FormulaData band20;band20 = band19 - BandWidth;band20.Name = "band20";
			 FormulaData band21;band21 = band20 - BandWidth;band21.Name = "band21";
			 FormulaData band22;band22 = band21 - BandWidth;band22.Name = "band22";
			 // Strip for flag Ak spans band(21−k) to band(22−k), i.e. 2k−2 to 2k; for A20 that is
			 // 38 to 40. The two tracks swap their bands with the flag, but together they always
			 // cover the same span, so only which fill applies changes.
			 FormulaData track1_AR20;track1_AR20 = IF (A20 == 1.0, band1, band2);track1_AR20.Name = "track1_AR20";track1_AR20.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR20;track2_AR20 = IF (A20 == 1.0, band2, band1);track2_AR20.Name = "track2_AR20";track2_AR20.SetAttrs ("width2,ColorBlack");
			 // A20 holds only 1 or 0 from its IF, so the up condition here and the dn condition on
			 // the next line split every bar between them and exactly one fill covers the strip.
			 FormulaData up_AR20;up_AR20 = this.FILLRGN (A20 == 1.0, track1_AR20, track2_AR20);up_AR20.SetAttrs ("ExtendLR,Brush#FF0000FF");
			 FormulaData dn_AR20;dn_AR20 = this.FILLRGN (A20 == 0.0, track1_AR20, track2_AR20);dn_AR20.SetAttrs ("ExtendLR,Brush#FFFF0000");
			 // Same pattern one strip lower for each shorter WMA length: A19 spans 36 to 38, and
			 // so on down to A1.
			 FormulaData track1_AR19;track1_AR19 = IF (A19 == 1.0, band2, band3);track1_AR19.Name = "track1_AR19";track1_AR19.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR19;track2_AR19 = IF (A19 == 1.0, band3, band2);track2_AR19.Name = "track2_AR19";track2_AR19.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR19;up_AR19 = this.FILLRGN (A19 == 1.0, track1_AR19, track2_AR19);up_AR19.SetAttrs ("ExtendLR,Brush#FF0000FF");
			 FormulaData dn_AR19;dn_AR19 = this.FILLRGN (A19 == 0.0, track1_AR19, track2_AR19);dn_AR19.SetAttrs ("ExtendLR,Brush#FFFF0000");
			 // A18 strip spans 34 to 36; as above, tracks swap and the fill follows the flag.
			 FormulaData track1_AR18;track1_AR18 = IF (A18 == 1.0, band3, band4);track1_AR18.Name = "track1_AR18";track1_AR18.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR18;track2_AR18 = IF (A18 == 1.0, band4, band3);track2_AR18.Name = "track2_AR18";track2_AR18.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR18;up_AR18 = this.FILLRGN (A18 == 1.0, track1_AR18, track2_AR18);up_AR18.SetAttrs ("ExtendLR,Brush#FF0000FF");
			 FormulaData dn_AR18;dn_AR18 = this.FILLRGN (A18 == 0.0, track1_AR18, track2_AR18);dn_AR18.SetAttrs ("ExtendLR,Brush#FFFF0000");
			 FormulaData track1_AR17;track1_AR17 = IF (A17 == 1.0, band4, band5);track1_AR17.Name = "track1_AR17";track1_AR17.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR17;track2_AR17 = IF (A17 == 1.0, band5, band4);track2_AR17.Name = "track2_AR17";track2_AR17.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR17;up_AR17 = this.FILLRGN (A17 == 1.0, track1_AR17, track2_AR17);up_AR17.SetAttrs ("ExtendLR,Brush#FF0000FF");
			 FormulaData dn_AR17;dn_AR17 = this.FILLRGN (A17 == 0.0, track1_AR17, track2_AR17);dn_AR17.SetAttrs ("ExtendLR,Brush#FFFF0000");
			 FormulaData track1_AR16;track1_AR16 = IF (A16 == 1.0, band5, band6);track1_AR16.Name = "track1_AR16";track1_AR16.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR16;track2_AR16 = IF (A16 == 1.0, band6, band5);track2_AR16.Name = "track2_AR16";track2_AR16.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR16;up_AR16 = this.FILLRGN (A16 == 1.0, track1_AR16, track2_AR16);up_AR16.SetAttrs ("ExtendLR,Brush#FF0000FF");
			 FormulaData dn_AR16;dn_AR16 = this.FILLRGN (A16 == 0.0, track1_AR16, track2_AR16);dn_AR16.SetAttrs ("ExtendLR,Brush#FFFF0000");
			 // A15 strip spans 28 to 30; rows A20 through A11 all use the same pair of up and down
			 // brushes.
			 FormulaData track1_AR15;track1_AR15 = IF (A15 == 1.0, band6, band7);track1_AR15.Name = "track1_AR15";track1_AR15.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR15;track2_AR15 = IF (A15 == 1.0, band7, band6);track2_AR15.Name = "track2_AR15";track2_AR15.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR15;up_AR15 = this.FILLRGN (A15 == 1.0, track1_AR15, track2_AR15);up_AR15.SetAttrs ("ExtendLR,Brush#FF0000FF");
			 FormulaData dn_AR15;dn_AR15 = this.FILLRGN (A15 == 0.0, track1_AR15, track2_AR15);dn_AR15.SetAttrs ("ExtendLR,Brush#FFFF0000");
			 FormulaData track1_AR14;track1_AR14 = IF (A14 == 1.0, band7, band8);track1_AR14.Name = "track1_AR14";track1_AR14.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR14;track2_AR14 = IF (A14 == 1.0, band8, band7);track2_AR14.Name = "track2_AR14";track2_AR14.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR14;up_AR14 = this.FILLRGN (A14 == 1.0, track1_AR14, track2_AR14);up_AR14.SetAttrs ("ExtendLR,Brush#FF0000FF");
			 FormulaData dn_AR14;dn_AR14 = this.FILLRGN (A14 == 0.0, track1_AR14, track2_AR14);dn_AR14.SetAttrs ("ExtendLR,Brush#FFFF0000");
			 FormulaData track1_AR13;track1_AR13 = IF (A13 == 1.0, band8, band9);track1_AR13.Name = "track1_AR13";track1_AR13.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR13;track2_AR13 = IF (A13 == 1.0, band9, band8);track2_AR13.Name = "track2_AR13";track2_AR13.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR13;up_AR13 = this.FILLRGN (A13 == 1.0, track1_AR13, track2_AR13);up_AR13.SetAttrs ("ExtendLR,Brush#FF0000FF");
			 FormulaData dn_AR13;dn_AR13 = this.FILLRGN (A13 == 0.0, track1_AR13, track2_AR13);dn_AR13.SetAttrs ("ExtendLR,Brush#FFFF0000");
			 FormulaData track1_AR12;track1_AR12 = IF (A12 == 1.0, band9, band10);track1_AR12.Name = "track1_AR12";track1_AR12.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR12;track2_AR12 = IF (A12 == 1.0, band10, band9);track2_AR12.Name = "track2_AR12";track2_AR12.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR12;up_AR12 = this.FILLRGN (A12 == 1.0, track1_AR12, track2_AR12);up_AR12.SetAttrs ("ExtendLR,Brush#FF0000FF");
			 FormulaData dn_AR12;dn_AR12 = this.FILLRGN (A12 == 0.0, track1_AR12, track2_AR12);dn_AR12.SetAttrs ("ExtendLR,Brush#FFFF0000");
			 // A11 strip, 20 to 22, is the lowest row using the first brush pair.
			 FormulaData track1_AR11;track1_AR11 = IF (A11 == 1.0, band10, band11);track1_AR11.Name = "track1_AR11";track1_AR11.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR11;track2_AR11 = IF (A11 == 1.0, band11, band10);track2_AR11.Name = "track2_AR11";track2_AR11.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR11;up_AR11 = this.FILLRGN (A11 == 1.0, track1_AR11, track2_AR11);up_AR11.SetAttrs ("ExtendLR,Brush#FF0000FF");
			 FormulaData dn_AR11;dn_AR11 = this.FILLRGN (A11 == 0.0, track1_AR11, track2_AR11);dn_AR11.SetAttrs ("ExtendLR,Brush#FFFF0000");
			 FormulaData track1_AR10;track1_AR10 = IF (A10 == 1.0, band11, band12);track1_AR10.Name = "track1_AR10";track1_AR10.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR10;track2_AR10 = IF (A10 == 1.0, band12, band11);track2_AR10.Name = "track2_AR10";track2_AR10.SetAttrs ("width2,ColorBlack");
			 // From A10 (18 to 20) down to A1, a second pair of up and down brushes is used, so
			 // the lower ten strips are drawn apart from the upper ten.
			 FormulaData up_AR10;up_AR10 = this.FILLRGN (A10 == 1.0, track1_AR10, track2_AR10);up_AR10.SetAttrs ("ExtendLR,Brush#FF00FFFF");
			 FormulaData dn_AR10;dn_AR10 = this.FILLRGN (A10 == 0.0, track1_AR10, track2_AR10);dn_AR10.SetAttrs ("ExtendLR,Brush#FFFF00FF");
			 FormulaData track1_AR9;track1_AR9 = IF (A9 == 1.0, band12, band13);track1_AR9.Name = "track1_AR9";track1_AR9.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR9;track2_AR9 = IF (A9 == 1.0, band13, band12);track2_AR9.Name = "track2_AR9";track2_AR9.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR9;up_AR9 = this.FILLRGN (A9 == 1.0, track1_AR9, track2_AR9);up_AR9.SetAttrs ("ExtendLR,Brush#FF00FFFF");
			 FormulaData dn_AR9;dn_AR9 = this.FILLRGN (A9 == 0.0, track1_AR9, track2_AR9);dn_AR9.SetAttrs ("ExtendLR,Brush#FFFF00FF");
			 FormulaData track1_AR8;track1_AR8 = IF (A8 == 1.0, band13, band14);track1_AR8.Name = "track1_AR8";track1_AR8.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR8;track2_AR8 = IF (A8 == 1.0, band14, band13);track2_AR8.Name = "track2_AR8";track2_AR8.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR8;up_AR8 = this.FILLRGN (A8 == 1.0, track1_AR8, track2_AR8);up_AR8.SetAttrs ("ExtendLR,Brush#FF00FFFF");
			 FormulaData dn_AR8;dn_AR8 = this.FILLRGN (A8 == 0.0, track1_AR8, track2_AR8);dn_AR8.SetAttrs ("ExtendLR,Brush#FFFF00FF");
			 FormulaData track1_AR7;track1_AR7 = IF (A7 == 1.0, band14, band15);track1_AR7.Name = "track1_AR7";track1_AR7.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR7;track2_AR7 = IF (A7 == 1.0, band15, band14);track2_AR7.Name = "track2_AR7";track2_AR7.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR7;up_AR7 = this.FILLRGN (A7 == 1.0, track1_AR7, track2_AR7);up_AR7.SetAttrs ("ExtendLR,Brush#FF00FFFF");
			 FormulaData dn_AR7;dn_AR7 = this.FILLRGN (A7 == 0.0, track1_AR7, track2_AR7);dn_AR7.SetAttrs ("ExtendLR,Brush#FFFF00FF");
			 // A6 strip spans 10 to 12, built the same way with the second brush pair.
			 FormulaData track1_AR6;track1_AR6 = IF (A6 == 1.0, band15, band16);track1_AR6.Name = "track1_AR6";track1_AR6.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR6;track2_AR6 = IF (A6 == 1.0, band16, band15);track2_AR6.Name = "track2_AR6";track2_AR6.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR6;up_AR6 = this.FILLRGN (A6 == 1.0, track1_AR6, track2_AR6);up_AR6.SetAttrs ("ExtendLR,Brush#FF00FFFF");
			 FormulaData dn_AR6;dn_AR6 = this.FILLRGN (A6 == 0.0, track1_AR6, track2_AR6);dn_AR6.SetAttrs ("ExtendLR,Brush#FFFF00FF");
			 FormulaData track1_AR5;track1_AR5 = IF (A5 == 1.0, band16, band17);track1_AR5.Name = "track1_AR5";track1_AR5.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR5;track2_AR5 = IF (A5 == 1.0, band17, band16);track2_AR5.Name = "track2_AR5";track2_AR5.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR5;up_AR5 = this.FILLRGN (A5 == 1.0, track1_AR5, track2_AR5);up_AR5.SetAttrs ("ExtendLR,Brush#FF00FFFF");
			 FormulaData dn_AR5;dn_AR5 = this.FILLRGN (A5 == 0.0, track1_AR5, track2_AR5);dn_AR5.SetAttrs ("ExtendLR,Brush#FFFF00FF");
			 FormulaData track1_AR4;track1_AR4 = IF (A4 == 1.0, band17, band18);track1_AR4.Name = "track1_AR4";track1_AR4.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR4;track2_AR4 = IF (A4 == 1.0, band18, band17);track2_AR4.Name = "track2_AR4";track2_AR4.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR4;up_AR4 = this.FILLRGN (A4 == 1.0, track1_AR4, track2_AR4);up_AR4.SetAttrs ("ExtendLR,Brush#FF00FFFF");
			 FormulaData dn_AR4;dn_AR4 = this.FILLRGN (A4 == 0.0, track1_AR4, track2_AR4);dn_AR4.SetAttrs ("ExtendLR,Brush#FFFF00FF");
			 FormulaData track1_AR3;track1_AR3 = IF (A3 == 1.0, band18, band19);track1_AR3.Name = "track1_AR3";track1_AR3.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR3;track2_AR3 = IF (A3 == 1.0, band19, band18);track2_AR3.Name = "track2_AR3";track2_AR3.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR3;up_AR3 = this.FILLRGN (A3 == 1.0, track1_AR3, track2_AR3);up_AR3.SetAttrs ("ExtendLR,Brush#FF00FFFF");
			 FormulaData dn_AR3;dn_AR3 = this.FILLRGN (A3 == 0.0, track1_AR3, track2_AR3);dn_AR3.SetAttrs ("ExtendLR,Brush#FFFF00FF");
			 // A2 strip spans 2 to 4.
			 FormulaData track1_AR2;track1_AR2 = IF (A2 == 1.0, band19, band20);track1_AR2.Name = "track1_AR2";track1_AR2.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR2;track2_AR2 = IF (A2 == 1.0, band20, band19);track2_AR2.Name = "track2_AR2";track2_AR2.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR2;up_AR2 = this.FILLRGN (A2 == 1.0, track1_AR2, track2_AR2);up_AR2.SetAttrs ("ExtendLR,Brush#FF00FFFF");
			 FormulaData dn_AR2;dn_AR2 = this.FILLRGN (A2 == 0.0, track1_AR2, track2_AR2);dn_AR2.SetAttrs ("ExtendLR,Brush#FFFF00FF");
			 // A1, from the 3-bar average, is the bottom flag strip, 0 to 2.
			 FormulaData track1_AR1;track1_AR1 = IF (A1 == 1.0, band20, band21);track1_AR1.Name = "track1_AR1";track1_AR1.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR1;track2_AR1 = IF (A1 == 1.0, band21, band20);track2_AR1.Name = "track2_AR1";track2_AR1.SetAttrs ("width2,ColorBlack");
			 FormulaData up_AR1;up_AR1 = this.FILLRGN (A1 == 1.0, track1_AR1, track2_AR1);up_AR1.SetAttrs ("ExtendLR,Brush#FF00FFFF");
			 FormulaData dn_AR1;dn_AR1 = this.FILLRGN (A1 == 0.0, track1_AR1, track2_AR1);dn_AR1.SetAttrs ("ExtendLR,Brush#FFFF00FF");
			 // Extra strip from band21 (0) to band22 (−2) follows the change in the
			 // positive-average count rather than a single flag; an unchanged count takes the same
			 // branch as a rise.
			 FormulaData track1_AR0;track1_AR0 = IF (Total >= REF (Total, 1.0), band21, band22);track1_AR0.Name = "track1_AR0";track1_AR0.SetAttrs ("width2,ColorBlack");
			 FormulaData track2_AR0;track2_AR0 = IF (Total >= REF (Total, 1.0), band22, band21);track2_AR0.Name = "track2_AR0";track2_AR0.SetAttrs ("width2,ColorBlack");
			 // The conditions here (>=) and on the next line (<) cover every bar where both counts
			 // exist, so one of the two fills applies to this strip.
			 FormulaData up_AR0;up_AR0 = this.FILLRGN (Total >= REF (Total, 1.0), track1_AR0, track2_AR0);up_AR0.SetAttrs ("ExtendLR,Brush#FF00FF00");
			 // Uses its own brush pair, separate from both groups of flag strips.
			 FormulaData dn_AR0;dn_AR0 = this.FILLRGN (Total < REF (Total, 1.0), track1_AR0, track2_AR0);dn_AR0.SetAttrs ("ExtendLR,Brush#FF800000");
			 // Applied to all 42 track series (two per strip for 21 strips), covering strips 1 to
			 // 20 and the extra strip 0.
			 this.SETTEXTVISIBLE (track1_AR1, false);
			 this.SETTEXTVISIBLE (track2_AR1, false);
			 this.SETTEXTVISIBLE (track1_AR2, false);
			 this.SETTEXTVISIBLE (track2_AR2, false);
			 this.SETTEXTVISIBLE (track1_AR3, false);
			 this.SETTEXTVISIBLE (track2_AR3, false);
			 this.SETTEXTVISIBLE (track1_AR4, false);
			 this.SETTEXTVISIBLE (track2_AR4, false);
			 this.SETTEXTVISIBLE (track1_AR5, false);
			 this.SETTEXTVISIBLE (track2_AR5, false);
			 this.SETTEXTVISIBLE (track1_AR6, false);
			 this.SETTEXTVISIBLE (track2_AR6, false);
			 this.SETTEXTVISIBLE (track1_AR7, false);
			 this.SETTEXTVISIBLE (track2_AR7, false);
			 this.SETTEXTVISIBLE (track1_AR8, false);
			 this.SETTEXTVISIBLE (track2_AR8, false);
			 this.SETTEXTVISIBLE (track1_AR9, false);
			 this.SETTEXTVISIBLE (track2_AR9, false);
			 this.SETTEXTVISIBLE (track1_AR10, false);
			 this.SETTEXTVISIBLE (track2_AR10, false);
			 this.SETTEXTVISIBLE (track1_AR11, false);
			 this.SETTEXTVISIBLE (track2_AR11, false);
			 this.SETTEXTVISIBLE (track1_AR12, false);
			 this.SETTEXTVISIBLE (track2_AR12, false);
			 this.SETTEXTVISIBLE (track1_AR13, false);
			 this.SETTEXTVISIBLE (track2_AR13, false);
			 this.SETTEXTVISIBLE (track1_AR14, false);
			 this.SETTEXTVISIBLE (track2_AR14, false);
			 this.SETTEXTVISIBLE (track1_AR15, false);
			 this.SETTEXTVISIBLE (track2_AR15, false);
			 this.SETTEXTVISIBLE (track1_AR16, false);
			 this.SETTEXTVISIBLE (track2_AR16, false);
			 this.SETTEXTVISIBLE (track1_AR17, false);
			 this.SETTEXTVISIBLE (track2_AR17, false);
			 this.SETTEXTVISIBLE (track1_AR18, false);
			 this.SETTEXTVISIBLE (track2_AR18, false);
			 this.SETTEXTVISIBLE (track1_AR19, false);
			 this.SETTEXTVISIBLE (track2_AR19, false);
			 this.SETTEXTVISIBLE (track1_AR20, false);
			 this.SETTEXTVISIBLE (track2_AR20, false);
			 this.SETTEXTVISIBLE (track1_AR0, false);
			 this.SETTEXTVISIBLE (track2_AR0, false);
			// Package order is strip by strip from A20 down to the extra strip, each as track1,
			// track2, up fill, down fill, for 84 series in all.
			return new FormulaPackage (new FormulaData[] {
				track1_AR20,
				track2_AR20,
				up_AR20,
				dn_AR20,
				track1_AR19,
				track2_AR19,
				up_AR19,
				dn_AR19,
				track1_AR18,
				track2_AR18,
				up_AR18,
				dn_AR18,
				track1_AR17,
				track2_AR17,
				up_AR17,
				dn_AR17,
				track1_AR16,
				track2_AR16,
				up_AR16,
				dn_AR16,
				track1_AR15,
				track2_AR15,
				up_AR15,
				dn_AR15,
				track1_AR14,
				track2_AR14,
				up_AR14,
				dn_AR14,
				track1_AR13,
				track2_AR13,
				up_AR13,
				dn_AR13,
				track1_AR12,
				track2_AR12,
				up_AR12,
				dn_AR12,
				track1_AR11,
				track2_AR11,
				up_AR11,
				dn_AR11,
				track1_AR10,
				track2_AR10,
				up_AR10,
				dn_AR10,
				track1_AR9,
				track2_AR9,
				up_AR9,
				dn_AR9,
				track1_AR8,
				track2_AR8,
				up_AR8,
				dn_AR8,
				track1_AR7,
				track2_AR7,
				up_AR7,
				dn_AR7,
				track1_AR6,
				track2_AR6,
				up_AR6,
				dn_AR6,
				track1_AR5,
				track2_AR5,
				up_AR5,
				dn_AR5,
				track1_AR4,
				track2_AR4,
				up_AR4,
				dn_AR4,
				track1_AR3,
				track2_AR3,
				up_AR3,
				dn_AR3,
				track1_AR2,
				track2_AR2,
				up_AR2,
				dn_AR2,
				track1_AR1,
				track2_AR1,
				up_AR1,
				dn_AR1,
				track1_AR0,
				track2_AR0,
				up_AR0,
				dn_AR0
			}, "");
		}
		/// <summary>
		/// Name the host reads for this indicator.
		/// </summary>
		public override string LongName {
			get {
				return "Bands";
			}
		}
		public override string Description {get{return "";}}
	}
}
