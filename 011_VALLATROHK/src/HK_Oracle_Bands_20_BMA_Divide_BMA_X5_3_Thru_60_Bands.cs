/*
 * Builds a chart study of twenty stacked horizontal strips and a bottom trend strip from one price
 * series. The bar midpoint, (OPEN+CLOSE)/2, is smoothed by thirty-six two-pole Butterworth
 * filters. Twenty pairs of those filters give twenty 0/1 flags, and each pair sets a short period
 * against one five times longer. Each flag picks how its two track lines sit on fixed band levels,
 * and fill regions colour its strip by the flag's value; the flags are also summed into Total,
 * whose bar-to-bar direction drives the bottom strip. All work happens in one Run call, which
 * returns the lines and fills as a single FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
public class HK_Oracle_Bands_20_BMA_Divide_BMA_X5_3_Thru_60_Bands : FormulaBase
{
	public HK_Oracle_Bands_20_BMA_Divide_BMA_X5_3_Thru_60_Bands() { }
	/// <summary>
	/// Builds every series from DP in the order of the statements below. Only the track lines and
	/// fill regions go into the returned package; the filters, flags and band levels stay internal.
	/// </summary>
	public override FormulaPackage Run (IDataProvider DP)
{
// Stores the provider on the inherited DataProvider property before the first series is created
// from OPEN and CLOSE.
DataProvider = DP;
// B1 to B20 smooth the same midpoint input with periods rising by 3, from 3 to 60. Only the period
// changes from one line to the next.
FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,3);
B1.Name = @"B1";
FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,6);
B2.Name = @"B2";
FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,9);
B3.Name = @"B3";
FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,12);
B4.Name = @"B4";
FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,15);
B5.Name = @"B5";
FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,18);
B6.Name = @"B6";
FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,21);
B7.Name = @"B7";
FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,24);
B8.Name = @"B8";
FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,27);
B9.Name = @"B9";
FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,30);
B10.Name = @"B10";
FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,33);
B11.Name = @"B11";
FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,36);
B12.Name = @"B12";
FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,39);
B13.Name = @"B13";
FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,42);
B14.Name = @"B14";
FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,45);
B15.Name = @"B15";
FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,48);
B16.Name = @"B16";
FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,51);
B17.Name = @"B17";
FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,54);
B18.Name = @"B18";
FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,57);
B19.Name = @"B19";
FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,60);
B20.Name = @"B20";
// From B21 the step grows to 15, giving periods 75 to 300, and B21 to B36 are the long side of
// flags A5 to A20. B5, B10, B15 and B20 are the long side of A1 to A4 and also the short side of
// their own flags.
FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,75);
B21.Name = @"B21";
FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,90);
B22.Name = @"B22";
FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,105);
B23.Name = @"B23";
FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,120);
B24.Name = @"B24";
FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,135);
B25.Name = @"B25";
FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,150);
B26.Name = @"B26";
FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,165);
B27.Name = @"B27";
FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,180);
B28.Name = @"B28";
FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,195);
B29.Name = @"B29";
FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,210);
B30.Name = @"B30";
FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,225);
B31.Name = @"B31";
FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,240);
B32.Name = @"B32";
FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,255);
B33.Name = @"B33";
FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,270);
B34.Name = @"B34";
FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,285);
B35.Name = @"B35";
FormulaData B36 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE )/2,300);
B36.Name = @"B36";
// Each flag is 1 when the shorter filter divided by the filter with five times its period is above
// 1, and 0 otherwise. The first four flags compare 3/15, 6/30, 9/45 and 12/60; from A5 on, each
// B_k is compared with B_(k+16), so A5 uses 15 against 75. With positive prices a ratio above 1
// means the short filter is above the long one: B1 = 101 and B5 = 100 give 1.01, so A1 = 1, while
// equal values give 1.0, so A1 = 0.
FormulaData A1 = IF(((B1 /B5 )>1),1,0);
A1.Name = @"A1";
FormulaData A2 = IF(((B2 /B10 )>1),1,0);
A2.Name = @"A2";
FormulaData A3 = IF(((B3 /B15 )>1),1,0);
A3.Name = @"A3";
FormulaData A4 = IF(((B4 /B20 )>1),1,0);
A4.Name = @"A4";
FormulaData A5 = IF(((B5 /B21 )>1),1,0);
A5.Name = @"A5";
FormulaData A6 = IF(((B6 /B22 )>1),1,0);
A6.Name = @"A6";
FormulaData A7 = IF(((B7 /B23 )>1),1,0);
A7.Name = @"A7";
FormulaData A8 = IF(((B8 /B24 )>1),1,0);
A8.Name = @"A8";
FormulaData A9 = IF(((B9 /B25 )>1),1,0);
A9.Name = @"A9";
FormulaData A10 = IF(((B10 /B26 )>1),1,0);
A10.Name = @"A10";
FormulaData A11 = IF(((B11 /B27 )>1),1,0);
A11.Name = @"A11";
FormulaData A12 = IF(((B12 /B28 )>1),1,0);
A12.Name = @"A12";
FormulaData A13 = IF(((B13 /B29 )>1),1,0);
A13.Name = @"A13";
FormulaData A14 = IF(((B14 /B30 )>1),1,0);
A14.Name = @"A14";
FormulaData A15 = IF(((B15 /B31 )>1),1,0);
A15.Name = @"A15";
FormulaData A16 = IF(((B16 /B32 )>1),1,0);
A16.Name = @"A16";
FormulaData A17 = IF(((B17 /B33 )>1),1,0);
A17.Name = @"A17";
FormulaData A18 = IF(((B18 /B34 )>1),1,0);
A18.Name = @"A18";
FormulaData A19 = IF(((B19 /B35 )>1),1,0);
A19.Name = @"A19";
FormulaData A20 = IF(((B20 /B36 )>1),1,0);
A20.Name = @"A20";
// Counts the flags that are set, so Total lies between 0 and 20 on every bar. For example, 13
// short filters above their partners give 13. The bottom strip and BSL compare Total with its
// value one bar earlier.
FormulaData Total = (A1  +A2 +A3 +A4 +A5 +A6 +A7 +A8 +A9 +A10 +A11 +A12 +A13 +A14 +A15 +A16 +A17 +A18 +A19 +A20 );
Total.Name = @"Total";
Total.SetAttrs(@"Width3,ColorBlack");
FormulaData TotalA = MA(Total ,5);
TotalA.Name = @"TotalA";
TotalA.SetAttrs(@"Width3,ColorRed");
// width, lowest and highest are constants in chart units, not prices, so the strips keep the same
// heights whatever the instrument's price level.
FormulaData width = 21;
width.Name = @"width";
FormulaData lowest = 0;
lowest.Name = @"lowest";
FormulaData highest = 42;
highest.Name = @"highest";
// (42 - 0) / 21 = 2, the height of one strip. Every band level below is derived from this value,
// so changing width or either limit moves all the strips.
FormulaData BandWidth = ((highest -lowest )/width );
BandWidth.Name = @"BandWidth";
// Each band steps down by BandWidth from the one above: band1 = 40, band2 = 38, and in general
// bandN = 42 - 2N, so band21 = 0 and band22 = -2. The 22 levels bound 21 strips, one for each flag
// plus the bottom trend strip. No strip uses the gap between 42 and 40.
FormulaData band1 = (highest -BandWidth );
band1.Name = @"band1";
FormulaData band2 = (band1 -BandWidth );
band2.Name = @"band2";
FormulaData band3 = (band2 -BandWidth );
band3.Name = @"band3";
FormulaData band4 = (band3 -BandWidth );
band4.Name = @"band4";
FormulaData band5 = (band4 -BandWidth );
band5.Name = @"band5";
FormulaData band6 = (band5 -BandWidth );
band6.Name = @"band6";
FormulaData band7 = (band6 -BandWidth );
band7.Name = @"band7";
FormulaData band8 = (band7 -BandWidth );
band8.Name = @"band8";
FormulaData band9 = (band8 -BandWidth );
band9.Name = @"band9";
FormulaData band10 = (band9 -BandWidth );
band10.Name = @"band10";
FormulaData band11 = (band10 -BandWidth );
band11.Name = @"band11";
FormulaData band12 = (band11 -BandWidth );
band12.Name = @"band12";
FormulaData band13 = (band12 -BandWidth );
band13.Name = @"band13";
FormulaData band14 = (band13 -BandWidth );
band14.Name = @"band14";
FormulaData band15 = (band14 -BandWidth );
band15.Name = @"band15";
FormulaData band16 = (band15 -BandWidth );
band16.Name = @"band16";
FormulaData band17 = (band16 -BandWidth );
band17.Name = @"band17";
FormulaData band18 = (band17 -BandWidth );
band18.Name = @"band18";
FormulaData band19 = (band18 -BandWidth );
band19.Name = @"band19";
FormulaData band20 = (band19 -BandWidth );
band20.Name = @"band20";
FormulaData band21 = (band20 -BandWidth );
band21.Name = @"band21";
FormulaData band22 = (band21 -BandWidth );
band22.Name = @"band22";
// The top strip is driven by the slowest flag, A20 (60 against 300). Its two lines always sit on
// band1 and band2 (40 and 38) and only swap which one is track1. A20 = 1 gives track1 = 40 and
// track2 = 38; A20 = 0 gives track1 = 38 and track2 = 40.
FormulaData track1_AR20 = IF((A20 ==1),band1,band2);
track1_AR20.Name = @"track1_AR20";
track1_AR20.SetAttrs(@"width2,ColorBlack");
// track2 takes whichever of the two levels track1 did not, so the pair never collapses onto one
// band. The strip's position and height therefore stay the same whatever the flag is.
FormulaData track2_AR20 = IF((A20 ==1),band2,band1);
track2_AR20.Name = @"track2_AR20";
track2_AR20.SetAttrs(@"width2,ColorBlack");
// Two fills share the same pair of lines: this one applies where A20 == 1 and the next where A20
// == 0. Because A20 is only ever 1 or 0, exactly one of the two conditions holds on each bar.
FormulaData track1_AR20_fillrgn = FILLRGN((A20 ==1),track1_AR20,track2_AR20);
track1_AR20_fillrgn.SetAttrs(@"ExtendLR,Brush#FF0000FF");
FormulaData track2_AR20_fillrgn = FILLRGN((A20 ==0),track1_AR20,track2_AR20);
track2_AR20_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
// Each following block sits one strip lower. A19 uses band2 and band3 (38 and 36), A18 uses band3
// and band4, and so on, so flag A_k occupies band(21-k) and band(22-k). When editing a block, keep
// its two track lines, its two fills, the matching SETTEXTVISIBLE calls and the return entries in
// step.
FormulaData track1_AR19 = IF((A19 ==1),band2,band3);
track1_AR19.Name = @"track1_AR19";
track1_AR19.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR19 = IF((A19 ==1),band3,band2);
track2_AR19.Name = @"track2_AR19";
track2_AR19.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR19_fillrgn = FILLRGN((A19 ==1),track1_AR19,track2_AR19);
track1_AR19_fillrgn.SetAttrs(@"ExtendLR,Brush#FF0000FF");
FormulaData track2_AR19_fillrgn = FILLRGN((A19 ==0),track1_AR19,track2_AR19);
track2_AR19_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
FormulaData track1_AR18 = IF((A18 ==1),band3,band4);
track1_AR18.Name = @"track1_AR18";
track1_AR18.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR18 = IF((A18 ==1),band4,band3);
track2_AR18.Name = @"track2_AR18";
track2_AR18.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR18_fillrgn = FILLRGN((A18 ==1),track1_AR18,track2_AR18);
track1_AR18_fillrgn.SetAttrs(@"ExtendLR,Brush#FF0000FF");
FormulaData track2_AR18_fillrgn = FILLRGN((A18 ==0),track1_AR18,track2_AR18);
track2_AR18_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
FormulaData track1_AR17 = IF((A17 ==1),band4,band5);
track1_AR17.Name = @"track1_AR17";
track1_AR17.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR17 = IF((A17 ==1),band5,band4);
track2_AR17.Name = @"track2_AR17";
track2_AR17.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR17_fillrgn = FILLRGN((A17 ==1),track1_AR17,track2_AR17);
track1_AR17_fillrgn.SetAttrs(@"ExtendLR,Brush#FF0000FF");
FormulaData track2_AR17_fillrgn = FILLRGN((A17 ==0),track1_AR17,track2_AR17);
track2_AR17_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
FormulaData track1_AR16 = IF((A16 ==1),band5,band6);
track1_AR16.Name = @"track1_AR16";
track1_AR16.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR16 = IF((A16 ==1),band6,band5);
track2_AR16.Name = @"track2_AR16";
track2_AR16.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR16_fillrgn = FILLRGN((A16 ==1),track1_AR16,track2_AR16);
track1_AR16_fillrgn.SetAttrs(@"ExtendLR,Brush#FF0000FF");
FormulaData track2_AR16_fillrgn = FILLRGN((A16 ==0),track1_AR16,track2_AR16);
track2_AR16_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
FormulaData track1_AR15 = IF((A15 ==1),band6,band7);
track1_AR15.Name = @"track1_AR15";
track1_AR15.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR15 = IF((A15 ==1),band7,band6);
track2_AR15.Name = @"track2_AR15";
track2_AR15.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR15_fillrgn = FILLRGN((A15 ==1),track1_AR15,track2_AR15);
track1_AR15_fillrgn.SetAttrs(@"ExtendLR,Brush#FF0000FF");
FormulaData track2_AR15_fillrgn = FILLRGN((A15 ==0),track1_AR15,track2_AR15);
track2_AR15_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
FormulaData track1_AR14 = IF((A14 ==1),band7,band8);
track1_AR14.Name = @"track1_AR14";
track1_AR14.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR14 = IF((A14 ==1),band8,band7);
track2_AR14.Name = @"track2_AR14";
track2_AR14.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR14_fillrgn = FILLRGN((A14 ==1),track1_AR14,track2_AR14);
track1_AR14_fillrgn.SetAttrs(@"ExtendLR,Brush#FF0000FF");
FormulaData track2_AR14_fillrgn = FILLRGN((A14 ==0),track1_AR14,track2_AR14);
track2_AR14_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
FormulaData track1_AR13 = IF((A13 ==1),band8,band9);
track1_AR13.Name = @"track1_AR13";
track1_AR13.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR13 = IF((A13 ==1),band9,band8);
track2_AR13.Name = @"track2_AR13";
track2_AR13.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR13_fillrgn = FILLRGN((A13 ==1),track1_AR13,track2_AR13);
track1_AR13_fillrgn.SetAttrs(@"ExtendLR,Brush#FF0000FF");
FormulaData track2_AR13_fillrgn = FILLRGN((A13 ==0),track1_AR13,track2_AR13);
track2_AR13_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
FormulaData track1_AR12 = IF((A12 ==1),band9,band10);
track1_AR12.Name = @"track1_AR12";
track1_AR12.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR12 = IF((A12 ==1),band10,band9);
track2_AR12.Name = @"track2_AR12";
track2_AR12.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR12_fillrgn = FILLRGN((A12 ==1),track1_AR12,track2_AR12);
track1_AR12_fillrgn.SetAttrs(@"ExtendLR,Brush#FF0000FF");
FormulaData track2_AR12_fillrgn = FILLRGN((A12 ==0),track1_AR12,track2_AR12);
track2_AR12_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
FormulaData track1_AR11 = IF((A11 ==1),band10,band11);
track1_AR11.Name = @"track1_AR11";
track1_AR11.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR11 = IF((A11 ==1),band11,band10);
track2_AR11.Name = @"track2_AR11";
track2_AR11.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR11_fillrgn = FILLRGN((A11 ==1),track1_AR11,track2_AR11);
track1_AR11_fillrgn.SetAttrs(@"ExtendLR,Brush#FF0000FF");
FormulaData track2_AR11_fillrgn = FILLRGN((A11 ==0),track1_AR11,track2_AR11);
track2_AR11_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF0000");
FormulaData track1_AR10 = IF((A10 ==1),band11,band12);
track1_AR10.Name = @"track1_AR10";
track1_AR10.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR10 = IF((A10 ==1),band12,band11);
track2_AR10.Name = @"track2_AR10";
track2_AR10.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR10_fillrgn = FILLRGN((A10 ==1),track1_AR10,track2_AR10);
// From A10 downward both fills switch to a second pair of brushes. The ten shorter-period flags,
// A10 to A1, are therefore coloured apart from the ten longer-period ones above them.
track1_AR10_fillrgn.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
FormulaData track2_AR10_fillrgn = FILLRGN((A10 ==0),track1_AR10,track2_AR10);
track2_AR10_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR9 = IF((A9 ==1),band12,band13);
track1_AR9.Name = @"track1_AR9";
track1_AR9.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR9 = IF((A9 ==1),band13,band12);
track2_AR9.Name = @"track2_AR9";
track2_AR9.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR9_fillrgn = FILLRGN((A9 ==1),track1_AR9,track2_AR9);
track1_AR9_fillrgn.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
FormulaData track2_AR9_fillrgn = FILLRGN((A9 ==0),track1_AR9,track2_AR9);
track2_AR9_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR8 = IF((A8 ==1),band13,band14);
track1_AR8.Name = @"track1_AR8";
track1_AR8.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR8 = IF((A8 ==1),band14,band13);
track2_AR8.Name = @"track2_AR8";
track2_AR8.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR8_fillrgn = FILLRGN((A8 ==1),track1_AR8,track2_AR8);
track1_AR8_fillrgn.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
FormulaData track2_AR8_fillrgn = FILLRGN((A8 ==0),track1_AR8,track2_AR8);
track2_AR8_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR7 = IF((A7 ==1),band14,band15);
track1_AR7.Name = @"track1_AR7";
track1_AR7.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR7 = IF((A7 ==1),band15,band14);
track2_AR7.Name = @"track2_AR7";
track2_AR7.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR7_fillrgn = FILLRGN((A7 ==1),track1_AR7,track2_AR7);
track1_AR7_fillrgn.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
FormulaData track2_AR7_fillrgn = FILLRGN((A7 ==0),track1_AR7,track2_AR7);
track2_AR7_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR6 = IF((A6 ==1),band15,band16);
track1_AR6.Name = @"track1_AR6";
track1_AR6.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR6 = IF((A6 ==1),band16,band15);
track2_AR6.Name = @"track2_AR6";
track2_AR6.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR6_fillrgn = FILLRGN((A6 ==1),track1_AR6,track2_AR6);
track1_AR6_fillrgn.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
FormulaData track2_AR6_fillrgn = FILLRGN((A6 ==0),track1_AR6,track2_AR6);
track2_AR6_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR5 = IF((A5 ==1),band16,band17);
track1_AR5.Name = @"track1_AR5";
track1_AR5.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR5 = IF((A5 ==1),band17,band16);
track2_AR5.Name = @"track2_AR5";
track2_AR5.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR5_fillrgn = FILLRGN((A5 ==1),track1_AR5,track2_AR5);
track1_AR5_fillrgn.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
FormulaData track2_AR5_fillrgn = FILLRGN((A5 ==0),track1_AR5,track2_AR5);
track2_AR5_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR4 = IF((A4 ==1),band17,band18);
track1_AR4.Name = @"track1_AR4";
track1_AR4.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR4 = IF((A4 ==1),band18,band17);
track2_AR4.Name = @"track2_AR4";
track2_AR4.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR4_fillrgn = FILLRGN((A4 ==1),track1_AR4,track2_AR4);
track1_AR4_fillrgn.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
FormulaData track2_AR4_fillrgn = FILLRGN((A4 ==0),track1_AR4,track2_AR4);
track2_AR4_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR3 = IF((A3 ==1),band18,band19);
track1_AR3.Name = @"track1_AR3";
track1_AR3.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR3 = IF((A3 ==1),band19,band18);
track2_AR3.Name = @"track2_AR3";
track2_AR3.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR3_fillrgn = FILLRGN((A3 ==1),track1_AR3,track2_AR3);
track1_AR3_fillrgn.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
FormulaData track2_AR3_fillrgn = FILLRGN((A3 ==0),track1_AR3,track2_AR3);
track2_AR3_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
FormulaData track1_AR2 = IF((A2 ==1),band19,band20);
track1_AR2.Name = @"track1_AR2";
track1_AR2.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR2 = IF((A2 ==1),band20,band19);
track2_AR2.Name = @"track2_AR2";
track2_AR2.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR2_fillrgn = FILLRGN((A2 ==1),track1_AR2,track2_AR2);
track1_AR2_fillrgn.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
FormulaData track2_AR2_fillrgn = FILLRGN((A2 ==0),track1_AR2,track2_AR2);
track2_AR2_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
// The lowest flag strip belongs to A1, the shortest pair (3 against 15), and sits on band20 and
// band21, which are 2 and 0.
FormulaData track1_AR1 = IF((A1 ==1),band20,band21);
track1_AR1.Name = @"track1_AR1";
track1_AR1.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR1 = IF((A1 ==1),band21,band20);
track2_AR1.Name = @"track2_AR1";
track2_AR1.SetAttrs(@"width2,ColorBlack");
FormulaData track1_AR1_fillrgn = FILLRGN((A1 ==1),track1_AR1,track2_AR1);
track1_AR1_fillrgn.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
FormulaData track2_AR1_fillrgn = FILLRGN((A1 ==0),track1_AR1,track2_AR1);
track2_AR1_fillrgn.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
// The bottom strip, between band21 and band22 (0 and -2), follows Total rather than a single flag.
// The >= test places the lines for an unchanged Total the same way as for a rise. This strip has
// no fills keyed to that comparison; GreenPL and RedPL below fill it instead.
FormulaData track1_AR0 = IF((Total >=REF(Total ,1)),band21,band22);
track1_AR0.Name = @"track1_AR0";
track1_AR0.SetAttrs(@"width2,ColorBlack");
FormulaData track2_AR0 = IF((Total >=REF(Total ,1)),band22,band21);
track2_AR0.Name = @"track2_AR0";
track2_AR0.SetAttrs(@"width2,ColorBlack");
// Gives Total's direction against the previous bar: 1 when it rose, -1 when it fell and 0 when it
// is unchanged. For example, Total values 7, 8, 8, 6 give BSL values 1, 0, -1 on the last three
// bars.
FormulaData BSL = IF((Total >REF(Total ,1)),1,IF((Total <REF(Total ,1)),-1,0));
BSL.Name = @"BSL";
// The start condition is true only on the first bar of a rising run, where BSL is 1 and was not 1
// one bar earlier. The reset condition is true only on the first bar of a falling run.
// BARSSINCEWITHRESET's result goes straight in as the fill condition. Flat bars, with BSL 0, meet
// neither condition: in 7, 8, 8, 6 the rise on the second bar starts the count, the flat third bar
// leaves it running and the fall on the fourth resets it.
FormulaData GreenPL = FILLRGN(BARSSINCEWITHRESET((BSL ==1)&(REF(BSL ,1)!=1),(BSL ==-1)&(REF(BSL ,1)!=-1)),track1_AR0,track2_AR0);
GreenPL.SetAttrs(@"ExtendLR,Brush#FF00FF00");
// This mirrors GreenPL with the two conditions swapped: the count starts on the first falling bar
// and resets on the first rising one. Its condition therefore follows falling runs, and any flat
// bars after them, the same way GreenPL's follows rising runs.
FormulaData RedPL = FILLRGN(BARSSINCEWITHRESET((BSL ==-1)&(REF(BSL ,1)!=-1),(BSL ==1)&(REF(BSL ,1)!=1)),track1_AR0,track2_AR0);
RedPL.SetAttrs(@"ExtendLR,Brush#FF800000");
// Hides the text of all 42 track lines, two for each of the 21 strips. The fill series are not
// passed here.
SETTEXTVISIBLE(track1_AR1,false);
SETTEXTVISIBLE(track2_AR1,false);
SETTEXTVISIBLE(track1_AR2,false);
SETTEXTVISIBLE(track2_AR2,false);
SETTEXTVISIBLE(track1_AR3,false);
SETTEXTVISIBLE(track2_AR3,false);
SETTEXTVISIBLE(track1_AR4,false);
SETTEXTVISIBLE(track2_AR4,false);
SETTEXTVISIBLE(track1_AR5,false);
SETTEXTVISIBLE(track2_AR5,false);
SETTEXTVISIBLE(track1_AR6,false);
SETTEXTVISIBLE(track2_AR6,false);
SETTEXTVISIBLE(track1_AR7,false);
SETTEXTVISIBLE(track2_AR7,false);
SETTEXTVISIBLE(track1_AR8,false);
SETTEXTVISIBLE(track2_AR8,false);
SETTEXTVISIBLE(track1_AR9,false);
SETTEXTVISIBLE(track2_AR9,false);
SETTEXTVISIBLE(track1_AR10,false);
SETTEXTVISIBLE(track2_AR10,false);
SETTEXTVISIBLE(track1_AR11,false);
SETTEXTVISIBLE(track2_AR11,false);
SETTEXTVISIBLE(track1_AR12,false);
SETTEXTVISIBLE(track2_AR12,false);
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
SETTEXTVISIBLE(track1_AR0,false);
SETTEXTVISIBLE(track2_AR0,false);
// Only the series listed here are returned: 42 track lines, 40 flag fills and the two trend fills,
// 84 entries in all. The B filters, the A flags, the band levels and BSL feed these entries but
// are not returned themselves.
return new FormulaPackage (
new FormulaData[]{
track1_AR20,track2_AR20,track1_AR20_fillrgn,track2_AR20_fillrgn,track1_AR19,track2_AR19,track1_AR19_fillrgn,track2_AR19_fillrgn,track1_AR18,track2_AR18,
track1_AR18_fillrgn,track2_AR18_fillrgn,track1_AR17,track2_AR17,track1_AR17_fillrgn,track2_AR17_fillrgn,track1_AR16,track2_AR16,track1_AR16_fillrgn,track2_AR16_fillrgn,
track1_AR15,track2_AR15,track1_AR15_fillrgn,track2_AR15_fillrgn,track1_AR14,track2_AR14,track1_AR14_fillrgn,track2_AR14_fillrgn,track1_AR13,track2_AR13,
track1_AR13_fillrgn,track2_AR13_fillrgn,track1_AR12,track2_AR12,track1_AR12_fillrgn,track2_AR12_fillrgn,track1_AR11,track2_AR11,track1_AR11_fillrgn,track2_AR11_fillrgn,
track1_AR10,track2_AR10,track1_AR10_fillrgn,track2_AR10_fillrgn,track1_AR9,track2_AR9,track1_AR9_fillrgn,track2_AR9_fillrgn,track1_AR8,track2_AR8,
track1_AR8_fillrgn,track2_AR8_fillrgn,track1_AR7,track2_AR7,track1_AR7_fillrgn,track2_AR7_fillrgn,track1_AR6,track2_AR6,track1_AR6_fillrgn,track2_AR6_fillrgn,
track1_AR5,track2_AR5,track1_AR5_fillrgn,track2_AR5_fillrgn,track1_AR4,track2_AR4,track1_AR4_fillrgn,track2_AR4_fillrgn,track1_AR3,track2_AR3,
track1_AR3_fillrgn,track2_AR3_fillrgn,track1_AR2,track2_AR2,track1_AR2_fillrgn,track2_AR2_fillrgn,track1_AR1,track2_AR1,track1_AR1_fillrgn,track2_AR1_fillrgn,
track1_AR0,track2_AR0,GreenPL,RedPL},@"");
}

public override string LongName { get { return @"Bands"; } }
/// <summary>
/// This is an interpolated string with no placeholders, so the description is always empty.
/// </summary>
public override string Description { get { return $@""; } }

	}
}
