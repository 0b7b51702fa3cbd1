/*
 * Builds a chart of stacked horizontal strips, each showing a per-bar binary state. Run takes the
 * stochastic RSI of the close at twenty periods, 4 to 80 in steps of 4, and turns each into a 0/1
 * flag at the 0.5 midpoint. It also sums the flags into Total. A fixed ladder of levels 2 units
 * apart gives each flag its own strip, with the longest period on top and the shortest just above
 * zero. One more strip below zero shows whether Total rose or held against the previous bar. For
 * each strip, two track lines swap places with the state and two complementary fills paint it, and
 * only these tracks and fills are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
/// <summary>
/// Registers the indicator under the HK user category; the class declares no fields, so each Run
/// builds its whole output again from the provider it is given.
/// </summary>
[JalveVel.Edge.UserCategoryAttribute("HK")]
public class HK_Oracle_Bands_20_StochRSI_4_Thru_80_Bands : FormulaBase {
	
	/// <summary>
	/// Adds nothing to the base constructor; all the work happens in Run.
	/// </summary>
	public HK_Oracle_Bands_20_StochRSI_4_Thru_80_Bands() : base() {
		
	}
	
	/// <summary>
	/// Returns 84 series, four for each of 21 rows: the flag rows 20 down to 1 and the Total row 0.
	/// Every value is derived from the close through the provider, with no input beyond it.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP) {
		// Set before any series expression is built, because CLOSE, RSI, LLV, HHV and the rest
		// draw their bars through this provider.
		base.DataProvider = DP;
		// Each of the twenty blocks pairs an RSI of the close with a stochastic scaling of that
		// RSI over a lookback equal to its own period; block k uses period 4·k, so the periods run
		// 4, 8, 12 and on up to 80.
		FormulaData WRSI1 = RSI(CLOSE, 4);;
		WRSI1.Name = "WRSI1";
		// Places the current RSI between the low and high that LLV and HHV return over 4 bars: 0
		// at the low, 1 at the high. For example, with a low of 30, a high of 60 and an RSI of 40,
		// the value is (40−30)/(60−30) ≈ 0.33. A flat window makes the denominator zero, so that
		// bar's result rests on how FormulaData divides by zero.
		FormulaData STOCHRSI1 = (WRSI1-LLV(WRSI1, 4))/(HHV(WRSI1, 4)-LLV(WRSI1, 4));;
		STOCHRSI1.Name = "STOCHRSI1";
		// Same construction with period 8; the blocks differ only in period, so changing the set
		// of periods means changing the RSI pair, its flag, its band pair and its drawing row
		// together.
		FormulaData WRSI2 = RSI(CLOSE, 8);;
		WRSI2.Name = "WRSI2";
		FormulaData STOCHRSI2 = (WRSI2-LLV(WRSI2, 8))/(HHV(WRSI2, 8)-LLV(WRSI2, 8));;
		STOCHRSI2.Name = "STOCHRSI2";
		FormulaData WRSI3 = RSI(CLOSE, 12);;
		WRSI3.Name = "WRSI3";
		FormulaData STOCHRSI3 = (WRSI3-LLV(WRSI3, 12))/(HHV(WRSI3, 12)-LLV(WRSI3, 12));;
		STOCHRSI3.Name = "STOCHRSI3";
		FormulaData WRSI4 = RSI(CLOSE, 16);;
		WRSI4.Name = "WRSI4";
		FormulaData STOCHRSI4 = (WRSI4-LLV(WRSI4, 16))/(HHV(WRSI4, 16)-LLV(WRSI4, 16));;
		STOCHRSI4.Name = "STOCHRSI4";
		FormulaData WRSI5 = RSI(CLOSE, 20);;
		WRSI5.Name = "WRSI5";
		FormulaData STOCHRSI5 = (WRSI5-LLV(WRSI5, 20))/(HHV(WRSI5, 20)-LLV(WRSI5, 20));;
		STOCHRSI5.Name = "STOCHRSI5";
		FormulaData WRSI6 = RSI(CLOSE, 24);;
		WRSI6.Name = "WRSI6";
		FormulaData STOCHRSI6 = (WRSI6-LLV(WRSI6, 24))/(HHV(WRSI6, 24)-LLV(WRSI6, 24));;
		STOCHRSI6.Name = "STOCHRSI6";
		FormulaData WRSI7 = RSI(CLOSE, 28);;
		WRSI7.Name = "WRSI7";
		FormulaData STOCHRSI7 = (WRSI7-LLV(WRSI7, 28))/(HHV(WRSI7, 28)-LLV(WRSI7, 28));;
		STOCHRSI7.Name = "STOCHRSI7";
		FormulaData WRSI8 = RSI(CLOSE, 32);;
		WRSI8.Name = "WRSI8";
		FormulaData STOCHRSI8 = (WRSI8-LLV(WRSI8, 32))/(HHV(WRSI8, 32)-LLV(WRSI8, 32));;
		STOCHRSI8.Name = "STOCHRSI8";
		FormulaData WRSI9 = RSI(CLOSE, 36);;
		WRSI9.Name = "WRSI9";
		FormulaData STOCHRSI9 = (WRSI9-LLV(WRSI9, 36))/(HHV(WRSI9, 36)-LLV(WRSI9, 36));;
		STOCHRSI9.Name = "STOCHRSI9";
		FormulaData WRSI10 = RSI(CLOSE, 40);;
		WRSI10.Name = "WRSI10";
		FormulaData STOCHRSI10 = (WRSI10-LLV(WRSI10, 40))/(HHV(WRSI10, 40)-LLV(WRSI10, 40));;
		STOCHRSI10.Name = "STOCHRSI10";
		FormulaData WRSI11 = RSI(CLOSE, 44);;
		WRSI11.Name = "WRSI11";
		FormulaData STOCHRSI11 = (WRSI11-LLV(WRSI11, 44))/(HHV(WRSI11, 44)-LLV(WRSI11, 44));;
		STOCHRSI11.Name = "STOCHRSI11";
		FormulaData WRSI12 = RSI(CLOSE, 48);;
		WRSI12.Name = "WRSI12";
		FormulaData STOCHRSI12 = (WRSI12-LLV(WRSI12, 48))/(HHV(WRSI12, 48)-LLV(WRSI12, 48));;
		STOCHRSI12.Name = "STOCHRSI12";
		FormulaData WRSI13 = RSI(CLOSE, 52);;
		WRSI13.Name = "WRSI13";
		FormulaData STOCHRSI13 = (WRSI13-LLV(WRSI13, 52))/(HHV(WRSI13, 52)-LLV(WRSI13, 52));;
		STOCHRSI13.Name = "STOCHRSI13";
		FormulaData WRSI14 = RSI(CLOSE, 56);;
		WRSI14.Name = "WRSI14";
		FormulaData STOCHRSI14 = (WRSI14-LLV(WRSI14, 56))/(HHV(WRSI14, 56)-LLV(WRSI14, 56));;
		STOCHRSI14.Name = "STOCHRSI14";
		FormulaData WRSI15 = RSI(CLOSE, 60);;
		WRSI15.Name = "WRSI15";
		FormulaData STOCHRSI15 = (WRSI15-LLV(WRSI15, 60))/(HHV(WRSI15, 60)-LLV(WRSI15, 60));;
		STOCHRSI15.Name = "STOCHRSI15";
		FormulaData WRSI16 = RSI(CLOSE, 64);;
		WRSI16.Name = "WRSI16";
		FormulaData STOCHRSI16 = (WRSI16-LLV(WRSI16, 64))/(HHV(WRSI16, 64)-LLV(WRSI16, 64));;
		STOCHRSI16.Name = "STOCHRSI16";
		FormulaData WRSI17 = RSI(CLOSE, 68);;
		WRSI17.Name = "WRSI17";
		FormulaData STOCHRSI17 = (WRSI17-LLV(WRSI17, 68))/(HHV(WRSI17, 68)-LLV(WRSI17, 68));;
		STOCHRSI17.Name = "STOCHRSI17";
		FormulaData WRSI18 = RSI(CLOSE, 72);;
		WRSI18.Name = "WRSI18";
		FormulaData STOCHRSI18 = (WRSI18-LLV(WRSI18, 72))/(HHV(WRSI18, 72)-LLV(WRSI18, 72));;
		STOCHRSI18.Name = "STOCHRSI18";
		FormulaData WRSI19 = RSI(CLOSE, 76);;
		WRSI19.Name = "WRSI19";
		FormulaData STOCHRSI19 = (WRSI19-LLV(WRSI19, 76))/(HHV(WRSI19, 76)-LLV(WRSI19, 76));;
		STOCHRSI19.Name = "STOCHRSI19";
		// The longest lookback, 80, feeds A20, which is drawn in the top strip.
		FormulaData WRSI20 = RSI(CLOSE, 80);;
		WRSI20.Name = "WRSI20";
		FormulaData STOCHRSI20 = (WRSI20-LLV(WRSI20, 80))/(HHV(WRSI20, 80)-LLV(WRSI20, 80));;
		STOCHRSI20.Name = "STOCHRSI20";
		// A flag is 1 when its stochastic RSI is at or above 0.5 and 0 otherwise, so a value of
		// exactly 0.5 counts as 1. A1 comes from the 4-period series and A20 from the 80-period
		// one, and the index follows the period order.
		FormulaData A1 = IF(STOCHRSI1 >= 0.5, 1, 0);;
		A1.Name = "A1";
		FormulaData A2 = IF(STOCHRSI2 >= 0.5, 1, 0);;
		A2.Name = "A2";
		FormulaData A3 = IF(STOCHRSI3 >= 0.5, 1, 0);;
		A3.Name = "A3";
		FormulaData A4 = IF(STOCHRSI4 >= 0.5, 1, 0);;
		A4.Name = "A4";
		FormulaData A5 = IF(STOCHRSI5 >= 0.5, 1, 0);;
		A5.Name = "A5";
		FormulaData A6 = IF(STOCHRSI6 >= 0.5, 1, 0);;
		A6.Name = "A6";
		FormulaData A7 = IF(STOCHRSI7 >= 0.5, 1, 0);;
		A7.Name = "A7";
		FormulaData A8 = IF(STOCHRSI8 >= 0.5, 1, 0);;
		A8.Name = "A8";
		FormulaData A9 = IF(STOCHRSI9 >= 0.5, 1, 0);;
		A9.Name = "A9";
		FormulaData A10 = IF(STOCHRSI10 >= 0.5, 1, 0);;
		A10.Name = "A10";
		FormulaData A11 = IF(STOCHRSI11 >= 0.5, 1, 0);;
		A11.Name = "A11";
		FormulaData A12 = IF(STOCHRSI12 >= 0.5, 1, 0);;
		A12.Name = "A12";
		FormulaData A13 = IF(STOCHRSI13 >= 0.5, 1, 0);;
		A13.Name = "A13";
		FormulaData A14 = IF(STOCHRSI14 >= 0.5, 1, 0);;
		A14.Name = "A14";
		FormulaData A15 = IF(STOCHRSI15 >= 0.5, 1, 0);;
		A15.Name = "A15";
		FormulaData A16 = IF(STOCHRSI16 >= 0.5, 1, 0);;
		A16.Name = "A16";
		FormulaData A17 = IF(STOCHRSI17 >= 0.5, 1, 0);;
		A17.Name = "A17";
		FormulaData A18 = IF(STOCHRSI18 >= 0.5, 1, 0);;
		A18.Name = "A18";
		FormulaData A19 = IF(STOCHRSI19 >= 0.5, 1, 0);;
		A19.Name = "A19";
		FormulaData A20 = IF(STOCHRSI20 >= 0.5, 1, 0);;
		A20.Name = "A20";
		// Counts how many of the twenty flags are 1 on a bar, from 0 to 20; with 13 flags at 1,
		// Total is 13. In the returned output it appears only through the bottom row, which
		// compares it with the previous bar.
		FormulaData Total = (A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20);;
		Total.Name = "Total";
		Total.SetAttrs("Width3,ColorBlack");
		FormulaData TotalA = MA(Total, 5);;
		TotalA.Name = "TotalA";
		TotalA.SetAttrs("Width3,ColorRed");
		// width, lowest and highest fix the level ladder; all 22 band values below come from these
		// three numbers.
		FormulaData width = 21;;
		width.Name = "width";
		FormulaData lowest = 0;;
		lowest.Name = "lowest";
		FormulaData highest = 42;;
		highest.Name = "highest";
		// (42 − 0) / 21 gives a BandWidth of 2, the height of every strip.
		FormulaData BandWidth = (highest-lowest)/width;;
		BandWidth.Name = "BandWidth";
		// Each band steps down one BandWidth from the one above, so band n equals 42 − 2n: band1
		// is 40, band20 is 2, band21 is 0 and band22 is −2. Changing width, highest or lowest
		// moves all levels together.
		FormulaData band1 = highest-BandWidth;;
		band1.Name = "band1";
		FormulaData band2 = band1-BandWidth;;
		band2.Name = "band2";
		FormulaData band3 = band2-BandWidth;;
		band3.Name = "band3";
		FormulaData band4 = band3-BandWidth;;
		band4.Name = "band4";
		FormulaData band5 = band4-BandWidth;;
		band5.Name = "band5";
		FormulaData band6 = band5-BandWidth;;
		band6.Name = "band6";
		FormulaData band7 = band6-BandWidth;;
		band7.Name = "band7";
		FormulaData band8 = band7-BandWidth;;
		band8.Name = "band8";
		FormulaData band9 = band8-BandWidth;;
		band9.Name = "band9";
		FormulaData band10 = band9-BandWidth;;
		band10.Name = "band10";
		FormulaData band11 = band10-BandWidth;;
		band11.Name = "band11";
		FormulaData band12 = band11-BandWidth;;
		band12.Name = "band12";
		FormulaData band13 = band12-BandWidth;;
		band13.Name = "band13";
		FormulaData band14 = band13-BandWidth;;
		band14.Name = "band14";
		FormulaData band15 = band14-BandWidth;;
		band15.Name = "band15";
		FormulaData band16 = band15-BandWidth;;
		band16.Name = "band16";
		FormulaData band17 = band16-BandWidth;;
		band17.Name = "band17";
		FormulaData band18 = band17-BandWidth;;
		band18.Name = "band18";
		FormulaData band19 = band18-BandWidth;;
		band19.Name = "band19";
		FormulaData band20 = band19-BandWidth;;
		band20.Name = "band20";
		FormulaData band21 = band20-BandWidth;;
		band21.Name = "band21";
		// band22 sits one step below zero and is used only by the Total row.
		FormulaData band22 = band21-BandWidth;;
		band22.Name = "band22";
		// The A20 row spans band1 (40) to band2 (38). When A20 is 1, track1 sits on the upper
		// level and track2 on the lower; when it is 0 they swap, so the two lines always bound the
		// same 2-unit strip while their order carries the state.
		FormulaData track1_AR20 = IF(A20 == 1, band1, band2);;
		track1_AR20.Name = "track1_AR20";
		track1_AR20.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR20 = IF(A20 == 1, band2, band1);;
		track2_AR20.Name = "track2_AR20";
		track2_AR20.SetAttrs("width2,ColorBlack");
		// AR20 and AS20 fill between the same two tracks under complementary conditions, A20 == 1
		// and A20 == 0. Since a flag can only be 0 or 1, exactly one of them applies on each bar,
		// each with its own brush.
		FormulaData AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
		AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AS20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
		AS20.SetAttrs("ExtendLR,Brush#FFFF0000");
		// Same pattern one strip lower. Each following flag moves down one band, so flag k uses
		// band(21−k) and band(22−k); for A19 that is band2 (38) and band3 (36).
		FormulaData track1_AR19 = IF(A19 == 1, band2, band3);;
		track1_AR19.Name = "track1_AR19";
		track1_AR19.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR19 = IF(A19 == 1, band3, band2);;
		track2_AR19.Name = "track2_AR19";
		track2_AR19.SetAttrs("width2,ColorBlack");
		FormulaData AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
		AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AS19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
		AS19.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR18 = IF(A18 == 1, band3, band4);;
		track1_AR18.Name = "track1_AR18";
		track1_AR18.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR18 = IF(A18 == 1, band4, band3);;
		track2_AR18.Name = "track2_AR18";
		track2_AR18.SetAttrs("width2,ColorBlack");
		FormulaData AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
		AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AS18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
		AS18.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR17 = IF(A17 == 1, band4, band5);;
		track1_AR17.Name = "track1_AR17";
		track1_AR17.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR17 = IF(A17 == 1, band5, band4);;
		track2_AR17.Name = "track2_AR17";
		track2_AR17.SetAttrs("width2,ColorBlack");
		FormulaData AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
		AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AS17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
		AS17.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR16 = IF(A16 == 1, band5, band6);;
		track1_AR16.Name = "track1_AR16";
		track1_AR16.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR16 = IF(A16 == 1, band6, band5);;
		track2_AR16.Name = "track2_AR16";
		track2_AR16.SetAttrs("width2,ColorBlack");
		FormulaData AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
		AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AS16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
		AS16.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR15 = IF(A15 == 1, band6, band7);;
		track1_AR15.Name = "track1_AR15";
		track1_AR15.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR15 = IF(A15 == 1, band7, band6);;
		track2_AR15.Name = "track2_AR15";
		track2_AR15.SetAttrs("width2,ColorBlack");
		FormulaData AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
		AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AS15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
		AS15.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR14 = IF(A14 == 1, band7, band8);;
		track1_AR14.Name = "track1_AR14";
		track1_AR14.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR14 = IF(A14 == 1, band8, band7);;
		track2_AR14.Name = "track2_AR14";
		track2_AR14.SetAttrs("width2,ColorBlack");
		FormulaData AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
		AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AS14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
		AS14.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR13 = IF(A13 == 1, band8, band9);;
		track1_AR13.Name = "track1_AR13";
		track1_AR13.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR13 = IF(A13 == 1, band9, band8);;
		track2_AR13.Name = "track2_AR13";
		track2_AR13.SetAttrs("width2,ColorBlack");
		FormulaData AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
		AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AS13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
		AS13.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR12 = IF(A12 == 1, band9, band10);;
		track1_AR12.Name = "track1_AR12";
		track1_AR12.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR12 = IF(A12 == 1, band10, band9);;
		track2_AR12.Name = "track2_AR12";
		track2_AR12.SetAttrs("width2,ColorBlack");
		FormulaData AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
		AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AS12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
		AS12.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR11 = IF(A11 == 1, band10, band11);;
		track1_AR11.Name = "track1_AR11";
		track1_AR11.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR11 = IF(A11 == 1, band11, band10);;
		track2_AR11.Name = "track2_AR11";
		track2_AR11.SetAttrs("width2,ColorBlack");
		FormulaData AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
		AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
		FormulaData AS11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
		AS11.SetAttrs("ExtendLR,Brush#FFFF0000");
		FormulaData track1_AR10 = IF(A10 == 1, band11, band12);;
		track1_AR10.Name = "track1_AR10";
		track1_AR10.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR10 = IF(A10 == 1, band12, band11);;
		track2_AR10.Name = "track2_AR10";
		track2_AR10.SetAttrs("width2,ColorBlack");
		FormulaData AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
		// From A10 down, the fill pair switches to a second pair of brushes, so rows A1 to A10 are
		// drawn in different colours from rows A11 to A20.
		AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AS10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
		AS10.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR9 = IF(A9 == 1, band12, band13);;
		track1_AR9.Name = "track1_AR9";
		track1_AR9.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR9 = IF(A9 == 1, band13, band12);;
		track2_AR9.Name = "track2_AR9";
		track2_AR9.SetAttrs("width2,ColorBlack");
		FormulaData AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
		AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AS9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
		AS9.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR8 = IF(A8 == 1, band13, band14);;
		track1_AR8.Name = "track1_AR8";
		track1_AR8.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR8 = IF(A8 == 1, band14, band13);;
		track2_AR8.Name = "track2_AR8";
		track2_AR8.SetAttrs("width2,ColorBlack");
		FormulaData AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
		AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AS8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
		AS8.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR7 = IF(A7 == 1, band14, band15);;
		track1_AR7.Name = "track1_AR7";
		track1_AR7.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR7 = IF(A7 == 1, band15, band14);;
		track2_AR7.Name = "track2_AR7";
		track2_AR7.SetAttrs("width2,ColorBlack");
		FormulaData AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
		AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AS7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
		AS7.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR6 = IF(A6 == 1, band15, band16);;
		track1_AR6.Name = "track1_AR6";
		track1_AR6.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR6 = IF(A6 == 1, band16, band15);;
		track2_AR6.Name = "track2_AR6";
		track2_AR6.SetAttrs("width2,ColorBlack");
		FormulaData AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
		AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AS6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
		AS6.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR5 = IF(A5 == 1, band16, band17);;
		track1_AR5.Name = "track1_AR5";
		track1_AR5.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR5 = IF(A5 == 1, band17, band16);;
		track2_AR5.Name = "track2_AR5";
		track2_AR5.SetAttrs("width2,ColorBlack");
		FormulaData AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
		AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AS5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
		AS5.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR4 = IF(A4 == 1, band17, band18);;
		track1_AR4.Name = "track1_AR4";
		track1_AR4.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR4 = IF(A4 == 1, band18, band17);;
		track2_AR4.Name = "track2_AR4";
		track2_AR4.SetAttrs("width2,ColorBlack");
		FormulaData AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
		AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AS4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
		AS4.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR3 = IF(A3 == 1, band18, band19);;
		track1_AR3.Name = "track1_AR3";
		track1_AR3.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR3 = IF(A3 == 1, band19, band18);;
		track2_AR3.Name = "track2_AR3";
		track2_AR3.SetAttrs("width2,ColorBlack");
		FormulaData AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
		AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AS3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
		AS3.SetAttrs("ExtendLR,Brush#FFFF00FF");
		FormulaData track1_AR2 = IF(A2 == 1, band19, band20);;
		track1_AR2.Name = "track1_AR2";
		track1_AR2.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR2 = IF(A2 == 1, band20, band19);;
		track2_AR2.Name = "track2_AR2";
		track2_AR2.SetAttrs("width2,ColorBlack");
		FormulaData AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
		AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AS2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
		AS2.SetAttrs("ExtendLR,Brush#FFFF00FF");
		// A1, the 4-period flag, takes the lowest flag strip, band20 (2) down to band21 (0),
		// directly above the Total row.
		FormulaData track1_AR1 = IF(A1 == 1, band20, band21);;
		track1_AR1.Name = "track1_AR1";
		track1_AR1.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR1 = IF(A1 == 1, band21, band20);;
		track2_AR1.Name = "track2_AR1";
		track2_AR1.SetAttrs("width2,ColorBlack");
		FormulaData AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
		AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
		FormulaData AS1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
		AS1.SetAttrs("ExtendLR,Brush#FFFF00FF");
		// The bottom row, band21 (0) to band22 (−2), shows Total's direction instead of a flag.
		// The upper-first track order applies when Total is at or above its value one bar back,
		// and the swapped order when it is below. For example, 12 after 12 uses the upper-first
		// order, and 11 after 12 uses the swapped one.
		FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);;
		track1_AR0.Name = "track1_AR0";
		track1_AR0.SetAttrs("width2,ColorBlack");
		FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);;
		track2_AR0.Name = "track2_AR0";
		track2_AR0.SetAttrs("width2,ColorBlack");
		// AR0 tests >= and AS0 tests <, the same comparison the tracks use, so on any bar where
		// both Total values exist only one of the two fills applies.
		FormulaData AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
		AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
		FormulaData AS0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
		AS0.SetAttrs("ExtendLR,Brush#FF800000");
		// Turns off text display for all 42 track lines, both tracks of rows 1 to 20 and of row 0;
		// the AR and AS fill series get no such call.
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
	
		// Output order runs from the top row (A20) down to the Total row, each as track1, track2,
		// the state-1 fill and the state-0 fill. The RSI, stochastic, flag, Total and band series
		// reach the chart only through these entries.
		return new FormulaPackage(new FormulaData[] {
			track1_AR20, track2_AR20, AR20, AS20,
			track1_AR19, track2_AR19, AR19, AS19,
			track1_AR18, track2_AR18, AR18, AS18,
			track1_AR17, track2_AR17, AR17, AS17,
			track1_AR16, track2_AR16, AR16, AS16,
			track1_AR15, track2_AR15, AR15, AS15,
			track1_AR14, track2_AR14, AR14, AS14,
			track1_AR13, track2_AR13, AR13, AS13,
			track1_AR12, track2_AR12, AR12, AS12,
			track1_AR11, track2_AR11, AR11, AS11,
			track1_AR10, track2_AR10, AR10, AS10,
			track1_AR9, track2_AR9, AR9, AS9,
			track1_AR8, track2_AR8, AR8, AS8,
			track1_AR7, track2_AR7, AR7, AS7,
			track1_AR6, track2_AR6, AR6, AS6,
			track1_AR5, track2_AR5, AR5, AS5,
			track1_AR4, track2_AR4, AR4, AS4,
			track1_AR3, track2_AR3, AR3, AS3,
			track1_AR2, track2_AR2, AR2, AS2,
			track1_AR1, track2_AR1, AR1, AS1,
			track1_AR0, track2_AR0, AR0, AS0}, "");
	}
	
	
	/// <summary>
	/// Supplies the display name "Bands" for this indicator.
	/// </summary>
	override public string LongName {
		get {
			return "Bands";
		}
	}
	
	override public string Description {
		get {
			return "";
		}
	}
	
				
	};

}
