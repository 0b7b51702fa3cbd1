/*
 * Draws a stacked strip of trend states from price bars. For each bar it computes a commodity
 * channel index of the typical price over twenty periods, 3 to 60 in steps of 3, and turns each
 * into a 0 or 1 flag for whether the index is at or above zero. Each flag owns a fixed horizontal
 * row two units tall, with the 60-bar flag at the top and the 3-bar flag at the bottom, and the
 * row is filled with one brush where the flag is 1 and another where it is 0. A twenty-first row
 * below zero compares the count of raised flags with the previous bar's count. Run does everything
 * in one pass, in a needed order: flags, their sum, constant band levels, track pairs and fills,
 * then the package of 84 series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// A formula class whose only work is done in Run; the two properties below just return fixed
	/// text.
	/// </summary>
	[UserCategory("HK")]
    public class HK_Oracle_Bands_20_CCI_3_Thru_60_Bands : FormulaBase
    {
					
/// <summary>
/// Needs no setup, since every series is a local built inside Run.
/// </summary>
public HK_Oracle_Bands_20_CCI_3_Thru_60_Bands()
{
}

/// <summary>
/// Builds every output series from the given provider's bars. Apart from the provider assignment
/// nothing is stored on the instance, so each call recomputes all flags, bands and fills from
/// scratch.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
	// Assigned first because HIGH, LOW and CLOSE used below are base-class members, and every
	// later series is derived from them.
	base.DataProvider = DP;

// Typical price of each bar, the mean of high, low and close. All twenty flags measure this one
// series against its own moving average over different lengths.
FormulaData TYP = (HIGH + LOW + CLOSE) / 3;
TYP.Name = @"TYP";


// Flag for the 3-bar period. The expression is the commodity channel index, and 0.015 times a mean
// deviation is positive whenever the deviation is nonzero, so its sign is the sign of TYP minus
// its 3-bar mean. Example: typical prices 10, 11, 13 give a mean of 11.33, the latest value is
// 1.67 above it, and A1 is 1.
FormulaData A1 = IF(((TYP - MA(TYP,3))/(0.015*AVEDEV(TYP,3))) >= 0,1,0);
A1.Name = @"A1";

// The other nineteen flags repeat the same test with the period growing by 3 each time, up to 60
// for A20. Each result is only ever 0 or 1, which both the row fills and the sum below depend on.
FormulaData A2 = IF(((TYP - MA(TYP,6))/(0.015*AVEDEV(TYP,6))) >= 0,1,0);
A2.Name = @"A2";

FormulaData A3 = IF(((TYP - MA(TYP,9))/(0.015*AVEDEV(TYP,9))) >= 0,1,0);
A3.Name = @"A3";

FormulaData A4 = IF(((TYP - MA(TYP,12))/(0.015*AVEDEV(TYP,12))) >= 0,1,0);
A4.Name = @"A4";

FormulaData A5 = IF(((TYP - MA(TYP,15))/(0.015*AVEDEV(TYP,15))) >= 0,1,0);
A5.Name = @"A5";

FormulaData A6 = IF(((TYP - MA(TYP,18))/(0.015*AVEDEV(TYP,18))) >= 0,1,0);
A6.Name = @"A6";

FormulaData A7 = IF(((TYP - MA(TYP,21))/(0.015*AVEDEV(TYP,21))) >= 0,1,0);
A7.Name = @"A7";

FormulaData A8 = IF(((TYP - MA(TYP,24))/(0.015*AVEDEV(TYP,24))) >= 0,1,0);
A8.Name = @"A8";

FormulaData A9 = IF(((TYP - MA(TYP,27))/(0.015*AVEDEV(TYP,27))) >= 0,1,0);
A9.Name = @"A9";

FormulaData A10 = IF(((TYP - MA(TYP,30))/(0.015*AVEDEV(TYP,30))) >= 0,1,0);
A10.Name = @"A10";

FormulaData A11 = IF(((TYP - MA(TYP,33))/(0.015*AVEDEV(TYP,33))) >= 0,1,0);
A11.Name = @"A11";

FormulaData A12 = IF(((TYP - MA(TYP,36))/(0.015*AVEDEV(TYP,36))) >= 0,1,0);
A12.Name = @"A12";

FormulaData A13 = IF(((TYP - MA(TYP,39))/(0.015*AVEDEV(TYP,39))) >= 0,1,0);
A13.Name = @"A13";

FormulaData A14 = IF(((TYP - MA(TYP,42))/(0.015*AVEDEV(TYP,42))) >= 0,1,0);
A14.Name = @"A14";

FormulaData A15 = IF(((TYP - MA(TYP,45))/(0.015*AVEDEV(TYP,45))) >= 0,1,0);
A15.Name = @"A15";

FormulaData A16 = IF(((TYP - MA(TYP,48))/(0.015*AVEDEV(TYP,48))) >= 0,1,0);
A16.Name = @"A16";

FormulaData A17 = IF(((TYP - MA(TYP,51))/(0.015*AVEDEV(TYP,51))) >= 0,1,0);
A17.Name = @"A17";

FormulaData A18 = IF(((TYP - MA(TYP,54))/(0.015*AVEDEV(TYP,54))) >= 0,1,0);
A18.Name = @"A18";

FormulaData A19 = IF(((TYP - MA(TYP,57))/(0.015*AVEDEV(TYP,57))) >= 0,1,0);
A19.Name = @"A19";

FormulaData A20 = IF(((TYP - MA(TYP,60))/(0.015*AVEDEV(TYP,60))) >= 0,1,0);
A20.Name = @"A20";

// Count of raised flags on each bar, from 0 to 20. For example, if 12 of the 20 periods have
// typical price at or above their mean, Total is 12. Only the bottom row reads it, comparing it
// with the previous bar.
FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
Total.Name = @"Total";
Total.SetAttrs(@"Width3,ColorBlack");

FormulaData TotalA = MA(Total,5);
TotalA.Name = @"TotalA";
TotalA.SetAttrs(@"Width3,ColorRed");

// Band geometry is fixed and does not depend on price data. (42 - 0) / 21 gives a spacing of 2, so
// every row is two units tall.
FormulaData width = 21;
width.Name = @"width";

FormulaData lowest = 0;
lowest.Name = @"lowest";

FormulaData highest = 42;
highest.Name = @"highest";

FormulaData BandWidth = (highest - lowest) / width;
BandWidth.Name = @"BandWidth";

// Each band is the one above it minus the spacing, so band k sits at 42 minus 2k: band1 is 40,
// band21 is 0 and band22 is -2. Twenty-two levels bound twenty-one rows, so the bottom row lies
// below lowest. Changing highest, lowest or width moves every row together.
FormulaData band1 = highest - BandWidth;
band1.Name = @"band1";

FormulaData band2 = band1 - BandWidth;
band2.Name = @"band2";

FormulaData band3 = band2 - BandWidth;
band3.Name = @"band3";

FormulaData band4 = band3 - BandWidth;
band4.Name = @"band4";

FormulaData band5 = band4 - BandWidth;
band5.Name = @"band5";

FormulaData band6 = band5 - BandWidth;
band6.Name = @"band6";

FormulaData band7 = band6 - BandWidth;
band7.Name = @"band7";

FormulaData band8 = band7 - BandWidth;
band8.Name = @"band8";

FormulaData band9 = band8 - BandWidth;
band9.Name = @"band9";

FormulaData band10 = band9 - BandWidth;
band10.Name = @"band10";

FormulaData band11 = band10 - BandWidth;
band11.Name = @"band11";

FormulaData band12 = band11 - BandWidth;
band12.Name = @"band12";

FormulaData band13 = band12 - BandWidth;
band13.Name = @"band13";

FormulaData band14 = band13 - BandWidth;
band14.Name = @"band14";

FormulaData band15 = band14 - BandWidth;
band15.Name = @"band15";

FormulaData band16 = band15 - BandWidth;
band16.Name = @"band16";

FormulaData band17 = band16 - BandWidth;
band17.Name = @"band17";

FormulaData band18 = band17 - BandWidth;
band18.Name = @"band18";

FormulaData band19 = band18 - BandWidth;
band19.Name = @"band19";

FormulaData band20 = band19 - BandWidth;
band20.Name = @"band20";

FormulaData band21 = band20 - BandWidth;
band21.Name = @"band21";

FormulaData band22 = band21 - BandWidth;
band22.Name = @"band22";

// Top row, for the 60-bar flag, spans band1 and band2, that is 40 and 38. The two tracks always
// hold the same two levels. Only which line carries the upper value swaps with the flag, so the
// pair handed to the fills is ordered by state.
FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
track1_AR20.Name = @"track1_AR20";
track1_AR20.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
track2_AR20.Name = @"track2_AR20";
track2_AR20.SetAttrs(@"width2,ColorBlack");

// Filled with the up brush on bars where the 60-bar flag is 1; the next fill covers bars where it
// is 0. Because the flag is only 0 or 1, the two conditions are complementary and each bar's slice
// of the row takes one brush or the other.
FormulaData AR20_UpTrend = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
AR20_UpTrend.SetAttrs(@"ExtendLR,Brush#FF0000FF");

FormulaData AR20_DnTrend = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
AR20_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF0000");

// Each lower row repeats this pattern one band further down for the next shorter period. Row n,
// for flag An, spans band(21 - n) and band(22 - n); for A19 that is 38 and 36.
FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
track1_AR19.Name = @"track1_AR19";
track1_AR19.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
track2_AR19.Name = @"track2_AR19";
track2_AR19.SetAttrs(@"width2,ColorBlack");

FormulaData AR19_Uptrend = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
AR19_Uptrend.SetAttrs(@"ExtendLR,Brush#FF0000FF");

FormulaData AR19_Dntrend = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
AR19_Dntrend.SetAttrs(@"ExtendLR,Brush#FFFF0000");

FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
track1_AR18.Name = @"track1_AR18";
track1_AR18.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
track2_AR18.Name = @"track2_AR18";
track2_AR18.SetAttrs(@"width2,ColorBlack");

FormulaData AR18_UpTrend = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
AR18_UpTrend.SetAttrs(@"ExtendLR,Brush#FF0000FF");

FormulaData AR18_DnTrend = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
AR18_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF0000");

FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
track1_AR17.Name = @"track1_AR17";
track1_AR17.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
track2_AR17.Name = @"track2_AR17";
track2_AR17.SetAttrs(@"width2,ColorBlack");

FormulaData AR17_UpTrend = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
AR17_UpTrend.SetAttrs(@"ExtendLR,Brush#FF0000FF");

FormulaData AR17_DnTrend = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
AR17_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF0000");

FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
track1_AR16.Name = @"track1_AR16";
track1_AR16.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
track2_AR16.Name = @"track2_AR16";
track2_AR16.SetAttrs(@"width2,ColorBlack");

FormulaData AR16_UpTrend = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
AR16_UpTrend.SetAttrs(@"ExtendLR,Brush#FF0000FF");

FormulaData AR16_DnTrend = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
AR16_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF0000");

FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
track1_AR15.Name = @"track1_AR15";
track1_AR15.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
track2_AR15.Name = @"track2_AR15";
track2_AR15.SetAttrs(@"width2,ColorBlack");

FormulaData AR15_UpTrend = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
AR15_UpTrend.SetAttrs(@"ExtendLR,Brush#FF0000FF");

FormulaData AR15_DnTrend = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
AR15_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF0000");

FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
track1_AR14.Name = @"track1_AR14";
track1_AR14.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
track2_AR14.Name = @"track2_AR14";
track2_AR14.SetAttrs(@"width2,ColorBlack");

FormulaData AR14_UpTrend = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
AR14_UpTrend.SetAttrs(@"ExtendLR,Brush#FF0000FF");

FormulaData AR14_DnTrend = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
AR14_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF0000");

FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
track1_AR13.Name = @"track1_AR13";
track1_AR13.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
track2_AR13.Name = @"track2_AR13";
track2_AR13.SetAttrs(@"width2,ColorBlack");

FormulaData AR13_UpTrend = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
AR13_UpTrend.SetAttrs(@"ExtendLR,Brush#FF0000FF");

FormulaData AR13_DnTrend = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
AR13_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF0000");

FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
track1_AR12.Name = @"track1_AR12";
track1_AR12.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
track2_AR12.Name = @"track2_AR12";
track2_AR12.SetAttrs(@"width2,ColorBlack");

FormulaData AR12_UpTrend = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
AR12_UpTrend.SetAttrs(@"ExtendLR,Brush#FF0000FF");

FormulaData AR12_DnTrend = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
AR12_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF0000");

FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
track1_AR11.Name = @"track1_AR11";
track1_AR11.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
track2_AR11.Name = @"track2_AR11";
track2_AR11.SetAttrs(@"width2,ColorBlack");

FormulaData AR11_UpTrend = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
AR11_UpTrend.SetAttrs(@"ExtendLR,Brush#FF0000FF");

FormulaData AR11_DnTrend = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
AR11_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF0000");

// From the 30-bar row downward the up and down fills use a second pair of brushes. This sets the
// ten short periods apart from the ten long ones drawn above.
FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
track1_AR10.Name = @"track1_AR10";
track1_AR10.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
track2_AR10.Name = @"track2_AR10";
track2_AR10.SetAttrs(@"width2,ColorBlack");

FormulaData AR10_UpTrend = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
AR10_UpTrend.SetAttrs(@"ExtendLR,Brush#FF00FFFF");

FormulaData AR10_DnTrend = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
AR10_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
track1_AR9.Name = @"track1_AR9";
track1_AR9.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
track2_AR9.Name = @"track2_AR9";
track2_AR9.SetAttrs(@"width2,ColorBlack");

FormulaData AR9_UpTrend = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
AR9_UpTrend.SetAttrs(@"ExtendLR,Brush#FF00FFFF");

FormulaData AR9_DnTrend = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
AR9_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
track1_AR8.Name = @"track1_AR8";
track1_AR8.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
track2_AR8.Name = @"track2_AR8";
track2_AR8.SetAttrs(@"width2,ColorBlack");

FormulaData AR8_UpTrend = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
AR8_UpTrend.SetAttrs(@"ExtendLR,Brush#FF00FFFF");

FormulaData AR8_DnTrend = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
AR8_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
track1_AR7.Name = @"track1_AR7";
track1_AR7.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
track2_AR7.Name = @"track2_AR7";
track2_AR7.SetAttrs(@"width2,ColorBlack");

FormulaData AR07_UpTrend = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
AR07_UpTrend.SetAttrs(@"ExtendLR,Brush#FF00FFFF");

FormulaData AR07_DnTrend = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
AR07_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
track1_AR6.Name = @"track1_AR6";
track1_AR6.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
track2_AR6.Name = @"track2_AR6";
track2_AR6.SetAttrs(@"width2,ColorBlack");

FormulaData AR06_UpTrend = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
AR06_UpTrend.SetAttrs(@"ExtendLR,Brush#FF00FFFF");

FormulaData AR06_DnTrend = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
AR06_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
track1_AR5.Name = @"track1_AR5";
track1_AR5.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
track2_AR5.Name = @"track2_AR5";
track2_AR5.SetAttrs(@"width2,ColorBlack");

FormulaData AR05_UpTrend = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
AR05_UpTrend.SetAttrs(@"ExtendLR,Brush#FF00FFFF");

FormulaData AR05_DnTrend = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
AR05_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
track1_AR4.Name = @"track1_AR4";
track1_AR4.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
track2_AR4.Name = @"track2_AR4";
track2_AR4.SetAttrs(@"width2,ColorBlack");

FormulaData AR04_UpTrend = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
AR04_UpTrend.SetAttrs(@"ExtendLR,Brush#FF00FFFF");

FormulaData AR04_DnTrend = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
AR04_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
track1_AR3.Name = @"track1_AR3";
track1_AR3.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
track2_AR3.Name = @"track2_AR3";
track2_AR3.SetAttrs(@"width2,ColorBlack");

FormulaData AR03_UpTrend = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
AR03_UpTrend.SetAttrs(@"ExtendLR,Brush#FF00FFFF");

FormulaData AR03_DnTrend = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
AR03_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF00FF");

FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
track1_AR2.Name = @"track1_AR2";
track1_AR2.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
track2_AR2.Name = @"track2_AR2";
track2_AR2.SetAttrs(@"width2,ColorBlack");

FormulaData AR02_UpTrend = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
AR02_UpTrend.SetAttrs(@"ExtendLR,Brush#FF00FFFF");

FormulaData AR02_DnTrend = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
AR02_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF00FF");

// Lowest flag row, for the 3-bar period, spans band20 and band21, which are 2 and 0.
FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
track1_AR1.Name = @"track1_AR1";
track1_AR1.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
track2_AR1.Name = @"track2_AR1";
track2_AR1.SetAttrs(@"width2,ColorBlack");

FormulaData AR01_UpTrend = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
AR01_UpTrend.SetAttrs(@"ExtendLR,Brush#FF00FFFF");

FormulaData AR01_DnTrend = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
AR01_DnTrend.SetAttrs(@"ExtendLR,Brush#FFFF00FF");

// Bottom row, between 0 and -2, follows the change in Total rather than a single flag. A count
// equal to or above the previous bar's counts as up, so a flat count keeps the up state. Example:
// Total going from 11 to 11 selects up, while 11 to 10 selects down.
FormulaData track1_AR0 = IF(Total >= REF(Total,1), band21, band22);
track1_AR0.Name = @"track1_AR0";
track1_AR0.SetAttrs(@"width2,ColorBlack");

FormulaData track2_AR0 = IF(Total >= REF(Total,1), band22, band21);
track2_AR0.Name = @"track2_AR0";
track2_AR0.SetAttrs(@"width2,ColorBlack");

// The >= here and the < in the next fill test the same pair, so they are complementary. The two
// fills split this row between a third pair of brushes.
FormulaData AR0_UpTrend = FILLRGN(Total >= REF(Total,1), track1_AR0, track2_AR0);
AR0_UpTrend.SetAttrs(@"ExtendLR,Brush#FF00FF00");

FormulaData AR0_DnTrend = FILLRGN(Total < REF(Total,1), track1_AR0, track2_AR0);
AR0_DnTrend.SetAttrs(@"ExtendLR,Brush#FF800000");

// Text display is turned off for all 42 track lines, two per row across the 21 rows. The fill
// series are not passed to these calls.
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

// Returns the 84 series in row order from the top, each row given as its two tracks followed by
// its up and down fills. Total and the band levels are not in the package; they reach the chart
// only through these series.
return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, AR20_UpTrend, AR20_DnTrend, 
track1_AR19, track2_AR19, AR19_Uptrend, AR19_Dntrend, 
track1_AR18, track2_AR18, AR18_UpTrend, AR18_DnTrend, 
track1_AR17, track2_AR17, AR17_UpTrend, AR17_DnTrend, 
track1_AR16, track2_AR16, AR16_UpTrend, AR16_DnTrend, 
track1_AR15, track2_AR15, AR15_UpTrend, AR15_DnTrend, 
track1_AR14, track2_AR14, AR14_UpTrend, AR14_DnTrend, 
track1_AR13, track2_AR13, AR13_UpTrend, AR13_DnTrend, 
track1_AR12, track2_AR12, AR12_UpTrend, AR12_DnTrend, 
track1_AR11, track2_AR11, AR11_UpTrend, AR11_DnTrend, 
track1_AR10, track2_AR10, AR10_UpTrend, AR10_DnTrend, 
track1_AR9, track2_AR9, AR9_UpTrend, AR9_DnTrend, 
track1_AR8, track2_AR8, AR8_UpTrend, AR8_DnTrend, 
track1_AR7, track2_AR7, AR07_UpTrend, AR07_DnTrend, 
track1_AR6, track2_AR6, AR06_UpTrend, AR06_DnTrend, 
track1_AR5, track2_AR5, AR05_UpTrend, AR05_DnTrend, 
track1_AR4, track2_AR4, AR04_UpTrend, AR04_DnTrend, 
track1_AR3, track2_AR3, AR03_UpTrend, AR03_DnTrend, 
track1_AR2, track2_AR2, AR02_UpTrend, AR02_DnTrend, 
track1_AR1, track2_AR1, AR01_UpTrend, AR01_DnTrend, 
track1_AR0, track2_AR0, AR0_UpTrend, AR0_DnTrend, }, @"");
}	
	
        /// <summary>
        /// Overrides the base class's long name with a fixed string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return @"Bands";
            }
        }
        
        /// <summary>
        /// Overrides the base class's description with a fixed string.
        /// </summary>
        public override string Description
        {
            get
            {
                return @"";
            }
        }
    }
}
