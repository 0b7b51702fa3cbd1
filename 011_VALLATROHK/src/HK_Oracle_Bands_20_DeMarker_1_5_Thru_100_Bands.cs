/*
 * Builds a chart study from bar highs and lows. It computes twenty ratio series over windows of 5
 * to 100 bars, reduces each to a 0 or 1 flag, and draws the flags as twenty stacked horizontal
 * strips, with a bottom strip showing whether the sum of the flags rose or fell. Run does all the
 * work in one pass of series expressions. Each strip is a pair of boundary lines at fixed heights
 * with two fills whose conditions are opposites, so the strip's brush shows the state. Only the
 * boundary lines and fills are returned; the ratios, flags, their sum and the band heights serve
 * only as inputs.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK;

[UserCategory("HK")]
public class HK_Oracle_Bands_20_DeMarker_1_5_Thru_100_Bands : FormulaBase
{
	public HK_Oracle_Bands_20_DeMarker_1_5_Thru_100_Bands()
	{
	}

	/// <summary>
	/// Computes every series from the provider's bars and returns them in one package. The work
	/// runs in order: ratios, then flags, then their sum, then band heights, then each strip's
	/// lines and fills.
	/// </summary>
	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
	{
		// Set first, because every expression below starts from H and L, and those are read after
		// this assignment.
		DataProvider = DP;
		// A is the rise in the high from the previous bar, or 0 when the high did not rise. For
		// example, highs of 10 then 12 give 2, and 12 then 11 give 0.
		var A = 	IF(H>REF(H,1), H-REF(H,1),0);A.Name="A";
// B is the drop in the low from the previous bar, taken whenever the low did not rise. Lows of 8
// then 7 give 1, an unchanged low gives 0, and a higher low gives 0 through the first branch. Both
// A and B are therefore never negative.
var B = 	IF(L>REF(L,1), 0,REF(L,1)-L);B.Name="B";
// Each D series is 100 times the average of A over its window, divided by the sum of the averages
// of A and B, so it lies between 0 and 100. For example, MA(A,5)=3 and MA(B,5)=1 give 75. The
// window grows by 5 per series, from 5 bars in D1 to 100 bars in D20. If a window holds no rising
// high and no falling low, both averages are 0 and the denominator is 0.
var D1 =	100*(MA(A,5)/(MA(A,5)+MA(B,5)));D1.Name="D1";	D1.SetAttrs("ColorGreen");
var D2 =	100*(MA(A,10)/(MA(A,10)+MA(B,10)));D2.Name="D2";	D2.SetAttrs("ColorGreen");
var D3 =	100*(MA(A,15)/(MA(A,15)+MA(B,15)));D3.Name="D3";	D3.SetAttrs("ColorGreen");
var D4 =	100*(MA(A,20)/(MA(A,20)+MA(B,20)));D4.Name="D4";	D4.SetAttrs("ColorGreen");
var D5 =	100*(MA(A,25)/(MA(A,25)+MA(B,25)));D5.Name="D5";	D5.SetAttrs("ColorGreen");
var D6 =	100*(MA(A,30)/(MA(A,30)+MA(B,30)));D6.Name="D6";	D6.SetAttrs("ColorGreen");
var D7 =	100*(MA(A,35)/(MA(A,35)+MA(B,35)));D7.Name="D7";	D7.SetAttrs("ColorGreen");
var D8 =	100*(MA(A,40)/(MA(A,40)+MA(B,40)));D8.Name="D8";	D8.SetAttrs("ColorGreen");
var D9 =	100*(MA(A,45)/(MA(A,45)+MA(B,45)));D9.Name="D9";	D9.SetAttrs("ColorGreen");
var D10 =	100*(MA(A,50)/(MA(A,50)+MA(B,50)));D10.Name="D10";	D10.SetAttrs("ColorGreen");
var D11 =	100*(MA(A,55)/(MA(A,55)+MA(B,55)));D11.Name="D11";	D11.SetAttrs("ColorGreen");
var D12 =	100*(MA(A,60)/(MA(A,60)+MA(B,60)));D12.Name="D12";	D12.SetAttrs("ColorGreen");
var D13 =	100*(MA(A,65)/(MA(A,65)+MA(B,65)));D13.Name="D13";	D13.SetAttrs("ColorGreen");
var D14 =	100*(MA(A,70)/(MA(A,70)+MA(B,70)));D14.Name="D14";	D14.SetAttrs("ColorGreen");
var D15 =	100*(MA(A,75)/(MA(A,75)+MA(B,75)));D15.Name="D15";	D15.SetAttrs("ColorGreen");
var D16 =	100*(MA(A,80)/(MA(A,80)+MA(B,80)));D16.Name="D16";	D16.SetAttrs("ColorGreen");
var D17 =	100*(MA(A,85)/(MA(A,85)+MA(B,85)));D17.Name="D17";	D17.SetAttrs("ColorGreen");
var D18 =	100*(MA(A,90)/(MA(A,90)+MA(B,90)));D18.Name="D18";	D18.SetAttrs("ColorGreen");
var D19 =	100*(MA(A,95)/(MA(A,95)+MA(B,95)));D19.Name="D19";	D19.SetAttrs("ColorGreen");
var D20 =	100*(MA(A,100)/(MA(A,100)+MA(B,100)));D20.Name="D20";	D20.SetAttrs("ColorGreen");

// Each flag is 1 when its D series is at or above the midpoint 50, and 0 otherwise, so a D of
// exactly 50 counts as 1. A1 follows the 5-bar window and A20 the 100-bar window.
var A1 =	IF(D1>=50,1,0);A1.Name="A1";
var A2 =	IF(D2>=50,1,0);A2.Name="A2";
var A3 =	IF(D3>=50,1,0);A3.Name="A3";
var A4 =	IF(D4>=50,1,0);A4.Name="A4";
var A5 =	IF(D5>=50,1,0);A5.Name="A5";
var A6 =	IF(D6>=50,1,0);A6.Name="A6";
var A7 =	IF(D7>=50,1,0);A7.Name="A7";
var A8 =	IF(D8>=50,1,0);A8.Name="A8";
var A9 =	IF(D9>=50,1,0);A9.Name="A9";
var A10 =	IF(D10>=50,1,0);A10.Name="A10";
var A11 =	IF(D11>=50,1,0);A11.Name="A11";
var A12 =	IF(D12>=50,1,0);A12.Name="A12";
var A13 =	IF(D13>=50,1,0);A13.Name="A13";
var A14 =	IF(D14>=50,1,0);A14.Name="A14";
var A15 =	IF(D15>=50,1,0);A15.Name="A15";
var A16 =	IF(D16>=50,1,0);A16.Name="A16";				
var A17 =	IF(D17>=50,1,0);A17.Name="A17";					
var A18 =	IF(D18>=50,1,0);A18.Name="A18";					
var A19 =	IF(D19>=50,1,0);A19.Name="A19";					
var A20 =	IF(D20>=50,1,0);A20.Name="A20";					
				

// Total counts how many of the twenty windows are at or above 50, from 0 to 20. It reaches the
// chart only through the bottom strip, by its change from the previous bar.
var Total =A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
var TotalA = 	MA(Total,5);TotalA.Name="TotalA";	TotalA.SetAttrs("Width3,ColorRed");

// The band heights come from these three constants. BandWidth = (42 - 0) / 21 = 2, and each band
// steps down by 2 from highest, so band1 = 40, band2 = 38, and in general bandk = 42 - 2k.
// Changing width, lowest or highest moves every strip at once.
FormulaData width =21; width.Name="width";
FormulaData lowest=0; lowest.Name="lowest";
FormulaData highest=42; highest.Name="highest";
var BandWidth=(highest-lowest)/width;BandWidth.Name="BandWidth";
var band1 =highest-BandWidth;band1.Name="band1";
var band2 =band1-BandWidth;band2.Name="band2";
var band3 =band2-BandWidth;band3.Name="band3";
var band4 =band3-BandWidth;band4.Name="band4";
var band5 =band4-BandWidth;band5.Name="band5";
var band6 =band5-BandWidth;band6.Name="band6";
var band7 =band6-BandWidth;band7.Name="band7";
var band8 =band7-BandWidth;band8.Name="band8";
var band9 =band8-BandWidth;band9.Name="band9";
var band10 =band9-BandWidth;band10.Name="band10";
var band11 =band10-BandWidth;band11.Name="band11";
var band12 =band11-BandWidth;band12.Name="band12";
var band13 =band12-BandWidth;band13.Name="band13";
var band14 =band13-BandWidth;band14.Name="band14";
var band15 =band14-BandWidth;band15.Name="band15";
var band16 =band15-BandWidth;band16.Name="band16";
var band17 =band16-BandWidth;band17.Name="band17";
var band18 =band17-BandWidth;band18.Name="band18";
var band19 =band18-BandWidth;band19.Name="band19";
var band20 =band19-BandWidth;band20.Name="band20";
// band21 lands exactly on lowest (42 - 2*21 = 0), and band22 sits one step below it at -2. That
// leaves room for the Total strip beneath the twenty flag strips.
var band21 =band20-BandWidth;band21.Name="band21";
var band22 =band21-BandWidth;band22.Name="band22";


// Each strip uses two adjacent bands. The 100-bar flag A20 sits between band1 (40) and band2 (38),
// A19 between band2 and band3, and so on down to A1 between band20 (2) and band21 (0). When the
// flag is 1, track1 takes the upper band and track2 the lower; when it is 0 they swap, so the two
// lines always trace the same two heights.
var track1_AR20 =IF(A20==1,band1,band2);track1_AR20.Name="track1_AR20";track1_AR20.SetAttrs("width2,ColorBlack");
var track2_AR20 =IF(A20==1,band2,band1);track2_AR20.Name="track2_AR20";track2_AR20.SetAttrs("width2,ColorBlack");
// Both fills span the same pair of lines, one when A20 equals 1 and one when it equals 0. Since a
// flag is only ever 1 or 0, each bar gets one of the two brushes, and that brush shows the flag's
// state for the bar.
var track1_AR20_PCT =FILLRGN(A20== 1,track1_AR20,	track2_AR20);track1_AR20_PCT.SetAttrs("ExtendLR,Brush#FF0000FF");
var track2_AR20_PCT =FILLRGN(A20== 0,track1_AR20,	track2_AR20);track2_AR20_PCT.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR19 =IF(A19==1,band2,band3);track1_AR19.Name="track1_AR19";track1_AR19.SetAttrs("width2,ColorBlack");
var track2_AR19 =IF(A19==1,band3,band2);track2_AR19.Name="track2_AR19";track2_AR19.SetAttrs("width2,ColorBlack");
var track1_AR19_PCT =FILLRGN(A19== 1,track1_AR19,	track2_AR19);track1_AR19_PCT.SetAttrs("ExtendLR,Brush#FF0000FF");
var track2_AR19_PCT =FILLRGN(A19== 0,track1_AR19,	track2_AR19);track2_AR19_PCT.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR18 =IF(A18==1,band3,band4);track1_AR18.Name="track1_AR18";track1_AR18.SetAttrs("width2,ColorBlack");
var track2_AR18 =IF(A18==1,band4,band3);track2_AR18.Name="track2_AR18";track2_AR18.SetAttrs("width2,ColorBlack");
var track1_AR18_PCT =FILLRGN(A18== 1,track1_AR18,	track2_AR18);track1_AR18_PCT.SetAttrs("ExtendLR,Brush#FF0000FF");
var track2_AR18_PCT =FILLRGN(A18== 0,track1_AR18,	track2_AR18);track2_AR18_PCT.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR17 =IF(A17==1,band4,band5);track1_AR17.Name="track1_AR17";track1_AR17.SetAttrs("width2,ColorBlack");
var track2_AR17 =IF(A17==1,band5,band4);track2_AR17.Name="track2_AR17";track2_AR17.SetAttrs("width2,ColorBlack");
var track1_AR17_PCT =FILLRGN(A17== 1,track1_AR17,	track2_AR17);track1_AR17_PCT.SetAttrs("ExtendLR,Brush#FF0000FF");
var track2_AR17_PCT =FILLRGN(A17== 0,track1_AR17,	track2_AR17);track2_AR17_PCT.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR16 =IF(A16==1,band5,band6);track1_AR16.Name="track1_AR16";track1_AR16.SetAttrs("width2,ColorBlack");
var track2_AR16 =IF(A16==1,band6,band5);track2_AR16.Name="track2_AR16";track2_AR16.SetAttrs("width2,ColorBlack");
var track1_AR16_PCT =FILLRGN(A16== 1,track1_AR16,	track2_AR16);track1_AR16_PCT.SetAttrs("ExtendLR,Brush#FF0000FF");
var track2_AR16_PCT =FILLRGN(A16== 0,track1_AR16,	track2_AR16);track2_AR16_PCT.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR15 =IF(A15==1,band6,band7);track1_AR15.Name="track1_AR15";track1_AR15.SetAttrs("width2,ColorBlack");
var track2_AR15 =IF(A15==1,band7,band6);track2_AR15.Name="track2_AR15";track2_AR15.SetAttrs("width2,ColorBlack");
var track1_AR15_PCT =FILLRGN(A15== 1,track1_AR15,	track2_AR15);track1_AR15_PCT.SetAttrs("ExtendLR,Brush#FF0000FF");
var track2_AR15_PCT =FILLRGN(A15== 0,track1_AR15,	track2_AR15);track2_AR15_PCT.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR14 =IF(A14==1,band7,band8);track1_AR14.Name="track1_AR14";track1_AR14.SetAttrs("width2,ColorBlack");
var track2_AR14 =IF(A14==1,band8,band7);track2_AR14.Name="track2_AR14";track2_AR14.SetAttrs("width2,ColorBlack");
var track1_AR14_PCT =FILLRGN(A14== 1,track1_AR14,	track2_AR14);track1_AR14_PCT.SetAttrs("ExtendLR,Brush#FF0000FF");
var track2_AR14_PCT =FILLRGN(A14== 0,track1_AR14,	track2_AR14);track2_AR14_PCT.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR13 =IF(A13==1,band8,band9);track1_AR13.Name="track1_AR13";track1_AR13.SetAttrs("width2,ColorBlack");
var track2_AR13 =IF(A13==1,band9,band8);track2_AR13.Name="track2_AR13";track2_AR13.SetAttrs("width2,ColorBlack");
var track1_AR13_PCT =FILLRGN(A13== 1,track1_AR13,	track2_AR13);track1_AR13_PCT.SetAttrs("ExtendLR,Brush#FF0000FF");
var track2_AR13_PCT =FILLRGN(A13== 0,track1_AR13,	track2_AR13);track2_AR13_PCT.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR12 =IF(A12==1,band9,band10);track1_AR12.Name="track1_AR12";track1_AR12.SetAttrs("width2,ColorBlack");
var track2_AR12 =IF(A12==1,band10,band9);track2_AR12.Name="track2_AR12";track2_AR12.SetAttrs("width2,ColorBlack");
var track1_AR12_PCT =FILLRGN(A12== 1,track1_AR12,	track2_AR12);track1_AR12_PCT.SetAttrs("ExtendLR,Brush#FF0000FF");
var track2_AR12_PCT =FILLRGN(A12== 0,track1_AR12,	track2_AR12);track2_AR12_PCT.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR11 =IF(A11==1,band10,band11);track1_AR11.Name="track1_AR11";track1_AR11.SetAttrs("width2,ColorBlack");
var track2_AR11 =IF(A11==1,band11,band10);track2_AR11.Name="track2_AR11";track2_AR11.SetAttrs("width2,ColorBlack");
var track1_AR11_PCT =FILLRGN(A11== 1,track1_AR11,	track2_AR11);track1_AR11_PCT.SetAttrs("ExtendLR,Brush#FF0000FF");
var track2_AR11_PCT =FILLRGN(A11== 0,track1_AR11,	track2_AR11);track2_AR11_PCT.SetAttrs("ExtendLR,Brush#FFFF0000");
var track1_AR10 =IF(A10==1,band11,band12);track1_AR10.Name="track1_AR10";track1_AR10.SetAttrs("width2,ColorBlack");
var track2_AR10 =IF(A10==1,band12,band11);track2_AR10.Name="track2_AR10";track2_AR10.SetAttrs("width2,ColorBlack");
// From A10 downward (windows of 50 bars or fewer), the strips use a different pair of brushes than
// the ten longer-window strips above. The 1 and 0 pattern stays the same.
var track1_AR10_PCT =FILLRGN(A10== 1,track1_AR10,	track2_AR10);track1_AR10_PCT.SetAttrs("ExtendLR,Brush#FF00FFFF");
var track2_AR10_PCT =FILLRGN(A10== 0,track1_AR10,	track2_AR10);track2_AR10_PCT.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR9 =IF(A9==1,band12,band13);track1_AR9.Name="track1_AR9";track1_AR9.SetAttrs("width2,ColorBlack");
var track2_AR9 =IF(A9==1,band13,band12);track2_AR9.Name="track2_AR9";track2_AR9.SetAttrs("width2,ColorBlack");
var track1_AR9_PCT =FILLRGN(A9== 1,track1_AR9,	track2_AR9);track1_AR9_PCT.SetAttrs("ExtendLR,Brush#FF00FFFF");
var track2_AR9_PCT =FILLRGN(A9== 0,track1_AR9,	track2_AR9);track2_AR9_PCT.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR8 =IF(A8==1,band13,band14);track1_AR8.Name="track1_AR8";track1_AR8.SetAttrs("width2,ColorBlack");
var track2_AR8 =IF(A8==1,band14,band13);track2_AR8.Name="track2_AR8";track2_AR8.SetAttrs("width2,ColorBlack");
var track1_AR8_PCT =FILLRGN(A8== 1,track1_AR8,	track2_AR8);track1_AR8_PCT.SetAttrs("ExtendLR,Brush#FF00FFFF");
var track2_AR8_PCT =FILLRGN(A8== 0,track1_AR8,	track2_AR8);track2_AR8_PCT.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR7 =IF(A7==1,band14,band15);track1_AR7.Name="track1_AR7";track1_AR7.SetAttrs("width2,ColorBlack");
var track2_AR7 =IF(A7==1,band15,band14);track2_AR7.Name="track2_AR7";track2_AR7.SetAttrs("width2,ColorBlack");
var track1_AR7_PCT =FILLRGN(A7== 1,track1_AR7,	track2_AR7);track1_AR7_PCT.SetAttrs("ExtendLR,Brush#FF00FFFF");
var track2_AR7_PCT =FILLRGN(A7== 0,track1_AR7,	track2_AR7);track2_AR7_PCT.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR6 =IF(A6==1,band15,band16);track1_AR6.Name="track1_AR6";track1_AR6.SetAttrs("width2,ColorBlack");
var track2_AR6 =IF(A6==1,band16,band15);track2_AR6.Name="track2_AR6";track2_AR6.SetAttrs("width2,ColorBlack");
var track1_AR6_PCT =FILLRGN(A6== 1,track1_AR6,	track2_AR6);track1_AR6_PCT.SetAttrs("ExtendLR,Brush#FF00FFFF");
var track2_AR6_PCT =FILLRGN(A6== 0,track1_AR6,	track2_AR6);track2_AR6_PCT.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR5 =IF(A5==1,band16,band17);track1_AR5.Name="track1_AR5";track1_AR5.SetAttrs("width2,ColorBlack");
var track2_AR5 =IF(A5==1,band17,band16);track2_AR5.Name="track2_AR5";track2_AR5.SetAttrs("width2,ColorBlack");
var track1_AR5_PCT =FILLRGN(A5== 1,track1_AR5,	track2_AR5);track1_AR5_PCT.SetAttrs("ExtendLR,Brush#FF00FFFF");
var track2_AR5_PCT =FILLRGN(A5== 0,track1_AR5,	track2_AR5);track2_AR5_PCT.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR4 =IF(A4==1,band17,band18);track1_AR4.Name="track1_AR4";track1_AR4.SetAttrs("width2,ColorBlack");
var track2_AR4 =IF(A4==1,band18,band17);track2_AR4.Name="track2_AR4";track2_AR4.SetAttrs("width2,ColorBlack");
var track1_AR4_PCT =FILLRGN(A4== 1,track1_AR4,	track2_AR4);track1_AR4_PCT.SetAttrs("ExtendLR,Brush#FF00FFFF");
var track2_AR4_PCT =FILLRGN(A4== 0,track1_AR4,	track2_AR4);track2_AR4_PCT.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR3 =IF(A3==1,band18,band19);track1_AR3.Name="track1_AR3";track1_AR3.SetAttrs("width2,ColorBlack");
var track2_AR3 =IF(A3==1,band19,band18);track2_AR3.Name="track2_AR3";track2_AR3.SetAttrs("width2,ColorBlack");
var track1_AR3_PCT =FILLRGN(A3== 1,track1_AR3,	track2_AR3);track1_AR3_PCT.SetAttrs("ExtendLR,Brush#FF00FFFF");
var track2_AR3_PCT =FILLRGN(A3== 0,track1_AR3,	track2_AR3);track2_AR3_PCT.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR2 =IF(A2==1,band19,band20);track1_AR2.Name="track1_AR2";track1_AR2.SetAttrs("width2,ColorBlack");
var track2_AR2 =IF(A2==1,band20,band19);track2_AR2.Name="track2_AR2";track2_AR2.SetAttrs("width2,ColorBlack");
var track1_AR2_PCT =FILLRGN(A2== 1,track1_AR2,	track2_AR2);track1_AR2_PCT.SetAttrs("ExtendLR,Brush#FF00FFFF");
var track2_AR2_PCT =FILLRGN(A2== 0,track1_AR2,	track2_AR2);track2_AR2_PCT.SetAttrs("ExtendLR,Brush#FFFF00FF");
var track1_AR1 =IF(A1==1,band20,band21);track1_AR1.Name="track1_AR1";track1_AR1.SetAttrs("width2,ColorBlack");
var track2_AR1 =IF(A1==1,band21,band20);track2_AR1.Name="track2_AR1";track2_AR1.SetAttrs("width2,ColorBlack");
var track1_AR1_PCT =FILLRGN(A1== 1,track1_AR1,	track2_AR1);track1_AR1_PCT.SetAttrs("ExtendLR,Brush#FF00FFFF");
var track2_AR1_PCT =FILLRGN(A1== 0,track1_AR1,	track2_AR1);track2_AR1_PCT.SetAttrs("ExtendLR,Brush#FFFF00FF");
// The bottom strip, between band21 (0) and band22 (-2), follows Total rather than a single flag.
// It takes the first arrangement when Total is at or above its value on the previous bar, so an
// unchanged count is treated like a rise. For example, Total going from 12 to 12 or from 12 to 14
// gives the first state, and 12 to 9 gives the second.
var track1_AR0 =IF(Total>=REF(Total,1),band21,band22);track1_AR0.Name="track1_AR0";track1_AR0.SetAttrs("width2,ColorBlack");
var track2_AR0 =IF(Total>=REF(Total,1),band22,band21);track2_AR0.Name="track2_AR0";track2_AR0.SetAttrs("width2,ColorBlack");
// The conditions Total >= previous and Total < previous are opposites, and this strip has its own
// pair of brushes, distinct from both flag-strip pairs.
var track1_AR0_PCT =FILLRGN(Total>= REF(Total,1),track1_AR0,	track2_AR0);track1_AR0_PCT.SetAttrs("ExtendLR,Brush#FF00FF00");
var track2_AR0_PCT =FILLRGN(Total< REF(Total,1),track1_AR0,	track2_AR0);track2_AR0_PCT.SetAttrs("ExtendLR,Brush#FF800000");

// Turns text display off for all 42 boundary lines, two per strip for 21 strips; the fills are not
// passed here.
SETTEXTVISIBLE(track1_AR1,false);		 SETTEXTVISIBLE(track2_AR1,false);		
SETTEXTVISIBLE(track1_AR2,false);		 SETTEXTVISIBLE(track2_AR2,false);		
SETTEXTVISIBLE(track1_AR3,false);		 SETTEXTVISIBLE(track2_AR3,false);		
SETTEXTVISIBLE(track1_AR4,false);		 SETTEXTVISIBLE(track2_AR4,false);		
SETTEXTVISIBLE(track1_AR5,false);		 SETTEXTVISIBLE(track2_AR5,false);		
SETTEXTVISIBLE(track1_AR6,false);		 SETTEXTVISIBLE(track2_AR6,false);		
SETTEXTVISIBLE(track1_AR7,false);		 SETTEXTVISIBLE(track2_AR7,false);		
SETTEXTVISIBLE(track1_AR8,false);		 SETTEXTVISIBLE(track2_AR8,false);		
SETTEXTVISIBLE(track1_AR9,false);		 SETTEXTVISIBLE(track2_AR9,false);		
SETTEXTVISIBLE(track1_AR10,false);		 SETTEXTVISIBLE(track2_AR10,false);		
SETTEXTVISIBLE(track1_AR11,false);		 SETTEXTVISIBLE(track2_AR11,false);		
SETTEXTVISIBLE(track1_AR12,false);		 SETTEXTVISIBLE(track2_AR12,false);		
SETTEXTVISIBLE(track1_AR13,false);		 SETTEXTVISIBLE(track2_AR13,false);		
SETTEXTVISIBLE(track1_AR14,false);		 SETTEXTVISIBLE(track2_AR14,false);		
SETTEXTVISIBLE(track1_AR15,false);		 SETTEXTVISIBLE(track2_AR15,false);		
SETTEXTVISIBLE(track1_AR16,false);		 SETTEXTVISIBLE(track2_AR16,false);		
SETTEXTVISIBLE(track1_AR17,false);		 SETTEXTVISIBLE(track2_AR17,false);		
SETTEXTVISIBLE(track1_AR18,false);		 SETTEXTVISIBLE(track2_AR18,false);
SETTEXTVISIBLE(track1_AR19,false);		 SETTEXTVISIBLE(track2_AR19,false);		
SETTEXTVISIBLE(track1_AR20,false);		 SETTEXTVISIBLE(track2_AR20,false);		
SETTEXTVISIBLE(track1_AR0,false);		 SETTEXTVISIBLE(track2_AR0,false);

		// The package holds 84 series, four per strip for 21 strips, listed from the 100-bar strip
		// at band1 down to the Total strip at band22. The D series, flags, Total, TotalA and the
		// bands are not in the array.
		return new FormulaPackage(new FormulaData[] {track1_AR20,track2_AR20,
			track1_AR20_PCT,track2_AR20_PCT,track1_AR19,track2_AR19,track1_AR19_PCT,track2_AR19_PCT,track1_AR18,
			track2_AR18,track1_AR18_PCT,track2_AR18_PCT,track1_AR17,track2_AR17,track1_AR17_PCT,track2_AR17_PCT,
			track1_AR16,track2_AR16,track1_AR16_PCT,track2_AR16_PCT,track1_AR15,track2_AR15,track1_AR15_PCT,
			track2_AR15_PCT,track1_AR14,track2_AR14,track1_AR14_PCT,track2_AR14_PCT,track1_AR13,track2_AR13,
			track1_AR13_PCT,track2_AR13_PCT,track1_AR12,track2_AR12,track1_AR12_PCT,track2_AR12_PCT,track1_AR11,
			track2_AR11,track1_AR11_PCT,track2_AR11_PCT,track1_AR10,track2_AR10,track1_AR10_PCT,track2_AR10_PCT,
			track1_AR9,track2_AR9,track1_AR9_PCT,track2_AR9_PCT,track1_AR8,track2_AR8,track1_AR8_PCT,track2_AR8_PCT,
			track1_AR7,track2_AR7,track1_AR7_PCT,track2_AR7_PCT,track1_AR6,track2_AR6,track1_AR6_PCT,track2_AR6_PCT,
			track1_AR5,track2_AR5,track1_AR5_PCT,track2_AR5_PCT,track1_AR4,track2_AR4,track1_AR4_PCT,track2_AR4_PCT,
			track1_AR3,track2_AR3,track1_AR3_PCT,track2_AR3_PCT,track1_AR2,track2_AR2,track1_AR2_PCT,track2_AR2_PCT,
			track1_AR1,track2_AR1,track1_AR1_PCT,track2_AR1_PCT,track1_AR0,track2_AR0,track1_AR0_PCT,track2_AR0_PCT}, "");
	}

	/// <summary>
	/// LongName returns the fixed label "Bands", and Description below returns an empty string.
	/// </summary>
	public override string LongName
	{
		get { return "Bands"; }
	}

	public override string Description
	{
		get { return ""; }
	}
}
