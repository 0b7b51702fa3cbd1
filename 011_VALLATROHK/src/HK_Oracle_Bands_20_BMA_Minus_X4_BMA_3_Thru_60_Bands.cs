/*
 * Builds a chart study of twenty-one stacked horizontal strips: one for each of twenty trend
 * comparisons, plus one for how their count changes. Run smooths the bar midpoint with 35 two-pole
 * Butterworth filters. It flags twenty pairs where a filter sits strictly above the filter of four
 * times its period, and sums the flags into Total (0 to 20). Fixed levels from 40 down to −2, two
 * apart, give each flag its own strip, with A20 at the top and A1 lowest. A last strip below zero
 * follows whether Total rose or fell since the previous bar. Each strip contributes two
 * hidden-label tracks and two fills to a single returned FormulaPackage.
 */
namespace VALLATRO.HK;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using Microsoft.VisualBasic;

/// <summary>
/// Files the study under the HK category. The class declares no fields, so everything Run draws is
/// rebuilt from the provider passed into each call.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_BMA_Minus_X4_BMA_3_Thru_60_Bands : FormulaBase
{
	public HK_Oracle_Bands_20_BMA_Minus_X4_BMA_3_Thru_60_Bands()
	{
	}

	/// <summary>
	/// Builds every series in one pass and hands them back. The order follows the data
	/// dependencies: filters, flags, count, levels, then strips from the top strip down to the
	/// bottom one.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Assigned before OPEN and CLOSE are first read, so the base-class price series used below
		// come from this call's provider.
		DataProvider = DP;
		// Every filter gets the same input, the bar midpoint (OPEN + CLOSE) / 2; for open 10 and
		// close 12 that is 11. B1 to B20 take periods 3 to 60 in steps of 3.
		FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 3.0);
		// Each Name labels its series with its own variable name; the same pattern repeats for
		// every named series below.
		B1.Name = "B1";
		FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 6.0);
		B2.Name = "B2";
		FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 9.0);
		B3.Name = "B3";
		FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 12.0);
		B4.Name = "B4";
		FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 15.0);
		B5.Name = "B5";
		FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 18.0);
		B6.Name = "B6";
		FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 21.0);
		B7.Name = "B7";
		FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 24.0);
		B8.Name = "B8";
		FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 27.0);
		B9.Name = "B9";
		FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 30.0);
		B10.Name = "B10";
		FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 33.0);
		B11.Name = "B11";
		FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 36.0);
		B12.Name = "B12";
		FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 39.0);
		B13.Name = "B13";
		FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 42.0);
		B14.Name = "B14";
		FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 45.0);
		B15.Name = "B15";
		FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 48.0);
		B16.Name = "B16";
		FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 51.0);
		B17.Name = "B17";
		FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 54.0);
		B18.Name = "B18";
		FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 57.0);
		B19.Name = "B19";
		FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 60.0);
		B20.Name = "B20";
		// From here on the step is 12 (72 to 240 for B21 to B35), so each long period is exactly
		// four times one short period: 72 = 4 × 18, up to 240 = 4 × 60.
		FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 72.0);
		B21.Name = "B21";
		FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 84.0);
		B22.Name = "B22";
		FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 96.0);
		B23.Name = "B23";
		FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 108.0);
		B24.Name = "B24";
		FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 120.0);
		B25.Name = "B25";
		FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 132.0);
		B26.Name = "B26";
		FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 144.0);
		B27.Name = "B27";
		FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 156.0);
		B28.Name = "B28";
		FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 168.0);
		B29.Name = "B29";
		FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 180.0);
		B30.Name = "B30";
		FormulaData B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 192.0);
		B31.Name = "B31";
		FormulaData B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 204.0);
		B32.Name = "B32";
		FormulaData B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 216.0);
		B33.Name = "B33";
		FormulaData B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 228.0);
		B34.Name = "B34";
		FormulaData B35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 240.0);
		B35.Name = "B35";
		// Each flag pairs a filter with the one of four times its period: A1 compares periods 3
		// and 12, A2 compares 6 and 24, A5 compares 15 and 60. The flag is 1 only when the shorter
		// filter is strictly above; equal values give 0.
		FormulaData A1 = FormulaBase.IF(B1 - B4 > 0.0, 1.0, 0.0);
		A1.Name = "A1";
		FormulaData A2 = FormulaBase.IF(B2 - B8 > 0.0, 1.0, 0.0);
		A2.Name = "A2";
		FormulaData A3 = FormulaBase.IF(B3 - B12 > 0.0, 1.0, 0.0);
		A3.Name = "A3";
		FormulaData A4 = FormulaBase.IF(B4 - B16 > 0.0, 1.0, 0.0);
		A4.Name = "A4";
		FormulaData A5 = FormulaBase.IF(B5 - B20 > 0.0, 1.0, 0.0);
		A5.Name = "A5";
		// From A6 on, the longer partner comes from the B21 to B35 set, since periods past 60 live
		// only there. B6 (18) meets B21 (72), and A20 meets B20 (60) with B35 (240).
		FormulaData A6 = FormulaBase.IF(B6 - B21 > 0.0, 1.0, 0.0);
		A6.Name = "A6";
		FormulaData A7 = FormulaBase.IF(B7 - B22 > 0.0, 1.0, 0.0);
		A7.Name = "A7";
		FormulaData A8 = FormulaBase.IF(B8 - B23 > 0.0, 1.0, 0.0);
		A8.Name = "A8";
		FormulaData A9 = FormulaBase.IF(B9 - B24 > 0.0, 1.0, 0.0);
		A9.Name = "A9";
		FormulaData A10 = FormulaBase.IF(B10 - B25 > 0.0, 1.0, 0.0);
		A10.Name = "A10";
		FormulaData A11 = FormulaBase.IF(B11 - B26 > 0.0, 1.0, 0.0);
		A11.Name = "A11";
		FormulaData A12 = FormulaBase.IF(B12 - B27 > 0.0, 1.0, 0.0);
		A12.Name = "A12";
		FormulaData A13 = FormulaBase.IF(B13 - B28 > 0.0, 1.0, 0.0);
		A13.Name = "A13";
		FormulaData A14 = FormulaBase.IF(B14 - B29 > 0.0, 1.0, 0.0);
		A14.Name = "A14";
		FormulaData A15 = FormulaBase.IF(B15 - B30 > 0.0, 1.0, 0.0);
		A15.Name = "A15";
		FormulaData A16 = FormulaBase.IF(B16 - B31 > 0.0, 1.0, 0.0);
		A16.Name = "A16";
		FormulaData A17 = FormulaBase.IF(B17 - B32 > 0.0, 1.0, 0.0);
		A17.Name = "A17";
		FormulaData A18 = FormulaBase.IF(B18 - B33 > 0.0, 1.0, 0.0);
		A18.Name = "A18";
		FormulaData A19 = FormulaBase.IF(B19 - B34 > 0.0, 1.0, 0.0);
		A19.Name = "A19";
		FormulaData A20 = FormulaBase.IF(B20 - B35 > 0.0, 1.0, 0.0);
		A20.Name = "A20";
		// Total counts how many of the twenty pairs have the shorter filter on top, so it ranges 0
		// to 20; fourteen flags at 1 give 14. Only this count, not the separate flags, drives the
		// bottom strip.
		FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
		Total.Name = "Total";
		// Style is given as one comma-separated attribute string, here a width and a line color.
		Total.SetAttrs("Width3,ColorBlack");
		FormulaData TOTALA = FormulaBase.MA(Total, 5.0);
		TOTALA.Name = "TotalA";
		TOTALA.SetAttrs("Width3,ColorRed");
		FormulaData width = 21.0;
		width.Name = "width";
		FormulaData lowest = 0.0;
		lowest.Name = "lowest";
		FormulaData highest = 42.0;
		highest.Name = "highest";
		// (42 − 0) / 21 = 2 is the spacing between neighbouring levels. Changing width, lowest or
		// highest moves every level derived below.
		FormulaData BandWidth = (highest - lowest) / width;
		BandWidth.Name = "BandWidth";
		// Levels step down from highest by BandWidth: band1 = 40, band2 = 38, and in general bandk
		// = 42 − 2k, so band21 = 0 and band22 = −2. Each pair of neighbouring levels bounds one
		// strip.
		FormulaData band1 = highest - BandWidth;
		band1.Name = "band1";
		FormulaData band2 = band1 - BandWidth;
		band2.Name = "band2";
		FormulaData band3 = band2 - BandWidth;
		band3.Name = "band3";
		FormulaData band4 = band3 - BandWidth;
		band4.Name = "band4";
		FormulaData band5 = band4 - BandWidth;
		band5.Name = "band5";
		FormulaData band6 = band5 - BandWidth;
		band6.Name = "band6";
		FormulaData band7 = band6 - BandWidth;
		band7.Name = "band7";
		FormulaData band8 = band7 - BandWidth;
		band8.Name = "band8";
		FormulaData band9 = band8 - BandWidth;
		band9.Name = "band9";
		FormulaData band10 = band9 - BandWidth;
		band10.Name = "band10";
		FormulaData band11 = band10 - BandWidth;
		band11.Name = "band11";
		FormulaData band12 = band11 - BandWidth;
		band12.Name = "band12";
		FormulaData band13 = band12 - BandWidth;
		band13.Name = "band13";
		FormulaData band14 = band13 - BandWidth;
		band14.Name = "band14";
		FormulaData band15 = band14 - BandWidth;
		band15.Name = "band15";
		FormulaData band16 = band15 - BandWidth;
		band16.Name = "band16";
		FormulaData band17 = band16 - BandWidth;
		band17.Name = "band17";
		FormulaData band18 = band17 - BandWidth;
		band18.Name = "band18";
		FormulaData band19 = band18 - BandWidth;
		band19.Name = "band19";
		FormulaData band20 = band19 - BandWidth;
		band20.Name = "band20";
		FormulaData band21 = band20 - BandWidth;
		band21.Name = "band21";
		// band22 at −2 is the only level below lowest; it forms the lower edge of the strip driven
		// by Total's direction.
		FormulaData band22 = band21 - BandWidth;
		band22.Name = "band22";
		// The top strip, between band1 (40) and band2 (38), shows A20. Both tracks always lie on
		// the same two levels; the flag only decides which one is upper. A20 = 1 puts track1 at 40
		// and track2 at 38, and A20 = 0 swaps them.
		FormulaData track1_AR20 = FormulaBase.IF(A20 == 1.0, band1, band2);
		track1_AR20.Name = "track1_AR20";
		// All track lines share this style string, and both tracks of every strip use it.
		track1_AR20.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20 = FormulaBase.IF(A20 == 1.0, band2, band1);
		track2_AR20.Name = "track2_AR20";
		track2_AR20.SetAttrs("width2,ColorBlack");
		// The two fills share one pair of tracks but carry complementary conditions, A20 == 1 and
		// A20 == 0. Because A20 is always exactly 0 or 1, one of the two applies on each bar, and
		// each fill has its own brush for its state.
		FormulaData AR20_ = FILLRGN(A20 == 1.0, track1_AR20, track2_AR20);
		AR20_.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AR20_2 = FILLRGN(A20 == 0.0, track1_AR20, track2_AR20);
		AR20_2.SetAttrs("ExtendLR,Brush#FFFF0000");
		// Each following flag sits one BandWidth lower. A19 lies between 38 and 36, A18 between 36
		// and 34, and in general An lies between band(21 − n) and band(22 − n).
		FormulaData track1_AR19 = FormulaBase.IF(A19 == 1.0, band2, band3);
		track1_AR19.Name = "track1_AR19";
		track1_AR19.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR19 = FormulaBase.IF(A19 == 1.0, band3, band2);
		track2_AR19.Name = "track2_AR19";
		track2_AR19.SetAttrs("width2,ColorBlack");
		FormulaData AR19_ = FILLRGN(A19 == 1.0, track1_AR19, track2_AR19);
		AR19_.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AR19_2 = FILLRGN(A19 == 0.0, track1_AR19, track2_AR19);
		AR19_2.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR18 = FormulaBase.IF(A18 == 1.0, band3, band4);
		track1_AR18.Name = "track1_AR18";
		track1_AR18.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR18 = FormulaBase.IF(A18 == 1.0, band4, band3);
		track2_AR18.Name = "track2_AR18";
		track2_AR18.SetAttrs("width2,ColorBlack");
		FormulaData AR18_ = FILLRGN(A18 == 1.0, track1_AR18, track2_AR18);
		AR18_.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AR18_2 = FILLRGN(A18 == 0.0, track1_AR18, track2_AR18);
		AR18_2.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR17 = FormulaBase.IF(A17 == 1.0, band4, band5);
		track1_AR17.Name = "track1_AR17";
		track1_AR17.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR17 = FormulaBase.IF(A17 == 1.0, band5, band4);
		track2_AR17.Name = "track2_AR17";
		track2_AR17.SetAttrs("width2,ColorBlack");
		FormulaData AR17_ = FILLRGN(A17 == 1.0, track1_AR17, track2_AR17);
		AR17_.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AR17_2 = FILLRGN(A17 == 0.0, track1_AR17, track2_AR17);
		AR17_2.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR16 = FormulaBase.IF(A16 == 1.0, band5, band6);
		track1_AR16.Name = "track1_AR16";
		track1_AR16.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR16 = FormulaBase.IF(A16 == 1.0, band6, band5);
		track2_AR16.Name = "track2_AR16";
		track2_AR16.SetAttrs("width2,ColorBlack");
		FormulaData AR16_ = FILLRGN(A16 == 1.0, track1_AR16, track2_AR16);
		AR16_.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AR16_2 = FILLRGN(A16 == 0.0, track1_AR16, track2_AR16);
		AR16_2.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR15 = FormulaBase.IF(A15 == 1.0, band6, band7);
		track1_AR15.Name = "track1_AR15";
		track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15 = FormulaBase.IF(A15 == 1.0, band7, band6);
		track2_AR15.Name = "track2_AR15";
		track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData AR15_ = FILLRGN(A15 == 1.0, track1_AR15, track2_AR15);
		AR15_.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AR15_2 = FILLRGN(A15 == 0.0, track1_AR15, track2_AR15);
		AR15_2.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR14 = FormulaBase.IF(A14 == 1.0, band7, band8);
		track1_AR14.Name = "track1_AR14";
		track1_AR14.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR14 = FormulaBase.IF(A14 == 1.0, band8, band7);
		track2_AR14.Name = "track2_AR14";
		track2_AR14.SetAttrs("width2,ColorBlack");
		FormulaData AR14_ = FILLRGN(A14 == 1.0, track1_AR14, track2_AR14);
		AR14_.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AR14_2 = FILLRGN(A14 == 0.0, track1_AR14, track2_AR14);
		AR14_2.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR13 = FormulaBase.IF(A13 == 1.0, band8, band9);
		track1_AR13.Name = "track1_AR13";
		track1_AR13.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR13 = FormulaBase.IF(A13 == 1.0, band9, band8);
		track2_AR13.Name = "track2_AR13";
		track2_AR13.SetAttrs("width2,ColorBlack");
		FormulaData AR13_ = FILLRGN(A13 == 1.0, track1_AR13, track2_AR13);
		AR13_.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AR13_2 = FILLRGN(A13 == 0.0, track1_AR13, track2_AR13);
		AR13_2.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR12 = FormulaBase.IF(A12 == 1.0, band9, band10);
		track1_AR12.Name = "track1_AR12";
		track1_AR12.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR12 = FormulaBase.IF(A12 == 1.0, band10, band9);
		track2_AR12.Name = "track2_AR12";
		track2_AR12.SetAttrs("width2,ColorBlack");
		FormulaData AR12_ = FILLRGN(A12 == 1.0, track1_AR12, track2_AR12);
		AR12_.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AR12_2 = FILLRGN(A12 == 0.0, track1_AR12, track2_AR12);
		AR12_2.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR11 = FormulaBase.IF(A11 == 1.0, band10, band11);
		track1_AR11.Name = "track1_AR11";
		track1_AR11.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR11 = FormulaBase.IF(A11 == 1.0, band11, band10);
		track2_AR11.Name = "track2_AR11";
		track2_AR11.SetAttrs("width2,ColorBlack");
		FormulaData AR11_ = FILLRGN(A11 == 1.0, track1_AR11, track2_AR11);
		AR11_.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AR11_2 = FILLRGN(A11 == 0.0, track1_AR11, track2_AR11);
		AR11_2.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR10 = FormulaBase.IF(A10 == 1.0, band11, band12);
		track1_AR10.Name = "track1_AR10";
		track1_AR10.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10 = FormulaBase.IF(A10 == 1.0, band12, band11);
		track2_AR10.Name = "track2_AR10";
		track2_AR10.SetAttrs("width2,ColorBlack");
		// From A10 downward the fills switch to a second brush pair, so strips A1 to A10 (periods
		// 3 to 30 against 12 to 120) differ in color from A11 to A20.
		FormulaData AR10_ = FILLRGN(A10 == 1.0, track1_AR10, track2_AR10);
		AR10_.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AR10_2 = FILLRGN(A10 == 0.0, track1_AR10, track2_AR10);
		AR10_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR9 = FormulaBase.IF(A9 == 1.0, band12, band13);
		track1_AR9.Name = "track1_AR9";
		track1_AR9.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR9 = FormulaBase.IF(A9 == 1.0, band13, band12);
		track2_AR9.Name = "track2_AR9";
		track2_AR9.SetAttrs("width2,ColorBlack");
		// Same complementary pair of conditions as the strips above, so one of the two brushes
		// covers this strip on every bar.
		FormulaData AR9_ = FILLRGN(A9 == 1.0, track1_AR9, track2_AR9);
		AR9_.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AR9_2 = FILLRGN(A9 == 0.0, track1_AR9, track2_AR9);
		AR9_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR8 = FormulaBase.IF(A8 == 1.0, band13, band14);
		track1_AR8.Name = "track1_AR8";
		track1_AR8.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR8 = FormulaBase.IF(A8 == 1.0, band14, band13);
		track2_AR8.Name = "track2_AR8";
		track2_AR8.SetAttrs("width2,ColorBlack");
		FormulaData AR8_ = FILLRGN(A8 == 1.0, track1_AR8, track2_AR8);
		AR8_.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AR8_2 = FILLRGN(A8 == 0.0, track1_AR8, track2_AR8);
		AR8_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR7 = FormulaBase.IF(A7 == 1.0, band14, band15);
		track1_AR7.Name = "track1_AR7";
		track1_AR7.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR7 = FormulaBase.IF(A7 == 1.0, band15, band14);
		track2_AR7.Name = "track2_AR7";
		track2_AR7.SetAttrs("width2,ColorBlack");
		FormulaData AR7_ = FILLRGN(A7 == 1.0, track1_AR7, track2_AR7);
		AR7_.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AR7_2 = FILLRGN(A7 == 0.0, track1_AR7, track2_AR7);
		AR7_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR6 = FormulaBase.IF(A6 == 1.0, band15, band16);
		track1_AR6.Name = "track1_AR6";
		track1_AR6.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR6 = FormulaBase.IF(A6 == 1.0, band16, band15);
		track2_AR6.Name = "track2_AR6";
		track2_AR6.SetAttrs("width2,ColorBlack");
		FormulaData AR6_ = FILLRGN(A6 == 1.0, track1_AR6, track2_AR6);
		AR6_.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AR6_2 = FILLRGN(A6 == 0.0, track1_AR6, track2_AR6);
		AR6_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		// A5 compares periods 15 and 60 and occupies the strip between band16 (10) and band17 (8).
		FormulaData track1_AR5 = FormulaBase.IF(A5 == 1.0, band16, band17);
		track1_AR5.Name = "track1_AR5";
		track1_AR5.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5 = FormulaBase.IF(A5 == 1.0, band17, band16);
		track2_AR5.Name = "track2_AR5";
		track2_AR5.SetAttrs("width2,ColorBlack");
		FormulaData AR5_ = FILLRGN(A5 == 1.0, track1_AR5, track2_AR5);
		AR5_.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AR5_2 = FILLRGN(A5 == 0.0, track1_AR5, track2_AR5);
		AR5_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR4 = FormulaBase.IF(A4 == 1.0, band17, band18);
		track1_AR4.Name = "track1_AR4";
		track1_AR4.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR4 = FormulaBase.IF(A4 == 1.0, band18, band17);
		track2_AR4.Name = "track2_AR4";
		track2_AR4.SetAttrs("width2,ColorBlack");
		FormulaData AR4_ = FILLRGN(A4 == 1.0, track1_AR4, track2_AR4);
		AR4_.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AR4_2 = FILLRGN(A4 == 0.0, track1_AR4, track2_AR4);
		AR4_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR3 = FormulaBase.IF(A3 == 1.0, band18, band19);
		track1_AR3.Name = "track1_AR3";
		track1_AR3.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR3 = FormulaBase.IF(A3 == 1.0, band19, band18);
		track2_AR3.Name = "track2_AR3";
		track2_AR3.SetAttrs("width2,ColorBlack");
		FormulaData AR3_ = FILLRGN(A3 == 1.0, track1_AR3, track2_AR3);
		AR3_.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AR3_2 = FILLRGN(A3 == 0.0, track1_AR3, track2_AR3);
		AR3_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR2 = FormulaBase.IF(A2 == 1.0, band19, band20);
		track1_AR2.Name = "track1_AR2";
		track1_AR2.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR2 = FormulaBase.IF(A2 == 1.0, band20, band19);
		track2_AR2.Name = "track2_AR2";
		track2_AR2.SetAttrs("width2,ColorBlack");
		FormulaData AR2_ = FILLRGN(A2 == 1.0, track1_AR2, track2_AR2);
		AR2_.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AR2_2 = FILLRGN(A2 == 0.0, track1_AR2, track2_AR2);
		AR2_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		// A1, the pair with the shortest periods (3 and 12), takes the lowest flag strip, from
		// band20 (2) down to band21 (0).
		FormulaData track1_AR1 = FormulaBase.IF(A1 == 1.0, band20, band21);
		track1_AR1.Name = "track1_AR1";
		track1_AR1.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR1 = FormulaBase.IF(A1 == 1.0, band21, band20);
		track2_AR1.Name = "track2_AR1";
		track2_AR1.SetAttrs("width2,ColorBlack");
		FormulaData AR1_ = FILLRGN(A1 == 1.0, track1_AR1, track2_AR1);
		AR1_.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AR1_2 = FILLRGN(A1 == 0.0, track1_AR1, track2_AR1);
		AR1_2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		// The bottom strip, from band21 (0) to band22 (−2), compares Total with its value one bar
		// back. The >= test treats an unchanged Total as a rise: 12 after 12 puts track1 on
		// band21, just as 13 after 12 would.
		FormulaData track1_AR0 = FormulaBase.IF(Total >= FormulaBase.REF(Total, 1.0), band21, band22);
		track1_AR0.Name = "track1_AR0";
		track1_AR0.SetAttrs("width2,ColorBlack");
		// Uses the same comparison as track1_AR0 with the levels swapped, so both tracks stay on 0
		// and −2 and only their order changes.
		FormulaData track2_AR0 = FormulaBase.IF(Total >= FormulaBase.REF(Total, 1.0), band22, band21);
		track2_AR0.Name = "track2_AR0";
		track2_AR0.SetAttrs("width2,ColorBlack");
		// BSL reduces the comparison to three states: 1 when Total rose, −1 when it fell, and 0
		// when it is unchanged. For example, 11 after 13 gives −1.
		FormulaData BSL = FormulaBase.IF(Total > FormulaBase.REF(Total, 1.0), 1.0, FormulaBase.IF(Total < FormulaBase.REF(Total, 1.0), -1.0, 0.0));
		BSL.Name = "BSL";
		// BSL == 1 & REF(BSL, 1) != 1 is true only on the first bar of a run of rises, and the
		// mirror term only on the first bar of a run of falls. This fill passes the start of a
		// rise as the first argument and the start of a fall as the second. Unchanged bars (BSL 0)
		// start neither kind of run.
		FormulaData AR0_ = FILLRGN(FormulaBase.BARSSINCEWITHRESET(BSL == 1.0 & FormulaBase.REF(BSL, 1.0) != 1.0, BSL == -1.0 & FormulaBase.REF(BSL, 1.0) != -1.0), track1_AR0, track2_AR0);
		AR0_.SetAttrs("ExtendLR,Brush#FF00FF00");
		// Mirrors the fill above with the arguments swapped, start of a fall first and start of a
		// rise second, so the two fills take opposite roles over the same strip, each with its own
		// brush.
		FormulaData AR0_2 = FILLRGN(FormulaBase.BARSSINCEWITHRESET(BSL == -1.0 & FormulaBase.REF(BSL, 1.0) != -1.0, BSL == 1.0 & FormulaBase.REF(BSL, 1.0) != 1.0), track1_AR0, track2_AR0);
		AR0_2.SetAttrs("ExtendLR,Brush#FF800000");
		// Hides the value labels of every track line. A track's value is only a fixed level such
		// as 40 or 38, not a reading taken from price.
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
		// The bottom strip's tracks are hidden in the same way as the flag strips' tracks.
		SETTEXTVISIBLE(track1_AR0, false);
		SETTEXTVISIBLE(track2_AR0, false);
		// Returns 84 series, four per strip: two tracks followed by their two fills. They run from
		// the top strip AR20 down to AR0. The filters, flags and Total feed these series but are
		// not returned themselves.
		return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, AR20_, AR20_2, track1_AR19, track2_AR19, AR19_, AR19_2, track1_AR18, track2_AR18, AR18_, AR18_2, track1_AR17, track2_AR17, AR17_, AR17_2, track1_AR16, track2_AR16, AR16_, AR16_2, track1_AR15, track2_AR15, AR15_, AR15_2, track1_AR14, track2_AR14, AR14_, AR14_2, track1_AR13, track2_AR13, AR13_, AR13_2, track1_AR12, track2_AR12, AR12_, AR12_2, track1_AR11, track2_AR11, AR11_, AR11_2, track1_AR10, track2_AR10, AR10_, AR10_2, track1_AR9, track2_AR9, AR9_, AR9_2, track1_AR8, track2_AR8, AR8_, AR8_2, track1_AR7, track2_AR7, AR7_, AR7_2, track1_AR6, track2_AR6, AR6_, AR6_2, track1_AR5, track2_AR5, AR5_, AR5_2, track1_AR4, track2_AR4, AR4_, AR4_2, track1_AR3, track2_AR3, AR3_, AR3_2, track1_AR2, track2_AR2, AR2_, AR2_2, track1_AR1, track2_AR1, AR1_, AR1_2, track1_AR0, track2_AR0, AR0_, AR0_2 }, "");
	}

	public override string LongName => "Bands";

	public override string Description => "";
}
