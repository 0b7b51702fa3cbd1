/*
 * Scores every bar by where its open and close sit within its high-low range, then smooths that
 * score over twenty lookback lengths, from 4 to 80 bars in steps of 4. Each smoothed result
 * becomes a 0/1 flag (A1 to A20) that is 1 only when it is above 50, and Total counts how many
 * flags are set on each bar. Each flag is then drawn as its own horizontal strip on a fixed ladder
 * of levels two units apart, with A20 at the top and A1 near the bottom. One more strip below them
 * colors the bar-to-bar direction of Total. Every strip is a pair of black track lines plus two
 * conditional fills, and all of them are returned together in top-to-bottom order.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/// <summary>
/// A FormulaBase subclass whose computation is all in Run; LongName and Description only supply
/// display text.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_Pct_Buyers_4_Thru_80_Bands : FormulaBase
{
/// <summary>
/// Builds every series in one pass and returns them as one package. It declares no fields of its
/// own, so each call recomputes all flags, levels and strips from the data behind DP.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
{
// Assigned before any expression below touches HIGH, LOW, OPEN or CLOSE, so this must stay the
// first step of Run.
DataProvider=DP;

// Body

var A1 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),4),2),2) >  50,1,0); A1.Name = "A1";
// Same formula as A1 but with an 8-bar first average. The inner score is
// ((HIGH-OPEN)+(CLOSE-LOW))/(HIGH-LOW)/2*100, which runs from 0 (opens at the high, closes at the
// low) to 100 (opens at the low, closes at the high). For example, H=10, L=0, O=2, C=8 gives
// (8+8)/10/2*100 = 80. A zero-range bar is set to 50 instead of dividing by zero. The score is
// averaged over 4×index bars and then by two 2-bar averages in turn. The flag is 1 only when the
// result is strictly above 50.
var A2 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),8),2),2) >  50,1,0); A2.Name = "A2";
// The first-average length grows by 4 per flag, so A3 uses 12 and A20 uses 80. Only that length
// differs between these twenty lines. A result of exactly 50, such as a run of zero-range bars,
// yields 0.
var A3 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),12),2),2) >  50,1,0); A3.Name = "A3";
var A4 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),16),2),2) >  50,1,0); A4.Name = "A4";
var A5 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),20),2),2) >  50,1,0); A5.Name = "A5";
var A6 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),24),2),2) >  50,1,0); A6.Name = "A6";
var A7 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),28),2),2) >  50,1,0); A7.Name = "A7";
var A8 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),32),2),2) >  50,1,0); A8.Name = "A8";
var A9 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),36),2),2) >  50,1,0); A9.Name = "A9";
var A10 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),40),2),2) >  50,1,0); A10.Name = "A10";
var A11 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),44),2),2) >  50,1,0); A11.Name = "A11";
var A12 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),48),2),2) >  50,1,0); A12.Name = "A12";
var A13 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),52),2),2) >  50,1,0); A13.Name = "A13";
var A14 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),56),2),2) >  50,1,0); A14.Name = "A14";
var A15 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),60),2),2) >  50,1,0); A15.Name = "A15";
var A16 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),64),2),2) >  50,1,0); A16.Name = "A16";
var A17 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),68),2),2) >  50,1,0); A17.Name = "A17";
var A18 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),72),2),2) >  50,1,0); A18.Name = "A18";
var A19 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),76),2),2) >  50,1,0); A19.Name = "A19";
// Longest lookback (80 bars). Its strip is drawn on the top row, so the strips are stacked from
// the longest length at the top down to the shortest.
var A20 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100),80),2),2) >  50,1,0); A20.Name = "A20";

// Counts the flags that are set on this bar, so it ranges from 0 to 20. If only A1 through A5 are
// 1, Total is 5. It feeds the bottom strip through its comparison with the previous bar.
var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
var TotalA = MA(Total,5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");
// Number of equal steps between lowest and highest. Together with those two values it fixes the
// spacing of every strip below.
FormulaData width = 21; width.Name="width";

FormulaData lowest = 0; lowest.Name="lowest";
// Top of the ladder. Band values are constants, so strip positions do not depend on price at all.
FormulaData highest = 42; highest.Name="highest";
// (42 - 0) / 21 = 2, the height of each strip.
var BandWidth = (highest-lowest)/width; BandWidth.Name="BandWidth";

// Each band is one BandWidth below the previous one, so band k = 42 - 2k. That gives band1 = 40,
// band2 = 38, band20 = 2 and band21 = 0.
var band1  = highest-BandWidth; band1.Name="band1";
var band2  = band1-BandWidth; band2.Name="band2";
var band3  = band2-BandWidth; band3.Name="band3";
var band4  = band3-BandWidth; band4.Name="band4";
var band5  = band4-BandWidth; band5.Name="band5";
var band6  = band5-BandWidth; band6.Name="band6";
var band7  = band6-BandWidth; band7.Name="band7";
var band8  = band7-BandWidth; band8.Name="band8";
var band9  = band8-BandWidth; band9.Name="band9";
var band10 = band9-BandWidth; band10.Name="band10";
var band11 = band10-BandWidth; band11.Name="band11";
var band12 = band11-BandWidth; band12.Name="band12";
var band13 = band12-BandWidth; band13.Name="band13";
var band14 = band13-BandWidth; band14.Name="band14";
var band15 = band14-BandWidth; band15.Name="band15";
var band16 = band15-BandWidth; band16.Name="band16";
var band17 = band16-BandWidth; band17.Name="band17";
var band18 = band17-BandWidth; band18.Name="band18";
var band19 = band18-BandWidth; band19.Name="band19";
var band20 = band19-BandWidth; band20.Name="band20";
var band21 = band20-BandWidth; band21.Name="band21";
// band22 = -2 lies below lowest. It is used only as the floor of the Total-direction strip, so the
// ladder needs 22 levels for 21 strips.
var band22 = band21-BandWidth; band22.Name="band22";

// A20's strip lies between band1 (40) and band2 (38). When A20 is 1 this track takes the upper
// level, otherwise the lower one.
var track1_AR20 = IF(A20==1,band1,band2); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
// Mirror of track1, so the two tracks always cover the same pair of levels and only swap which one
// holds the upper value.
var track2_AR20 = IF(A20==1,band2,band1); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
// Painted only where A20 is 1, between the two tracks. The brush is an ARGB hex value, and
// FF0000FF is opaque blue.
var Fill_A20_Thru_A20_Blue = FILLRGN(A20==1,track1_AR20,track2_AR20);		Fill_A20_Thru_A20_Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
// The condition is the complement of the one above, so on each bar only one of the two fills
// applies. FFFF0000 is opaque red.
var Fill_A20_Thru_A20_Red  = FILLRGN(A20==0,track1_AR20,track2_AR20);        Fill_A20_Thru_A20_Red.SetAttrs("ExtendLR,Brush#FFFF0000");

// Each lower flag moves down one row. A19 spans band2 to band3 (38 to 36), and every later group
// follows the same four-step pattern.
var track1_AR19 = IF(A19==1,band2,band3); track1_AR19.Name = "track1_AR19"; track1_AR19.SetAttrs("width2,ColorBlack");
var track2_AR19 = IF(A19==1,band3,band2); track2_AR19.Name = "track2_AR19"; track2_AR19.SetAttrs("width2,ColorBlack");
var Fill_A19_Thru_A19_Blue = FILLRGN(A19==1,track1_AR19,track2_AR19);		Fill_A19_Thru_A19_Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
var Fill_A19_Thru_A19_Red  = FILLRGN(A19==0,track1_AR19,track2_AR19);        Fill_A19_Thru_A19_Red.SetAttrs("ExtendLR,Brush#FFFF0000");

var track1_AR18 = IF(A18==1,band3,band4); track1_AR18.Name = "track1_AR18"; track1_AR18.SetAttrs("width2,ColorBlack");
var track2_AR18 = IF(A18==1,band4,band3); track2_AR18.Name = "track2_AR18"; track2_AR18.SetAttrs("width2,ColorBlack");
var Fill_A18_Thru_A18_Blue = FILLRGN(A18==1,track1_AR18,track2_AR18);		Fill_A18_Thru_A18_Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
var Fill_A18_Thru_A18_Red  = FILLRGN(A18==0,track1_AR18,track2_AR18);        Fill_A18_Thru_A18_Red.SetAttrs("ExtendLR,Brush#FFFF0000");

var track1_AR17 = IF(A17==1,band4,band5); track1_AR17.Name = "track1_AR17"; track1_AR17.SetAttrs("width2,ColorBlack");
var track2_AR17 = IF(A17==1,band5,band4); track2_AR17.Name = "track2_AR17"; track2_AR17.SetAttrs("width2,ColorBlack");
var Fill_A17_Thru_A17_Blue = FILLRGN(A17==1,track1_AR17,track2_AR17);		Fill_A17_Thru_A17_Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
var Fill_A17_Thru_A17_Red  = FILLRGN(A17==0,track1_AR17,track2_AR17);        Fill_A17_Thru_A17_Red.SetAttrs("ExtendLR,Brush#FFFF0000");

var track1_AR16 = IF(A16==1,band5,band6); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
var track2_AR16 = IF(A16==1,band6,band5); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
var Fill_A16_Thru_A16_Blue = FILLRGN(A16==1,track1_AR16,track2_AR16);		Fill_A16_Thru_A16_Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
var Fill_A16_Thru_A16_Red  = FILLRGN(A16==0,track1_AR16,track2_AR16);        Fill_A16_Thru_A16_Red.SetAttrs("ExtendLR,Brush#FFFF0000");

var track1_AR15 = IF(A15==1,band6,band7); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
var track2_AR15 = IF(A15==1,band7,band6); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
var Fill_A15_Thru_A15_Blue = FILLRGN(A15==1,track1_AR15,track2_AR15);		Fill_A15_Thru_A15_Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
var Fill_A15_Thru_A15_Red  = FILLRGN(A15==0,track1_AR15,track2_AR15);        Fill_A15_Thru_A15_Red.SetAttrs("ExtendLR,Brush#FFFF0000");

var track1_AR14 = IF(A14==1,band7,band8); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
var track2_AR14 = IF(A14==1,band8,band7); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
var Fill_A14_Thru_A14_Blue = FILLRGN(A14==1,track1_AR14,track2_AR14);		Fill_A14_Thru_A14_Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
var Fill_A14_Thru_A14_Red  = FILLRGN(A14==0,track1_AR14,track2_AR14);        Fill_A14_Thru_A14_Red.SetAttrs("ExtendLR,Brush#FFFF0000");

var track1_AR13 = IF(A13==1,band8,band9); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
var track2_AR13 = IF(A13==1,band9,band8); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
var Fill_A13_Thru_A13_Blue = FILLRGN(A13==1,track1_AR13,track2_AR13);		Fill_A13_Thru_A13_Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
var Fill_A13_Thru_A13_Red  = FILLRGN(A13==0,track1_AR13,track2_AR13);        Fill_A13_Thru_A13_Red.SetAttrs("ExtendLR,Brush#FFFF0000");

var track1_AR12 = IF(A12==1,band9,band10); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
var track2_AR12 = IF(A12==1,band10,band9); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
var Fill_A12_Thru_A12_Blue = FILLRGN(A12==1,track1_AR12,track2_AR12);		Fill_A12_Thru_A12_Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
var Fill_A12_Thru_A12_Red  = FILLRGN(A12==0,track1_AR12,track2_AR12);        Fill_A12_Thru_A12_Red.SetAttrs("ExtendLR,Brush#FFFF0000");


// A11 spans band10 to band11 (22 to 20). It is the last strip to use the blue and red brushes.
var track1_AR11 = IF(A11==1,band10,band11); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
var track2_AR11 = IF(A11==1,band11,band10); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
var Fill_A11_Thru_A11_Blue = FILLRGN(A11==1,track1_AR11,track2_AR11);		Fill_A11_Thru_A11_Blue.SetAttrs("ExtendLR,Brush#FF0000FF");
var Fill_A11_Thru_A11_Red  = FILLRGN(A11==0,track1_AR11,track2_AR11);        Fill_A11_Thru_A11_Red.SetAttrs("ExtendLR,Brush#FFFF0000");

var track1_AR10 = IF(A10==1,band11,band12); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
var track2_AR10 = IF(A10==1,band12,band11); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
// From A10 downward the brushes change to FF00FFFF (cyan) for a set flag, although the variable
// names still say Blue.
var Fill_A10_Thru_A10_Blue = FILLRGN(A10==1,track1_AR10,track2_AR10);		Fill_A10_Thru_A10_Blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
// FFFF00FF is magenta, used for a cleared flag in A10 through A1.
var Fill_A10_Thru_A10_Red  = FILLRGN(A10==0,track1_AR10,track2_AR10);        Fill_A10_Thru_A10_Red.SetAttrs("ExtendLR,Brush#FFFF00FF");

var track1_AR9 = IF(A9==1,band12,band13); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
var track2_AR9 = IF(A9==1,band13,band12); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
var Fill_A9_Thru_A9_Blue = FILLRGN(A9==1,track1_AR9,track2_AR9);		Fill_A9_Thru_A9_Blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
var Fill_A9_Thru_A9_Red  = FILLRGN(A9==0,track1_AR9,track2_AR9);        Fill_A9_Thru_A9_Red.SetAttrs("ExtendLR,Brush#FFFF00FF");


var track1_AR8 = IF(A8==1,band13,band14); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
var track2_AR8 = IF(A8==1,band14,band13); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
var Fill_A8_Thru_A8_Blue = FILLRGN(A8==1,track1_AR8,track2_AR8);		Fill_A8_Thru_A8_Blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
var Fill_A8_Thru_A8_Red  = FILLRGN(A8==0,track1_AR8,track2_AR8);        Fill_A8_Thru_A8_Red.SetAttrs("ExtendLR,Brush#FFFF00FF");

var track1_AR7 = IF(A7==1,band14,band15); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
var track2_AR7 = IF(A7==1,band15,band14); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
var Fill_A7_Thru_A7_Blue = FILLRGN(A7==1,track1_AR7,track2_AR7);		Fill_A7_Thru_A7_Blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
var Fill_A7_Thru_A7_Red  = FILLRGN(A7==0,track1_AR7,track2_AR7);        Fill_A7_Thru_A7_Red.SetAttrs("ExtendLR,Brush#FFFF00FF");

var track1_AR6 = IF(A6==1,band15,band16); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
var track2_AR6 = IF(A6==1,band16,band15); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
var Fill_A6_Thru_A6_Blue = FILLRGN(A6==1,track1_AR6,track2_AR6);		Fill_A6_Thru_A6_Blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
var Fill_A6_Thru_A6_Red  = FILLRGN(A6==0,track1_AR6,track2_AR6);        Fill_A6_Thru_A6_Red.SetAttrs("ExtendLR,Brush#FFFF00FF");

var track1_AR5 = IF(A5==1,band16,band17); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
var track2_AR5 = IF(A5==1,band17,band16); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
var Fill_A5_Thru_A5_Blue = FILLRGN(A5==1,track1_AR5,track2_AR5);		Fill_A5_Thru_A5_Blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
var Fill_A5_Thru_A5_Red  = FILLRGN(A5==0,track1_AR5,track2_AR5);        Fill_A5_Thru_A5_Red.SetAttrs("ExtendLR,Brush#FFFF00FF");

var track1_AR4 = IF(A4==1,band17,band18); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
var track2_AR4 = IF(A4==1,band18,band17); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
var Fill_A4_Thru_A4_Blue = FILLRGN(A4==1,track1_AR4,track2_AR4);		Fill_A4_Thru_A4_Blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
var Fill_A4_Thru_A4_Red  = FILLRGN(A4==0,track1_AR4,track2_AR4);        Fill_A4_Thru_A4_Red.SetAttrs("ExtendLR,Brush#FFFF00FF");

var track1_AR3 = IF(A3==1,band18,band19); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
var track2_AR3 = IF(A3==1,band19,band18); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
var Fill_A3_Thru_A3_Blue = FILLRGN(A3==1,track1_AR3,track2_AR3);		Fill_A3_Thru_A3_Blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
var Fill_A3_Thru_A3_Red  = FILLRGN(A3==0,track1_AR3,track2_AR3);        Fill_A3_Thru_A3_Red.SetAttrs("ExtendLR,Brush#FFFF00FF");

var track1_AR2 = IF(A2==1,band19,band20); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
var track2_AR2 = IF(A2==1,band20,band19); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
var Fill_A2_Thru_A2_Blue = FILLRGN(A2==1,track1_AR2,track2_AR2);		Fill_A2_Thru_A2_Blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
var Fill_A2_Thru_A2_Red  = FILLRGN(A2==0,track1_AR2,track2_AR2);        Fill_A2_Thru_A2_Red.SetAttrs("ExtendLR,Brush#FFFF00FF");

// A1 (4-bar lookback) occupies the lowest flag row, band20 to band21 (2 to 0).
var track1_AR1 = IF(A1==1,band20,band21); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
var track2_AR1 = IF(A1==1,band21,band20); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
var Fill_A1_Thru_A1_Blue = FILLRGN(A1==1,track1_AR1,track2_AR1);		Fill_A1_Thru_A1_Blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
var Fill_A1_Thru_A1_Red  = FILLRGN(A1==0,track1_AR1,track2_AR1);        Fill_A1_Thru_A1_Red.SetAttrs("ExtendLR,Brush#FFFF00FF");

// The extra bottom row, band21 to band22 (0 to -2), tracks Total against its value one bar back
// rather than a single flag.
var track1_AR0 = IF(Total >= REF(Total,1),band21,band22); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
var track2_AR0 = IF(Total >= REF(Total,1),band22,band21); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
// Uses >=, so a bar where Total is unchanged counts as rising and gets the FF00FF00 (green) brush.
var Fill_AR0_Thru_AR0_Blue = FILLRGN(Total >= REF(Total,1),track1_AR0,track2_AR0);		Fill_AR0_Thru_AR0_Blue.SetAttrs("ExtendLR,Brush#FF00FF00");
// Strictly below the previous Total gives the FF800000 (dark red) brush. This condition is the
// exact complement of the one above.
var Fill_AR0_Thru_AR0_Red  = FILLRGN(Total < REF(Total,1),track1_AR0,track2_AR0);        Fill_AR0_Thru_AR0_Red.SetAttrs("ExtendLR,Brush#FF800000");

// Text is turned off for every track line, both track1 and track2 of each row, but the fills are
// never passed to this call.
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

// The Total-direction tracks get the same treatment as the flag tracks.
SETTEXTVISIBLE(track1_AR0,false);
SETTEXTVISIBLE(track2_AR0,false);

// 21 groups of four series (track1, track2, first fill, second fill) make 84 entries. They are
// listed from the A20 row down to the Total-direction row, in the same order as their levels on
// the ladder.
return new FormulaPackage(new FormulaData[]{
track1_AR20,track2_AR20,Fill_A20_Thru_A20_Blue,Fill_A20_Thru_A20_Red,
track1_AR19,track2_AR19,Fill_A19_Thru_A19_Blue,Fill_A19_Thru_A19_Red,
track1_AR18,track2_AR18,Fill_A18_Thru_A18_Blue,Fill_A18_Thru_A18_Red,
track1_AR17,track2_AR17,Fill_A17_Thru_A17_Blue,Fill_A17_Thru_A17_Red,
track1_AR16,track2_AR16,Fill_A16_Thru_A16_Blue,Fill_A16_Thru_A16_Red,
track1_AR15,track2_AR15,Fill_A15_Thru_A15_Blue,Fill_A15_Thru_A15_Red,
track1_AR14,track2_AR14,Fill_A14_Thru_A14_Blue,Fill_A14_Thru_A14_Red,
track1_AR13,track2_AR13,Fill_A13_Thru_A13_Blue,Fill_A13_Thru_A13_Red,
track1_AR12,track2_AR12,Fill_A12_Thru_A12_Blue,Fill_A12_Thru_A12_Red,
track1_AR11,track2_AR11,Fill_A11_Thru_A11_Blue,Fill_A11_Thru_A11_Red,
track1_AR10,track2_AR10,Fill_A10_Thru_A10_Blue,Fill_A10_Thru_A10_Red,
track1_AR9,track2_AR9,Fill_A9_Thru_A9_Blue,Fill_A9_Thru_A9_Red,
track1_AR8,track2_AR8,Fill_A8_Thru_A8_Blue,Fill_A8_Thru_A8_Red,
track1_AR7,track2_AR7,Fill_A7_Thru_A7_Blue,Fill_A7_Thru_A7_Red,
track1_AR6,track2_AR6,Fill_A6_Thru_A6_Blue,Fill_A6_Thru_A6_Red,
track1_AR5,track2_AR5,Fill_A5_Thru_A5_Blue,Fill_A5_Thru_A5_Red,
track1_AR4,track2_AR4,Fill_A4_Thru_A4_Blue,Fill_A4_Thru_A4_Red,
track1_AR3,track2_AR3,Fill_A3_Thru_A3_Blue,Fill_A3_Thru_A3_Red,
track1_AR2,track2_AR2,Fill_A2_Thru_A2_Blue,Fill_A2_Thru_A2_Red,
track1_AR1,track2_AR1,Fill_A1_Thru_A1_Blue,Fill_A1_Thru_A1_Red,
track1_AR0,track2_AR0,Fill_AR0_Thru_AR0_Blue,Fill_AR0_Thru_AR0_Red
},"");
}
// End Formula

public override string LongName
{
// Display name reported through the LongName override.
get{ return "Bands";}
}

public override string Description
{
get{ return "";}
}

}
}
