/*
 * Draws a panel of 21 stacked horizontal strips that show, bar by bar, how many of 20 stochastic
 * RSI readings sit in the upper half of their own range. It takes the RSI of the close for each
 * period 5, 10, … 100 and rescales it against the lowest and highest RSI over that same period.
 * Each rescaled value then becomes a 0/1 flag at 0.5. Each flag picks which of two fill series
 * colours its own strip, with the period-5 flag at the bottom and the period-100 flag at the top.
 * The bottom strip instead compares the sum of all flags with its value on the previous bar, and
 * every series is built in one pass of Run from series computed above it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Places the formula under the HK category given to the attribute.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_StochRSI_5_Thru_100_Bands : FormulaBase
	{
		/// <summary>
		/// Does nothing beyond the base constructor; all computation happens in Run.
		/// </summary>
		public HK_Oracle_Bands_20_StochRSI_5_Thru_100_Bands()
			: base()
		{
		}

		/// <summary>
		/// Builds every series from the provider's data on each call and returns only the strip
		/// tracks and fills. The RSI, stochastic, flag and count series stay local to this call.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set first, so the provider is in place before CLOSE and the indicator calls below,
			// which come from the base class, are evaluated.
			this.DataProvider = DP;
			// First of 20 blocks with periods 5 to 100 in steps of 5. Block k uses period 5k both
			// for the RSI and for the window of its rescaling, so WRSIk and STOCHRSIk always share
			// one period.
			FormulaData wRSI1 = RSI(CLOSE, 5);
			wRSI1.Name = "WRSI1";
			// Gives the position of the current RSI within its range over the last 5 bars, from 0
			// at the lowest to 1 at the highest. The window includes the current bar, so the value
			// stays within 0 to 1 whenever the window has any spread. Example: lowest 40, highest
			// 60 and current 55 give 15 / 20 = 0.75. When the RSI is flat across the window the
			// divisor is zero.
			FormulaData Stochrsi1 = (wRSI1 - LLV(wRSI1, 5)) / (HHV(wRSI1, 5) - LLV(wRSI1, 5));
			Stochrsi1.Name = "STOCHRSI1";
			// Same rescaling with a 10-bar RSI and a 10-bar window; each later block changes only
			// the period.
			FormulaData wRSI2 = RSI(CLOSE, 10);
			wRSI2.Name = "WRSI2";
			FormulaData Stochrsi2 = (wRSI2 - LLV(wRSI2, 10)) / (HHV(wRSI2, 10) - LLV(wRSI2, 10));
			Stochrsi2.Name = "STOCHRSI2";
			FormulaData wRSI3 = RSI(CLOSE, 15);
			wRSI3.Name = "WRSI3";
			FormulaData Stochrsi3 = (wRSI3 - LLV(wRSI3, 15)) / (HHV(wRSI3, 15) - LLV(wRSI3, 15));
			Stochrsi3.Name = "STOCHRSI3";
			FormulaData wRSI4 = RSI(CLOSE, 20);
			wRSI4.Name = "WRSI4";
			FormulaData Stochrsi4 = (wRSI4 - LLV(wRSI4, 20)) / (HHV(wRSI4, 20) - LLV(wRSI4, 20));
			Stochrsi4.Name = "STOCHRSI4";
			FormulaData wRSI5 = RSI(CLOSE, 25);
			wRSI5.Name = "WRSI5";
			FormulaData Stochrsi5 = (wRSI5 - LLV(wRSI5, 25)) / (HHV(wRSI5, 25) - LLV(wRSI5, 25));
			Stochrsi5.Name = "STOCHRSI5";
			FormulaData wRSI6 = RSI(CLOSE, 30);
			wRSI6.Name = "WRSI6";
			FormulaData Stochrsi6 = (wRSI6 - LLV(wRSI6, 30)) / (HHV(wRSI6, 30) - LLV(wRSI6, 30));
			Stochrsi6.Name = "STOCHRSI6";
			FormulaData wRSI7 = RSI(CLOSE, 35);
			wRSI7.Name = "WRSI7";
			FormulaData Stochrsi7 = (wRSI7 - LLV(wRSI7, 35)) / (HHV(wRSI7, 35) - LLV(wRSI7, 35));
			Stochrsi7.Name = "STOCHRSI7";
			FormulaData wRSI8 = RSI(CLOSE, 40);
			wRSI8.Name = "WRSI8";
			FormulaData Stochrsi8 = (wRSI8 - LLV(wRSI8, 40)) / (HHV(wRSI8, 40) - LLV(wRSI8, 40));
			Stochrsi8.Name = "STOCHRSI8";
			FormulaData wRSI9 = RSI(CLOSE, 45);
			wRSI9.Name = "WRSI9";
			FormulaData Stochrsi9 = (wRSI9 - LLV(wRSI9, 45)) / (HHV(wRSI9, 45) - LLV(wRSI9, 45));
			Stochrsi9.Name = "STOCHRSI9";
			FormulaData wRSI10 = RSI(CLOSE, 50);
			wRSI10.Name = "WRSI10";
			FormulaData Stochrsi10 = (wRSI10 - LLV(wRSI10, 50)) / (HHV(wRSI10, 50) - LLV(wRSI10, 50));
			Stochrsi10.Name = "STOCHRSI10";
			FormulaData wRSI11 = RSI(CLOSE, 55);
			wRSI11.Name = "WRSI11";
			FormulaData Stochrsi11 = (wRSI11 - LLV(wRSI11, 55)) / (HHV(wRSI11, 55) - LLV(wRSI11, 55));
			Stochrsi11.Name = "STOCHRSI11";
			FormulaData wRSI12 = RSI(CLOSE, 60);
			wRSI12.Name = "WRSI12";
			FormulaData Stochrsi12 = (wRSI12 - LLV(wRSI12, 60)) / (HHV(wRSI12, 60) - LLV(wRSI12, 60));
			Stochrsi12.Name = "STOCHRSI12";
			FormulaData wRSI13 = RSI(CLOSE, 65);
			wRSI13.Name = "WRSI13";
			FormulaData Stochrsi13 = (wRSI13 - LLV(wRSI13, 65)) / (HHV(wRSI13, 65) - LLV(wRSI13, 65));
			Stochrsi13.Name = "STOCHRSI13";
			FormulaData wRSI14 = RSI(CLOSE, 70);
			wRSI14.Name = "WRSI14";
			FormulaData Stochrsi14 = (wRSI14 - LLV(wRSI14, 70)) / (HHV(wRSI14, 70) - LLV(wRSI14, 70));
			Stochrsi14.Name = "STOCHRSI14";
			FormulaData wRSI15 = RSI(CLOSE, 75);
			wRSI15.Name = "WRSI15";
			FormulaData Stochrsi15 = (wRSI15 - LLV(wRSI15, 75)) / (HHV(wRSI15, 75) - LLV(wRSI15, 75));
			Stochrsi15.Name = "STOCHRSI15";
			FormulaData wRSI16 = RSI(CLOSE, 80);
			wRSI16.Name = "WRSI16";
			FormulaData Stochrsi16 = (wRSI16 - LLV(wRSI16, 80)) / (HHV(wRSI16, 80) - LLV(wRSI16, 80));
			Stochrsi16.Name = "STOCHRSI16";
			FormulaData wRSI17 = RSI(CLOSE, 85);
			wRSI17.Name = "WRSI17";
			FormulaData Stochrsi17 = (wRSI17 - LLV(wRSI17, 85)) / (HHV(wRSI17, 85) - LLV(wRSI17, 85));
			Stochrsi17.Name = "STOCHRSI17";
			FormulaData wRSI18 = RSI(CLOSE, 90);
			wRSI18.Name = "WRSI18";
			FormulaData Stochrsi18 = (wRSI18 - LLV(wRSI18, 90)) / (HHV(wRSI18, 90) - LLV(wRSI18, 90));
			Stochrsi18.Name = "STOCHRSI18";
			FormulaData wRSI19 = RSI(CLOSE, 95);
			wRSI19.Name = "WRSI19";
			FormulaData Stochrsi19 = (wRSI19 - LLV(wRSI19, 95)) / (HHV(wRSI19, 95) - LLV(wRSI19, 95));
			Stochrsi19.Name = "STOCHRSI19";
			FormulaData wRSI20 = RSI(CLOSE, 100);
			wRSI20.Name = "WRSI20";
			// Slowest reading, using a 100-bar RSI over a 100-bar window; its flag A20 drives the
			// top strip.
			FormulaData Stochrsi20 = (wRSI20 - LLV(wRSI20, 100)) / (HHV(wRSI20, 100) - LLV(wRSI20, 100));
			Stochrsi20.Name = "STOCHRSI20";
			// A reading of exactly 0.5 counts as upper half, so 0.5 gives 1 and 0.49 gives 0. Each
			// flag is strictly 0 or 1, which lets the flags be summed into a count and tested with
			// == 1 or == 0 further down.
			FormulaData A1 = IF(Stochrsi1 >= 0.5, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(Stochrsi2 >= 0.5, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(Stochrsi3 >= 0.5, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(Stochrsi4 >= 0.5, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(Stochrsi5 >= 0.5, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(Stochrsi6 >= 0.5, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(Stochrsi7 >= 0.5, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(Stochrsi8 >= 0.5, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(Stochrsi9 >= 0.5, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(Stochrsi10 >= 0.5, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(Stochrsi11 >= 0.5, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(Stochrsi12 >= 0.5, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(Stochrsi13 >= 0.5, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(Stochrsi14 >= 0.5, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(Stochrsi15 >= 0.5, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(Stochrsi16 >= 0.5, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(Stochrsi17 >= 0.5, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(Stochrsi18 >= 0.5, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(Stochrsi19 >= 0.5, 1, 0);
			A19.Name = "A19";
			// Flag for the period-100 reading, used only by the top strip and the count.
			FormulaData A20 = IF(Stochrsi20 >= 0.5, 1, 0);
			A20.Name = "A20";
			// Counts the periods whose stochastic RSI is at or above 0.5, from 0 to 20. Example:
			// if the flags for periods 5 through 65 are 1 and the rest are 0, Total is 13.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// These three constants set the panel's vertical scale, from lowest to highest split
			// into width slices.
			FormulaData width = 21d;
			width.Name = "width";
			FormulaData lowest = 0d;
			lowest.Name = "lowest";
			FormulaData highest = 42d;
			highest.Name = "highest";
			// (42 - 0) / 21 = 2, which is the height of every strip.
			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			// Bands step down from 40 in steps of 2, following band n = 42 - 2n. So band1 = 40,
			// band10 = 22, band21 = 0 and band22 = -2, and nothing is placed between 40 and 42.
			// Changing width, lowest or highest moves all strips together, but the code fixes the
			// count at 22 bands and 21 strips.
			FormulaData band1 = highest-BandWidth;
			band1.Name = "band1";
			FormulaData band2 = band1-BandWidth;
			band2.Name = "band2";
			FormulaData band3 = band2-BandWidth;
			band3.Name = "band3";
			FormulaData band4 = band3-BandWidth;
			band4.Name = "band4";
			FormulaData band5 = band4-BandWidth;
			band5.Name = "band5";
			FormulaData band6 = band5-BandWidth;
			band6.Name = "band6";
			FormulaData band7 = band6-BandWidth;
			band7.Name = "band7";
			FormulaData band8 = band7-BandWidth;
			band8.Name = "band8";
			FormulaData band9 = band8-BandWidth;
			band9.Name = "band9";
			FormulaData band10 = band9-BandWidth;
			band10.Name = "band10";
			FormulaData band11 = band10-BandWidth;
			band11.Name = "band11";
			FormulaData band12 = band11-BandWidth;
			band12.Name = "band12";
			FormulaData band13 = band12-BandWidth;
			band13.Name = "band13";
			FormulaData band14 = band13-BandWidth;
			band14.Name = "band14";
			FormulaData band15 = band14-BandWidth;
			band15.Name = "band15";
			FormulaData band16 = band15-BandWidth;
			band16.Name = "band16";
			FormulaData band17 = band16-BandWidth;
			band17.Name = "band17";
			FormulaData band18 = band17-BandWidth;
			band18.Name = "band18";
			FormulaData band19 = band18-BandWidth;
			band19.Name = "band19";
			FormulaData band20 = band19-BandWidth;
			band20.Name = "band20";
			FormulaData band21 = band20-BandWidth;
			band21.Name = "band21";
			FormulaData band22 = band21-BandWidth;
			band22.Name = "band22";
			// Strip for the period-100 flag, between band1 (40) and band2 (38). When A20 is 1,
			// track1 holds the upper edge and track2 the lower; when it is 0 they swap. The pair
			// therefore always spans the same 2-unit slice, and only the roles of the two series
			// change.
			FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// The two fills cover the same slice under opposite conditions on A20, so exactly one
			// applies on each bar. The brush attribute is what makes a 1 look different from a 0.
			FormulaData AR20_green = FILLRGN(A20==1, track1_AR20, track2_AR20);
			AR20_green.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR20_red = FILLRGN(A20==0, track1_AR20, track2_AR20);
			AR20_red.SetAttrs("ExtendLR,Brush#FFFF0000");
			// Each later block repeats this pattern one strip lower, with Ak using band(21-k) and
			// band(22-k). Example: A19 spans 38 to 36 and A1 spans 2 to 0.
			FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData AR19_green = FILLRGN(A19==1, track1_AR19, track2_AR19);
			AR19_green.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR19_red = FILLRGN(A19==0, track1_AR19, track2_AR19);
			AR19_red.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData AR18_green = FILLRGN(A18==1, track1_AR18, track2_AR18);
			AR18_green.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR18_red = FILLRGN(A18==0, track1_AR18, track2_AR18);
			AR18_red.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData AR17_green = FILLRGN(A17==1, track1_AR17, track2_AR17);
			AR17_green.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR17_red = FILLRGN(A17==0, track1_AR17, track2_AR17);
			AR17_red.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData AR16_green = FILLRGN(A16==1, track1_AR16, track2_AR16);
			AR16_green.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR16_red = FILLRGN(A16==0, track1_AR16, track2_AR16);
			AR16_red.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15_green = FILLRGN(A15==1, track1_AR15, track2_AR15);
			AR15_green.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR15_red = FILLRGN(A15==0, track1_AR15, track2_AR15);
			AR15_red.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData AR14_green = FILLRGN(A14==1, track1_AR14, track2_AR14);
			AR14_green.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR14_red = FILLRGN(A14==0, track1_AR14, track2_AR14);
			AR14_red.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData AR13_green = FILLRGN(A13==1, track1_AR13, track2_AR13);
			AR13_green.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR13_red = FILLRGN(A13==0, track1_AR13, track2_AR13);
			AR13_red.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData AR12_green = FILLRGN(A12==1, track1_AR12, track2_AR12);
			AR12_green.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR12_red = FILLRGN(A12==0, track1_AR12, track2_AR12);
			AR12_red.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData AR11_green = FILLRGN(A11==1, track1_AR11, track2_AR11);
			AR11_green.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR11_red = FILLRGN(A11==0, track1_AR11, track2_AR11);
			AR11_red.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			// From strip 10 downward both fills use a second pair of brushes. As a result, periods
			// 5 to 50 are painted with different brushes from periods 55 to 100.
			FormulaData AR10_green = FILLRGN(A10==1, track1_AR10, track2_AR10);
			AR10_green.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR10_red = FILLRGN(A10==0, track1_AR10, track2_AR10);
			AR10_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData AR9_green = FILLRGN(A9==1, track1_AR9, track2_AR9);
			AR9_green.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR9_red = FILLRGN(A9==0, track1_AR9, track2_AR9);
			AR9_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData AR8_green = FILLRGN(A8==1, track1_AR8, track2_AR8);
			AR8_green.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR8_red = FILLRGN(A8==0, track1_AR8, track2_AR8);
			AR8_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData AR7_green = FILLRGN(A7==1, track1_AR7, track2_AR7);
			AR7_green.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR7_red = FILLRGN(A7==0, track1_AR7, track2_AR7);
			AR7_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData AR6_green = FILLRGN(A6==1, track1_AR6, track2_AR6);
			AR6_green.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR6_red = FILLRGN(A6==0, track1_AR6, track2_AR6);
			AR6_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5_green = FILLRGN(A5==1, track1_AR5, track2_AR5);
			AR5_green.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR5_red = FILLRGN(A5==0, track1_AR5, track2_AR5);
			AR5_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData AR4_green = FILLRGN(A4==1, track1_AR4, track2_AR4);
			AR4_green.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR4_red = FILLRGN(A4==0, track1_AR4, track2_AR4);
			AR4_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData AR3_green = FILLRGN(A3==1, track1_AR3, track2_AR3);
			AR3_green.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR3_red = FILLRGN(A3==0, track1_AR3, track2_AR3);
			AR3_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData AR2_green = FILLRGN(A2==1, track1_AR2, track2_AR2);
			AR2_green.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR2_red = FILLRGN(A2==0, track1_AR2, track2_AR2);
			AR2_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Strip for the period-5 flag, from band20 (2) to band21 (0), the lowest of the flag
			// strips.
			FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData AR1_green = FILLRGN(A1==1, track1_AR1, track2_AR1);
			AR1_green.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR1_red = FILLRGN(A1==0, track1_AR1, track2_AR1);
			AR1_red.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Bottom strip, from band21 (0) to band22 (-2), driven by the change in Total rather
			// than by a flag. REF(Total, 1) is the previous bar's count, and a tie counts as the
			// first branch. Example: counts of 12 then 13, or 13 then 13, put band21 in track1,
			// while 13 then 12 puts band22 there.
			FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			// The conditions >= and < are complements, so on each bar one of these two fills
			// applies. This pair has its own brushes, separate from both pairs used by the flag
			// strips.
			FormulaData AR0_green = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
			AR0_green.SetAttrs("ExtendLR,Brush#FF00FF00");
			FormulaData AR0_red = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
			AR0_red.SetAttrs("ExtendLR,Brush#FF800000");

// Turns text display off for all 42 track series, two for each of the 21 strips; the fill series
// are not passed here.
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
					// The order of this list sets the drawing order, from the top strip down to
					// the Total band, with each strip's tracks before its fills. Any series left
					// out of this list is computed but not drawn, which is why the flags, Total,
					// TotalA and the stochastics do not appear.
					return new FormulaPackage(new FormulaData[]{track1_AR20, track2_AR20, AR20_green, AR20_red, track1_AR19, track2_AR19, AR19_green, AR19_red, track1_AR18, track2_AR18, AR18_green, AR18_red, track1_AR17, track2_AR17, AR17_green, AR17_red, track1_AR16, track2_AR16, AR16_green, AR16_red, track1_AR15, track2_AR15, AR15_green, AR15_red, track1_AR14, track2_AR14, AR14_green, AR14_red, track1_AR13, track2_AR13, AR13_green, AR13_red, track1_AR12, track2_AR12, AR12_green, AR12_red, track1_AR11, track2_AR11, AR11_green, AR11_red, track1_AR10, track2_AR10, AR10_green, AR10_red, track1_AR9, track2_AR9, AR9_green, AR9_red, track1_AR8, track2_AR8, AR8_green, AR8_red, track1_AR7, track2_AR7, AR7_green, AR7_red, track1_AR6, track2_AR6, AR6_green, AR6_red, track1_AR5, track2_AR5, AR5_green, AR5_red, track1_AR4, track2_AR4, AR4_green, AR4_red, track1_AR3, track2_AR3, AR3_green, AR3_red, track1_AR2, track2_AR2, AR2_green, AR2_red, track1_AR1, track2_AR1, AR1_green, AR1_red, track1_AR0, track2_AR0, AR0_green, AR0_red}, ""
);
		}

		/// <summary>
		/// Display name of the formula, returned as a fixed string.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// Returns an empty description.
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
