/*
 * Scores each bar by how many of twenty exponential averages a price-deviation series sits above,
 * and draws the result as a stack of two-state strips. The close's percent distance from its
 * 200-bar simple average is smoothed by EMAs with periods 3 to 60 in steps of 3. Each comparison
 * gives a 0/1 flag, and the flags are summed into a 0–20 total. Fixed band levels from 40 down to
 * -2 give each flag its own two-unit strip, with the slowest period on top, filled with one brush
 * when the flag is 1 and another when it is 0. A bottom strip tracks whether the total rose or
 * fell from the previous bar, and Run returns every track line and fill in one package, top strip
 * first.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Close_Vs_200_MA_20X_EMA_Binary : FormulaBase
{
	public HK_Close_Vs_200_MA_20X_EMA_Binary() : base()
	{
	}
	/// <summary>
	/// Builds every series in dependency order: deviation, EMAs, flags, total, band levels, then
	/// two tracks and two fills per strip. The returned package holds only tracks and fills, 21
	/// strips of four series each, so intermediate series such as B or Total are not drawn by
	/// themselves.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
	{
		// Assigned first, ahead of every use of CLOSE and the indicator functions below.
		DataProvider = DP;
		//----------------------------------------
		FormulaData A=SMA(CLOSE, 200);A.Name="A";
		// Percent distance of the close from its baseline, so the series is scale-free across
		// price levels. Worked example: a close of 110 against A of 100 gives (110-100)/100*100 =
		// 10, and a close of 90 gives -10.
		FormulaData B=(CLOSE - A) / A * 100;B.Name="B";B.SetAttrs("Width2,ColorGreen");
		// Bk uses period 3×k, so B1 is the fastest (3) and B20 the slowest (60). Changing one
		// period alters only that row's flag and strip, but it also shifts the total for every bar
		// where that flag flips.
		FormulaData B1=EMA(B, 3);B1.Name="B1";
		FormulaData B2=EMA(B, 6);B2.Name="B2";
		FormulaData B3=EMA(B, 9);B3.Name="B3";
		FormulaData B4=EMA(B, 12);B4.Name="B4";
		FormulaData B5=EMA(B, 15);B5.Name="B5";
		FormulaData B6=EMA(B, 18);B6.Name="B6";
		FormulaData B7=EMA(B, 21);B7.Name="B7";
		FormulaData B8=EMA(B, 24);B8.Name="B8";
		FormulaData B9=EMA(B, 27);B9.Name="B9";
		FormulaData B10=EMA(B, 30);B10.Name="B10";
		FormulaData B11=EMA(B, 33);B11.Name="B11";
		FormulaData B12=EMA(B, 36);B12.Name="B12";
		FormulaData B13=EMA(B, 39);B13.Name="B13";
		FormulaData B14=EMA(B, 42);B14.Name="B14";
		FormulaData B15=EMA(B, 45);B15.Name="B15";
		FormulaData B16=EMA(B, 48);B16.Name="B16";
		FormulaData B17=EMA(B, 51);B17.Name="B17";
		FormulaData B18=EMA(B, 54);B18.Name="B18";
		FormulaData B19=EMA(B, 57);B19.Name="B19";
		FormulaData B20=EMA(B, 60);B20.Name="B20";
		// Strict greater-than, so a bar where B exactly equals its EMA counts as 0. Worked
		// example: B of 10 with B1 of 8 gives A1 = 1, and B of 10 with B1 of 12 gives A1 = 0. IF
		// returns only 1 or 0 here, which the fills below rely on when they test == 1 and == 0.
		FormulaData A1=IF((B > B1), 1, 0);A1.Name="A1";
		FormulaData A2=IF((B > B2), 1, 0);A2.Name="A2";
		FormulaData A3=IF((B > B3), 1, 0);A3.Name="A3";
		FormulaData A4=IF((B > B4), 1, 0);A4.Name="A4";
		FormulaData A5=IF((B > B5), 1, 0);A5.Name="A5";
		FormulaData A6=IF((B > B6), 1, 0);A6.Name="A6";
		FormulaData A7=IF((B > B7), 1, 0);A7.Name="A7";
		FormulaData A8=IF((B > B8), 1, 0);A8.Name="A8";
		FormulaData A9=IF((B > B9), 1, 0);A9.Name="A9";
		FormulaData A10=IF((B > B10), 1, 0);A10.Name="A10";
		FormulaData A11=IF((B > B11), 1, 0);A11.Name="A11";
		FormulaData A12=IF((B > B12), 1, 0);A12.Name="A12";
		FormulaData A13=IF((B > B13), 1, 0);A13.Name="A13";
		FormulaData A14=IF((B > B14), 1, 0);A14.Name="A14";
		FormulaData A15=IF((B > B15), 1, 0);A15.Name="A15";
		FormulaData A16=IF((B > B16), 1, 0);A16.Name="A16";
		FormulaData A17=IF((B > B17), 1, 0);A17.Name="A17";
		FormulaData A18=IF((B > B18), 1, 0);A18.Name="A18";
		FormulaData A19=IF((B > B19), 1, 0);A19.Name="A19";
		FormulaData A20=IF((B > B20), 1, 0);A20.Name="A20";
		// Counts how many EMAs B is above, from 0 to 20. Worked example: if B is above only the
		// EMAs with periods 3 through 30, then A1 to A10 are 1 and Total is 10.
		FormulaData Total=(A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20);Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
		FormulaData TotalA=MA(Total, 5);TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");
		// The 0–42 range is split into 21 equal steps: 20 for the flag strips and 1 for the bottom
		// strip.
		FormulaData width=21;width.Name="width";
		FormulaData lowest=0;lowest.Name="lowest";
		FormulaData highest=42;highest.Name="highest";
		// (42 - 0) / 21 = 2, so every strip is two units tall and every band level is an even
		// integer.
		FormulaData BandWidth=(highest - lowest) / width;BandWidth.Name="BandWidth";
		// Each level is one BandWidth below the previous, so bandk = 42 - 2k: band1 = 40, band2 =
		// 38, band20 = 2, band21 = 0, band22 = -2. The 22 levels bound 21 strips. Changing
		// highest, lowest or width shifts every level together.
		FormulaData band1=highest - BandWidth;band1.Name="band1";
		FormulaData band2=band1 - BandWidth;band2.Name="band2";
		FormulaData band3=band2 - BandWidth;band3.Name="band3";
		FormulaData band4=band3 - BandWidth;band4.Name="band4";
		FormulaData band5=band4 - BandWidth;band5.Name="band5";
		FormulaData band6=band5 - BandWidth;band6.Name="band6";
		FormulaData band7=band6 - BandWidth;band7.Name="band7";
		FormulaData band8=band7 - BandWidth;band8.Name="band8";
		FormulaData band9=band8 - BandWidth;band9.Name="band9";
		FormulaData band10=band9 - BandWidth;band10.Name="band10";
		FormulaData band11=band10 - BandWidth;band11.Name="band11";
		FormulaData band12=band11 - BandWidth;band12.Name="band12";
		FormulaData band13=band12 - BandWidth;band13.Name="band13";
		FormulaData band14=band13 - BandWidth;band14.Name="band14";
		FormulaData band15=band14 - BandWidth;band15.Name="band15";
		FormulaData band16=band15 - BandWidth;band16.Name="band16";
		FormulaData band17=band16 - BandWidth;band17.Name="band17";
		FormulaData band18=band17 - BandWidth;band18.Name="band18";
		FormulaData band19=band18 - BandWidth;band19.Name="band19";
		FormulaData band20=band19 - BandWidth;band20.Name="band20";
		FormulaData band21=band20 - BandWidth;band21.Name="band21";
		FormulaData band22=band21 - BandWidth;band22.Name="band22";
		// The strip for A20, the slowest EMA, spans band1 to band2 (40 to 38). The flag decides
		// which level track1 takes, and track2 always takes the other. The pair therefore covers
		// the same strip on every bar, with track1 the upper edge when the flag is 1 and the lower
		// edge when it is 0.
		FormulaData track1_AR20=IF(A20 == 1, band1, band2);track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20=IF(A20 == 1, band2, band1);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
		// Both fills span the same two tracks with complementary conditions, A20 == 1 and A20 ==
		// 0. Because the flag is always 0 or 1, exactly one of the two conditions holds on each
		// bar, and the strip takes that fill's brush.
		FormulaData ExFill_AR20=FILLRGN(A20 == 1, track1_AR20, track2_AR20);ExFill_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData InFill_AR20=FILLRGN(A20 == 0, track1_AR20, track2_AR20);InFill_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
		// Each following row sits one band lower than the row above it. A19 spans band2 to band3
		// (38 to 36), and the pattern continues down to A1 at band20 to band21 (2 to 0).
		FormulaData track1_AR19=IF(A19 == 1, band2, band3);track1_AR19.Name="track1_AR19";track1_AR19.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR19=IF(A19 == 1, band3, band2);track2_AR19.Name="track2_AR19";track2_AR19.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR19=FILLRGN(A19 == 1, track1_AR19, track2_AR19);ExFill_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData InFill_AR19=FILLRGN(A19 == 0, track1_AR19, track2_AR19);InFill_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR18=IF(A18 == 1, band3, band4);track1_AR18.Name="track1_AR18";track1_AR18.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR18=IF(A18 == 1, band4, band3);track2_AR18.Name="track2_AR18";track2_AR18.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR18=FILLRGN(A18 == 1, track1_AR18, track2_AR18);ExFill_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData InFill_AR18=FILLRGN(A18 == 0, track1_AR18, track2_AR18);InFill_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR17=IF(A17 == 1, band4, band5);track1_AR17.Name="track1_AR17";track1_AR17.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR17=IF(A17 == 1, band5, band4);track2_AR17.Name="track2_AR17";track2_AR17.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR17=FILLRGN(A17 == 1, track1_AR17, track2_AR17);ExFill_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData InFill_AR17=FILLRGN(A17 == 0, track1_AR17, track2_AR17);InFill_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR16=IF(A16 == 1, band5, band6);track1_AR16.Name="track1_AR16";track1_AR16.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR16=IF(A16 == 1, band6, band5);track2_AR16.Name="track2_AR16";track2_AR16.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR16=FILLRGN(A16 == 1, track1_AR16, track2_AR16);ExFill_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData InFill_AR16=FILLRGN(A16 == 0, track1_AR16, track2_AR16);InFill_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR15=IF(A15 == 1, band6, band7);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15=IF(A15 == 1, band7, band6);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR15=FILLRGN(A15 == 1, track1_AR15, track2_AR15);ExFill_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData InFill_AR15=FILLRGN(A15 == 0, track1_AR15, track2_AR15);InFill_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR14=IF(A14 == 1, band7, band8);track1_AR14.Name="track1_AR14";track1_AR14.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR14=IF(A14 == 1, band8, band7);track2_AR14.Name="track2_AR14";track2_AR14.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR14=FILLRGN(A14 == 1, track1_AR14, track2_AR14);ExFill_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData InFill_AR14=FILLRGN(A14 == 0, track1_AR14, track2_AR14);InFill_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR13=IF(A13 == 1, band8, band9);track1_AR13.Name="track1_AR13";track1_AR13.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR13=IF(A13 == 1, band9, band8);track2_AR13.Name="track2_AR13";track2_AR13.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR13=FILLRGN(A13 == 1, track1_AR13, track2_AR13);ExFill_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData InFill_AR13=FILLRGN(A13 == 0, track1_AR13, track2_AR13);InFill_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR12=IF(A12 == 1, band9, band10);track1_AR12.Name="track1_AR12";track1_AR12.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR12=IF(A12 == 1, band10, band9);track2_AR12.Name="track2_AR12";track2_AR12.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR12=FILLRGN(A12 == 1, track1_AR12, track2_AR12);ExFill_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData InFill_AR12=FILLRGN(A12 == 0, track1_AR12, track2_AR12);InFill_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR11=IF(A11 == 1, band10, band11);track1_AR11.Name="track1_AR11";track1_AR11.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR11=IF(A11 == 1, band11, band10);track2_AR11.Name="track2_AR11";track2_AR11.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR11=FILLRGN(A11 == 1, track1_AR11, track2_AR11);ExFill_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData InFill_AR11=FILLRGN(A11 == 0, track1_AR11, track2_AR11);InFill_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR10=IF(A10 == 1, band11, band12);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10=IF(A10 == 1, band12, band11);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
		// From A10 downward the fills use a different pair of brush strings than rows A20 to A11.
		// This visually splits the stack into the slower half (periods 33 to 60) and the faster
		// half (periods 3 to 30).
		FormulaData ExFill_AR10=FILLRGN(A10 == 1, track1_AR10, track2_AR10);ExFill_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData InFill_AR10=FILLRGN(A10 == 0, track1_AR10, track2_AR10);InFill_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR9=IF(A9 == 1, band12, band13);track1_AR9.Name="track1_AR9";track1_AR9.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR9=IF(A9 == 1, band13, band12);track2_AR9.Name="track2_AR9";track2_AR9.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR9=FILLRGN(A9 == 1, track1_AR9, track2_AR9);ExFill_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData InFill_AR9=FILLRGN(A9 == 0, track1_AR9, track2_AR9);InFill_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR8=IF(A8 == 1, band13, band14);track1_AR8.Name="track1_AR8";track1_AR8.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR8=IF(A8 == 1, band14, band13);track2_AR8.Name="track2_AR8";track2_AR8.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR8=FILLRGN(A8 == 1, track1_AR8, track2_AR8);ExFill_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData InFill_AR8=FILLRGN(A8 == 0, track1_AR8, track2_AR8);InFill_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR7=IF(A7 == 1, band14, band15);track1_AR7.Name="track1_AR7";track1_AR7.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR7=IF(A7 == 1, band15, band14);track2_AR7.Name="track2_AR7";track2_AR7.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR7=FILLRGN(A7 == 1, track1_AR7, track2_AR7);ExFill_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData InFill_AR7=FILLRGN(A7 == 0, track1_AR7, track2_AR7);InFill_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR6=IF(A6 == 1, band15, band16);track1_AR6.Name="track1_AR6";track1_AR6.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR6=IF(A6 == 1, band16, band15);track2_AR6.Name="track2_AR6";track2_AR6.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR6=FILLRGN(A6 == 1, track1_AR6, track2_AR6);ExFill_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData InFill_AR6=FILLRGN(A6 == 0, track1_AR6, track2_AR6);InFill_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR5=IF(A5 == 1, band16, band17);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5=IF(A5 == 1, band17, band16);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR5=FILLRGN(A5 == 1, track1_AR5, track2_AR5);ExFill_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData InFill_AR5=FILLRGN(A5 == 0, track1_AR5, track2_AR5);InFill_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR4=IF(A4 == 1, band17, band18);track1_AR4.Name="track1_AR4";track1_AR4.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR4=IF(A4 == 1, band18, band17);track2_AR4.Name="track2_AR4";track2_AR4.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR4=FILLRGN(A4 == 1, track1_AR4, track2_AR4);ExFill_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData InFill_AR4=FILLRGN(A4 == 0, track1_AR4, track2_AR4);InFill_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR3=IF(A3 == 1, band18, band19);track1_AR3.Name="track1_AR3";track1_AR3.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR3=IF(A3 == 1, band19, band18);track2_AR3.Name="track2_AR3";track2_AR3.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR3=FILLRGN(A3 == 1, track1_AR3, track2_AR3);ExFill_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData InFill_AR3=FILLRGN(A3 == 0, track1_AR3, track2_AR3);InFill_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR2=IF(A2 == 1, band19, band20);track1_AR2.Name="track1_AR2";track1_AR2.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR2=IF(A2 == 1, band20, band19);track2_AR2.Name="track2_AR2";track2_AR2.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR2=FILLRGN(A2 == 1, track1_AR2, track2_AR2);ExFill_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData InFill_AR2=FILLRGN(A2 == 0, track1_AR2, track2_AR2);InFill_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		// A1 compares B with its fastest EMA (period 3) and is the lowest flag strip, from 2 down
		// to 0.
		FormulaData track1_AR1=IF(A1 == 1, band20, band21);track1_AR1.Name="track1_AR1";track1_AR1.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR1=IF(A1 == 1, band21, band20);track2_AR1.Name="track2_AR1";track2_AR1.SetAttrs("width2,ColorBlack");
		FormulaData ExFill_AR1=FILLRGN(A1 == 1, track1_AR1, track2_AR1);ExFill_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData InFill_AR1=FILLRGN(A1 == 0, track1_AR1, track2_AR1);InFill_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
		// The bottom strip lies between band21 (0) and band22 (-2) and follows the total instead
		// of a single flag. With >=, an unchanged total places track1 on top in the same way as a
		// rise.
		FormulaData track1_AR0=IF((Total >= REF(Total, 1)), band21, band22);track1_AR0.Name="track1_AR0";track1_AR0.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR0=IF((Total >= REF(Total, 1)), band22, band21);track2_AR0.Name="track2_AR0";track2_AR0.SetAttrs("width2,ColorBlack");
		// Three-state direction of the total: 1 when it rose, -1 when it fell, 0 when it is
		// unchanged. Worked example: totals 10 then 12 give 1, 12 then 12 give 0, and 12 then 9
		// give -1.
		FormulaData BSL=IF((Total > REF(Total, 1)), 1, IF((Total < REF(Total, 1)), -1, 0));BSL.Name="BSL";
		// The first argument is true on a bar where BSL becomes 1 after being anything else, which
		// is the start of a rise run. The second argument marks the start of a fall run in the
		// same way. The BARSSINCEWITHRESET result is then used as this fill's condition. Worked
		// example: for BSL values 0, 1, 1, -1, a rise run starts on the second bar and a fall run
		// starts on the fourth. A flat bar (0) starts neither kind of run.
		FormulaData ExFill_AR0=FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);ExFill_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
		// Same call as the fill above with the two arguments swapped, so fall starts take the
		// first position and rise starts the second.
		FormulaData InFill_AR0=FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);InFill_AR0.SetAttrs("ExtendLR,Brush#FF800000");
		// Only the 42 track lines are passed here, one pair per strip including the bottom strip.
		// The fill series are not passed.
		SETTEXTVISIBLE(track1_AR1, false);SETTEXTVISIBLE(track2_AR1, false);
		SETTEXTVISIBLE(track1_AR2, false);SETTEXTVISIBLE(track2_AR2, false);
		SETTEXTVISIBLE(track1_AR3, false);SETTEXTVISIBLE(track2_AR3, false);
		SETTEXTVISIBLE(track1_AR4, false);SETTEXTVISIBLE(track2_AR4, false);
		SETTEXTVISIBLE(track1_AR5, false);SETTEXTVISIBLE(track2_AR5, false);
		SETTEXTVISIBLE(track1_AR6, false);SETTEXTVISIBLE(track2_AR6, false);
		SETTEXTVISIBLE(track1_AR7, false);SETTEXTVISIBLE(track2_AR7, false);
		SETTEXTVISIBLE(track1_AR8, false);SETTEXTVISIBLE(track2_AR8, false);
		SETTEXTVISIBLE(track1_AR9, false);SETTEXTVISIBLE(track2_AR9, false);
		SETTEXTVISIBLE(track1_AR10, false);SETTEXTVISIBLE(track2_AR10, false);
		SETTEXTVISIBLE(track1_AR11, false);SETTEXTVISIBLE(track2_AR11, false);
		SETTEXTVISIBLE(track1_AR12, false);SETTEXTVISIBLE(track2_AR12, false);
		SETTEXTVISIBLE(track1_AR13, false);SETTEXTVISIBLE(track2_AR13, false);
		SETTEXTVISIBLE(track1_AR14, false);SETTEXTVISIBLE(track2_AR14, false);
		SETTEXTVISIBLE(track1_AR15, false);SETTEXTVISIBLE(track2_AR15, false);
		SETTEXTVISIBLE(track1_AR16, false);SETTEXTVISIBLE(track2_AR16, false);
		SETTEXTVISIBLE(track1_AR17, false);SETTEXTVISIBLE(track2_AR17, false);
		SETTEXTVISIBLE(track1_AR18, false);SETTEXTVISIBLE(track2_AR18, false);
		SETTEXTVISIBLE(track1_AR19, false);SETTEXTVISIBLE(track2_AR19, false);
		SETTEXTVISIBLE(track1_AR20, false);SETTEXTVISIBLE(track2_AR20, false);
		SETTEXTVISIBLE(track1_AR0, false);SETTEXTVISIBLE(track2_AR0, false);
		//----------------------------------------
		return new FormulaPackage(new FormulaData[]
		{
			track1_AR20,track2_AR20,ExFill_AR20,InFill_AR20,track1_AR19,track2_AR19,ExFill_AR19,InFill_AR19,
			track1_AR18,track2_AR18,ExFill_AR18,InFill_AR18,track1_AR17,track2_AR17,ExFill_AR17,InFill_AR17,
			track1_AR16,track2_AR16,ExFill_AR16,InFill_AR16,track1_AR15,track2_AR15,ExFill_AR15,InFill_AR15,
			track1_AR14,track2_AR14,ExFill_AR14,InFill_AR14,track1_AR13,track2_AR13,ExFill_AR13,InFill_AR13,
			track1_AR12,track2_AR12,ExFill_AR12,InFill_AR12,track1_AR11,track2_AR11,ExFill_AR11,InFill_AR11,
			track1_AR10,track2_AR10,ExFill_AR10,InFill_AR10,track1_AR9,track2_AR9,ExFill_AR9,InFill_AR9,
			track1_AR8,track2_AR8,ExFill_AR8,InFill_AR8,track1_AR7,track2_AR7,ExFill_AR7,InFill_AR7,
			track1_AR6,track2_AR6,ExFill_AR6,InFill_AR6,track1_AR5,track2_AR5,ExFill_AR5,InFill_AR5,
			track1_AR4,track2_AR4,ExFill_AR4,InFill_AR4,track1_AR3,track2_AR3,ExFill_AR3,InFill_AR3,
			track1_AR2,track2_AR2,ExFill_AR2,InFill_AR2,track1_AR1,track2_AR1,ExFill_AR1,InFill_AR1,
			track1_AR0,track2_AR0,ExFill_AR0,InFill_AR0
		},"");
	}

	/// <summary>
	/// Display name that the platform reads for this formula.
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
