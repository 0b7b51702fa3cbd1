/*
 * Computes, for each bar, whether the average close-minus-open over twenty look-back lengths (5 to
 * 100 bars in steps of 5) is non-negative, and paints each answer as a horizontal strip on a fixed
 * vertical scale. Run binds the data provider, builds twenty 0/1 flags, sums them into a count,
 * and derives 22 evenly spaced levels two units apart from a 0-to-42 range. Each strip is a pair
 * of lines on adjacent levels plus two region fills between them, one drawn when its flag is 1 and
 * the other when it is 0. The longest length sits on top, the shortest just above zero. A last
 * strip below zero shows whether the count rose, held or fell against the previous bar.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
	/// <summary>
	/// This indicator is listed under the LANDERA category. It draws one coloured row per
	/// look-back length, plus a bottom row for the bar-to-bar change in the count of non-negative
	/// lengths.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_QStick_5_Thru_100_Bands : FormulaBase
	{
		/// <summary>
		/// Adds nothing to the base construction; all work happens in Run.
		/// </summary>
		public HK_Oracle_Bands_20_QStick_5_Thru_100_Bands() : base()
		{
		}

		/// <summary>
		/// Builds every plotted series as an expression over the whole bar history and hands them
		/// back in one package, so series defined later can freely combine those defined earlier.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, because the price series C and O and helpers
			// such as MA and REF are members of the base class.
			base.DataProvider = DP;

			// Averages close minus open over the last 5 bars and maps the result to 1 when it is
			// zero or above, else 0. For example, differences of +1, -2, +3, 0 and -1 sum to 1 and
			// average 0.2, so A1 is 1. A zero average also gives 1.
			FormulaData A1  = IF(MA(C - O, 5.0) >= 0, 1.0, 0.0);		A1.Name = "A1";
			FormulaData A2  = IF(MA(C - O, 10.0) >= 0, 1.0, 0.0);		A2.Name = "A2";
			FormulaData A3  = IF(MA(C - O, 15.0) >= 0, 1.0, 0.0);		A3.Name = "A3";
			// The same test repeats with the window growing by 5 each time, so flag An always uses
			// 5 times n bars.
			FormulaData A4  = IF(MA(C - O, 20.0) >= 0, 1.0, 0.0);		A4.Name = "A4";
			FormulaData A5  = IF(MA(C - O, 25.0) >= 0, 1.0, 0.0);		A5.Name = "A5";
			FormulaData A6  = IF(MA(C - O, 30.0) >= 0, 1.0, 0.0);		A6.Name = "A6";
			FormulaData A7  = IF(MA(C - O, 35.0) >= 0, 1.0, 0.0);		A7.Name = "A7";
			FormulaData A8  = IF(MA(C - O, 40.0) >= 0, 1.0, 0.0);		A8.Name = "A8";
			FormulaData A9  = IF(MA(C - O, 45.0) >= 0, 1.0, 0.0);		A9.Name = "A9";
			FormulaData A10 = IF(MA(C - O, 50.0) >= 0, 1.0, 0.0);		A10.Name = "A10";
			FormulaData A11 = IF(MA(C - O, 55.0) >= 0, 1.0, 0.0);		A11.Name = "A11";
			FormulaData A12 = IF(MA(C - O, 60.0) >= 0, 1.0, 0.0);		A12.Name = "A12";
			FormulaData A13 = IF(MA(C - O, 65.0) >= 0, 1.0, 0.0);		A13.Name = "A13";
			FormulaData A14 = IF(MA(C - O, 70.0) >= 0, 1.0, 0.0);		A14.Name = "A14";
			FormulaData A15 = IF(MA(C - O, 75.0) >= 0, 1.0, 0.0);		A15.Name = "A15";
			FormulaData A16 = IF(MA(C - O, 80.0) >= 0, 1.0, 0.0);		A16.Name = "A16";
			FormulaData A17 = IF(MA(C - O, 85.0) >= 0, 1.0, 0.0);		A17.Name = "A17";
			FormulaData A18 = IF(MA(C - O, 90.0) >= 0, 1.0, 0.0);		A18.Name = "A18";
			FormulaData A19 = IF(MA(C - O, 95.0) >= 0, 1.0, 0.0);		A19.Name = "A19";
			// A20 uses the longest window, 100 bars, and drives the top strip.
			FormulaData A20 = IF(MA(C - O, 100.0) >= 0, 1.0, 0.0);		A20.Name = "A20";

			// Counts how many of the twenty windows have a non-negative average, so Total runs
			// from 0 to 20. If only the 5- to 30-bar averages are non-negative, Total is 6. Only
			// the bottom strip reads it.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;	Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total, 5);	TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

			// Constant series that fix the vertical scale: 21 steps spread over the range from
			// lowest to highest.
			FormulaData width = 21;			width.Name = "width";
			FormulaData lowest = 0;			lowest.Name = "lowest";
			FormulaData highest = 42;		highest.Name = "highest";

			// With the values above, the step is (42 - 0) / 21 = 2, so each strip is two units
			// tall.
			FormulaData BandWidth = (highest - lowest)/width;	BandWidth.Name = "BandWidth";

			// Each level is one step below the previous, giving band k = 42 - 2k. So band1 is 40,
			// band9 is 24, band21 is 0 and band22 is -2, one step below lowest. Changing width,
			// lowest or highest moves every strip at once, and with other values the twenty-two
			// levels no longer need to end one step below lowest.
			FormulaData band1 = highest - BandWidth;	band1.Name = "band1";
			FormulaData band2 = band1 - BandWidth; 		band2.Name = "band2";
			FormulaData band3 = band2 - BandWidth; 		band3.Name = "band3";
			FormulaData band4 = band3 - BandWidth; 		band4.Name = "band4";
			FormulaData band5 = band4 - BandWidth; 		band5.Name = "band5";
			FormulaData band6 = band5 - BandWidth; 		band6.Name = "band6";
			FormulaData band7 = band6 - BandWidth; 		band7.Name = "band7";
			FormulaData band8 = band7 - BandWidth; 		band8.Name = "band8";
			FormulaData band9 = band8 - BandWidth; 		band9.Name = "band9";
			FormulaData band10 = band9 - BandWidth; 	band10.Name = "band10";
			FormulaData band11 = band10 - BandWidth; 	band11.Name = "band11";
			FormulaData band12 = band11 - BandWidth; 	band12.Name = "band12";
			FormulaData band13 = band12 - BandWidth; 	band13.Name = "band13";
			FormulaData band14 = band13 - BandWidth; 	band14.Name = "band14";
			FormulaData band15 = band14 - BandWidth; 	band15.Name = "band15";
			FormulaData band16 = band15 - BandWidth; 	band16.Name = "band16";
			FormulaData band17 = band16 - BandWidth; 	band17.Name = "band17";
			FormulaData band18 = band17 - BandWidth; 	band18.Name = "band18";
			FormulaData band19 = band18 - BandWidth; 	band19.Name = "band19";
			FormulaData band20 = band19 - BandWidth; 	band20.Name = "band20";
			FormulaData band21 = band20 - BandWidth; 	band21.Name = "band21";
			FormulaData band22 = band21 - BandWidth; 	band22.Name = "band22";

			// When A20 is 1 the first line sits on band1 (40) and the second on band2 (38). When
			// A20 is 0 they trade places. Either way the pair bounds the same 38-to-40 strip, so
			// only which line is on top and which fill shows depend on the flag.
			FormulaData track_followA0 = IF(A20 == 1, band1, band2);		track_followA0.Name = "track1_AR20";track_followA0.SetAttrs("width2,ColorBlack");
			// Mirror of the line above with the branches swapped; the two must stay on the same
			// pair of levels or the fills below would span the wrong strip.
			FormulaData track_followA1 = IF(A20 == 1, band2, band1);	track_followA1.Name = "track2_AR20";track_followA1.SetAttrs("width2,ColorBlack");
			// Fills between the two lines on bars where the flag is 1, with the first brush of the
			// pair.
			FormulaData colorup0 = FILLRGN(A20 == 1, track_followA0, track_followA1);			colorup0.SetAttrs("ExtendLR,Brush#FF0000FF");
			// Same two bounding lines with the complementary condition. A20 only takes 0 or 1, so
			// on each bar exactly one of the two fills applies.
			FormulaData colordw0 = FILLRGN(A20 == 0, track_followA0, track_followA1);			colordw0.SetAttrs("ExtendLR,Brush#FFFF0000");

			// The pattern repeats one step lower per row: A19 (95 bars) fills 36 to 38, A12 (60
			// bars) fills band9 to band10 (24 to 22), and A1 (5 bars) fills band20 to band21 (2 to
			// 0). Each row's flag, two lines and both fill conditions must name the same A and the
			// same adjacent pair of bands.
			FormulaData track_followB0 = IF(A19 == 1, band2, band3);		track_followB0.Name = "track1_AR19";track_followB0.SetAttrs("width2,ColorBlack");
			FormulaData track_followB1 = IF(A19 == 1, band3, band2);		track_followB1.Name = "track2_AR19";track_followB1.SetAttrs("width2,ColorBlack");
			FormulaData colorup1 = FILLRGN(A19 == 1, track_followB0, track_followB1);			colorup1.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData colordw1 = FILLRGN(A19 == 0, track_followB0, track_followB1);			colordw1.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track_followC0 = IF(A18 == 1, band3, band4);		track_followC0.Name = "track1_AR18";track_followC0.SetAttrs("width2,ColorBlack");
			FormulaData track_followC1 = IF(A18 == 1, band4, band3);		track_followC1.Name = "track2_AR18";track_followC1.SetAttrs("width2,ColorBlack");
			FormulaData colorup2 = FILLRGN(A18 == 1, track_followC0, track_followC1);			colorup2.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData colordw2 = FILLRGN(A18 == 0, track_followC0, track_followC1);			colordw2.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track_followD0 = IF(A17 == 1, band4, band5);			track_followD0.Name = "track1_AR17";track_followD0.SetAttrs("width2,ColorBlack");
			FormulaData track_followD1 = IF(A17 == 1, band5, band4);			track_followD1.Name = "track2_AR17";track_followD1.SetAttrs("width2,ColorBlack");
			FormulaData colorup3 = FILLRGN(A17 == 1, track_followD0, track_followD1);			colorup3.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData colordw3 = FILLRGN(A17 == 0, track_followD0, track_followD1);			colordw3.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track_followE0 = IF(A16 == 1, band5, band6);			track_followE0.Name = "track1_AR16";track_followE0.SetAttrs("width2,ColorBlack");
			FormulaData track_followE1 = IF(A16 == 1, band6, band5);			track_followE1.Name = "track2_AR16";track_followE1.SetAttrs("width2,ColorBlack");
			FormulaData colorup4 = FILLRGN(A16 == 1, track_followE0, track_followE1);			colorup4.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData colordw4 = FILLRGN(A16 == 0, track_followE0, track_followE1);			colordw4.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track_followF0 = IF(A15 == 1, band6, band7);			track_followF0.Name = "track1_AR15";track_followF0.SetAttrs("width2,ColorBlack");
			FormulaData track_followF1 = IF(A15 == 1, band7, band6);			track_followF1.Name = "track2_AR15";track_followF1.SetAttrs("width2,ColorBlack");
			FormulaData colorup5 = FILLRGN(A15 == 1, track_followF0, track_followF1);			colorup5.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData colordw5 = FILLRGN(A15 == 0, track_followF0, track_followF1);			colordw5.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track_followG0 = IF(A14 == 1, band7, band8);			track_followG0.Name = "track1_AR14";track_followG0.SetAttrs("width2,ColorBlack");
			FormulaData track_followG1 = IF(A14 == 1, band8, band7);			track_followG1.Name = "track2_AR14";track_followG1.SetAttrs("width2,ColorBlack");
			FormulaData colorup6 = FILLRGN(A14 == 1, track_followG0, track_followG1);			colorup6.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData colordw6 = FILLRGN(A14 == 0, track_followG0, track_followG1);			colordw6.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track_followH0 = IF(A13 == 1, band8, band9);			track_followH0.Name = "track1_AR13";track_followH0.SetAttrs("width2,ColorBlack");
			FormulaData track_followH1 = IF(A13 == 1, band9, band8);			track_followH1.Name = "track2_AR13";track_followH1.SetAttrs("width2,ColorBlack");
			FormulaData colorup7 = FILLRGN(A13 == 1, track_followH0, track_followH1);			colorup7.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData colordw7 = FILLRGN(A13 == 0, track_followH0, track_followH1);			colordw7.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track_followJ0 = IF(A12 == 1, band9, band10);			track_followJ0.Name = "track1_AR12";track_followJ0.SetAttrs("width2,ColorBlack");
			FormulaData track_followJ1 = IF(A12 == 1, band10, band9);			track_followJ1.Name = "track2_AR12";track_followJ1.SetAttrs("width2,ColorBlack");
			FormulaData colorup9 = FILLRGN(A12 == 1, track_followJ0, track_followJ1);			colorup9.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData colordw9 = FILLRGN(A12 == 0, track_followJ0, track_followJ1);			colordw9.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track_followK0 = IF(A11 == 1, band10, band11);			track_followK0.Name = "track1_AR11";track_followK0.SetAttrs("width2,ColorBlack");
			FormulaData track_followK1 = IF(A11 == 1, band11, band10);			track_followK1.Name = "track2_AR11";track_followK1.SetAttrs("width2,ColorBlack");
			FormulaData colorup10 = FILLRGN(A11 == 1, track_followK0, track_followK1);			colorup10.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData colordw10 = FILLRGN(A11 == 0, track_followK0, track_followK1);			colordw10.SetAttrs("ExtendLR,Brush#FFFF0000");

			FormulaData track_followL0 = IF(A10 == 1, band11, band12);			track_followL0.Name = "track1_AR10";track_followL0.SetAttrs("width2,ColorBlack");
			FormulaData track_followL1 = IF(A10 == 1, band12, band11);			track_followL1.Name = "track2_AR10";track_followL1.SetAttrs("width2,ColorBlack");
			// From A10 (50 bars) down to A1, the up and down fills use a second pair of brushes
			// instead of the pair used by the longer windows above.
			FormulaData colorup11 = FILLRGN(A10 == 1, track_followL0, track_followL1);			colorup11.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData colordw11 = FILLRGN(A10 == 0, track_followL0, track_followL1);			colordw11.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track_followM0 = IF(A9 == 1, band12, band13);			track_followM0.Name = "track1_AR9";track_followM0.SetAttrs("width2,ColorBlack");
			FormulaData track_followM1 = IF(A9 == 1, band13, band12);			track_followM1.Name = "track2_AR9";track_followM1.SetAttrs("width2,ColorBlack");
			FormulaData colorup12 = FILLRGN(A9 == 1, track_followM0, track_followM1);			colorup12.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData colordw12 = FILLRGN(A9 == 0, track_followM0, track_followM1);			colordw12.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track_followN0 = IF(A8 == 1, band13, band14);			track_followN0.Name = "track1_AR8";track_followN0.SetAttrs("width2,ColorBlack");
			FormulaData track_followN1 = IF(A8 == 1, band14, band13);			track_followN1.Name = "track2_AR8";track_followN1.SetAttrs("width2,ColorBlack");
			FormulaData colorup13 = FILLRGN(A8 == 1, track_followN0, track_followN1);			colorup13.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData colordw13 = FILLRGN(A8 == 0, track_followN0, track_followN1);			colordw13.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track_followO0 = IF(A7 == 1, band14, band15);			track_followO0.Name = "track1_AR7";track_followO0.SetAttrs("width2,ColorBlack");
			FormulaData track_followO1 = IF(A7 == 1, band15, band14);			track_followO1.Name = "track2_AR7";track_followO1.SetAttrs("width2,ColorBlack");
			FormulaData colorup14 = FILLRGN(A7 == 1, track_followO0, track_followO1);			colorup14.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData colordw14 = FILLRGN(A7 == 0, track_followO0, track_followO1);			colordw14.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track_followP0 = IF(A6 == 1, band15, band16);			track_followP0.Name = "track1_AR6";track_followP0.SetAttrs("width2,ColorBlack");
			FormulaData track_followP1 = IF(A6 == 1, band16, band15);			track_followP1.Name = "track2_AR6";track_followP1.SetAttrs("width2,ColorBlack");
			FormulaData colorup15 = FILLRGN(A6 == 1, track_followP0, track_followP1);			colorup15.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData colordw15 = FILLRGN(A6 == 0, track_followP0, track_followP1);			colordw15.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track_followQ0 = IF(A5 == 1, band16, band17);			track_followQ0.Name = "track1_AR5";track_followQ0.SetAttrs("width2,ColorBlack");
			FormulaData track_followQ1 = IF(A5 == 1, band17, band16);			track_followQ1.Name = "track2_AR5";track_followQ1.SetAttrs("width2,ColorBlack");
			FormulaData colorup16 = FILLRGN(A5 == 1, track_followQ0, track_followQ1);			colorup16.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData colordw16 = FILLRGN(A5 == 0, track_followQ0, track_followQ1);			colordw16.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track_followR0 = IF(A4 == 1, band17, band18);			track_followR0.Name = "track1_AR4";track_followR0.SetAttrs("width2,ColorBlack");
			FormulaData track_followR1 = IF(A4 == 1, band18, band17);			track_followR1.Name = "track2_AR4";track_followR1.SetAttrs("width2,ColorBlack");
			FormulaData colorup17 = FILLRGN(A4 == 1, track_followR0, track_followR1);			colorup17.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData colordw17 = FILLRGN(A4 == 0, track_followR0, track_followR1);			colordw17.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track_followS0 = IF(A3 == 1, band18, band19);			track_followS0.Name = "track1_AR3";track_followS0.SetAttrs("width2,ColorBlack");
			FormulaData track_followS1 = IF(A3 == 1, band19, band18);			track_followS1.Name = "track2_AR3";track_followS1.SetAttrs("width2,ColorBlack");
			FormulaData colorup18 = FILLRGN(A3 == 1, track_followS0, track_followS1);			colorup18.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData colordw18 = FILLRGN(A3 == 0, track_followS0, track_followS1);			colordw18.SetAttrs("ExtendLR,Brush#FFFF00FF");

			FormulaData track_followT0 = IF(A2 == 1, band19, band20);			track_followT0.Name = "track1_AR2";track_followT0.SetAttrs("width2,ColorBlack");
			FormulaData track_followT1 = IF(A2 == 1, band20, band19);			track_followT1.Name = "track2_AR2";track_followT1.SetAttrs("width2,ColorBlack");
			FormulaData colorup19 = FILLRGN(A2 == 1, track_followT0, track_followT1);			colorup19.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData colordw19 = FILLRGN(A2 == 0, track_followT0, track_followT1);			colordw19.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// The shortest window's row is the last flag row and rests on zero, directly above the
			// strip for the change in the count.
			FormulaData track_followU0 = IF(A1 == 1, band20, band21);			track_followU0.Name = "track1_AR1";track_followU0.SetAttrs("width2,ColorBlack");
			FormulaData track_followU1 = IF(A1 == 1, band21, band20);			track_followU1.Name = "track2_AR1";track_followU1.SetAttrs("width2,ColorBlack");
			FormulaData colorup20 = FILLRGN(A1 == 1, track_followU0, track_followU1);			colorup20.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData colordw20 = FILLRGN(A1 == 0, track_followU0, track_followU1);			colordw20.SetAttrs("ExtendLR,Brush#FFFF00FF");

			// Bottom strip between band21 (0) and band22 (-2). REF(Total, 1) is the previous bar's
			// count, and a tie goes to the rising side: a count of 7 after 7 keeps the first line
			// on top, while 6 after 7 swaps the two lines.
			FormulaData track_followV0 = IF(Total >= REF(Total, 1), band21, band22);	track_followV0.Name = "track1_AR0";track_followV0.SetAttrs("width2,ColorBlack");
			FormulaData track_followV1 = IF(Total >= REF(Total, 1), band22, band21);	track_followV1.Name = "track2_AR0";track_followV1.SetAttrs("width2,ColorBlack");
			// Drawn with the first brush on bars where the count held or rose.
			FormulaData colorup21 = FILLRGN(Total >= REF(Total, 1), track_followV0, track_followV1);			colorup21.SetAttrs("ExtendLR,Brush#FF00FF00");
			// The conditions here and above are complementary (>= against <), so on any bar with a
			// previous count only one of the two fills applies.
			FormulaData colordw21 = FILLRGN(Total < REF(Total, 1), track_followV0, track_followV1);			colordw21.SetAttrs("ExtendLR,Brush#FF800000");

			// Turns off the text display of each track line, for all 21 pairs of lines (42 calls
			// in all). The fills are not passed to this call.
			SETTEXTVISIBLE( track_followU0 , false);
			SETTEXTVISIBLE( track_followU1 , false);
			SETTEXTVISIBLE( track_followT0 , false);
			SETTEXTVISIBLE( track_followT1 , false);
			SETTEXTVISIBLE( track_followS0 , false);
			SETTEXTVISIBLE( track_followS1 , false);
			SETTEXTVISIBLE( track_followR0 , false);
			SETTEXTVISIBLE( track_followR1 , false);
			SETTEXTVISIBLE( track_followQ0 , false);
			SETTEXTVISIBLE( track_followQ1 , false);
			SETTEXTVISIBLE( track_followP0	, false);
			SETTEXTVISIBLE( track_followP1	, false);
			SETTEXTVISIBLE( track_followO0 , false);
			SETTEXTVISIBLE( track_followO1 , false);
			SETTEXTVISIBLE( track_followN0, false);
			SETTEXTVISIBLE( track_followN1 , false);
			SETTEXTVISIBLE( track_followM0 , false);
			SETTEXTVISIBLE( track_followM1 , false);
			SETTEXTVISIBLE( track_followL0 	, false);
			SETTEXTVISIBLE( track_followL1 , false);
			SETTEXTVISIBLE( track_followK0	, false);
			SETTEXTVISIBLE( track_followK1 , false);
			SETTEXTVISIBLE( track_followJ0 , false);
			SETTEXTVISIBLE( track_followJ1 		, false);
			SETTEXTVISIBLE( track_followH0	, false);
			SETTEXTVISIBLE( track_followH1 , false);
			SETTEXTVISIBLE( track_followG0 , false);
			SETTEXTVISIBLE( track_followG1 , false);
			SETTEXTVISIBLE( track_followF0	, false);
			SETTEXTVISIBLE( track_followF1 	, false);
			SETTEXTVISIBLE( track_followE0	, false);
			SETTEXTVISIBLE( track_followE1 		, false);
			SETTEXTVISIBLE( track_followD0 , false);
			SETTEXTVISIBLE( track_followD1 		, false);
			SETTEXTVISIBLE( track_followC0 	, false);
			SETTEXTVISIBLE( track_followC1 		, false);
			SETTEXTVISIBLE( track_followB0 	, false);
			SETTEXTVISIBLE( track_followB1 		, false);
			SETTEXTVISIBLE( track_followA0 		, false);
			SETTEXTVISIBLE( track_followA1 	, false);
			
			// The count-change pair is handled separately but in the same way as the flag rows.
			SETTEXTVISIBLE( track_followV0, false);
			SETTEXTVISIBLE( track_followV1 	, false);




			// Returns 84 series: for each row from the top (100 bars) down to the count-change
			// strip, its two lines, then its fill for a flag of 1, then its fill for a flag of 0.
			// The flags, the count and the band levels only feed these series and are not returned
			// themselves.
			return new FormulaPackage (new FormulaData[] { track_followA0, track_followA1, colorup0, colordw0, track_followB0, track_followB1, colorup1, colordw1, track_followC0, track_followC1, colorup2, colordw2, track_followD0, track_followD1, colorup3, colordw3, track_followE0, track_followE1, colorup4, colordw4, track_followF0, track_followF1, colorup5, colordw5, track_followG0, track_followG1, colorup6, colordw6, track_followH0, track_followH1, colorup7, colordw7, track_followJ0, track_followJ1, colorup9, colordw9, track_followK0, track_followK1, colorup10, colordw10, track_followL0, track_followL1, colorup11, colordw11, track_followM0, track_followM1, colorup12, colordw12, track_followN0, track_followN1, colorup13, colordw13, track_followO0, track_followO1, colorup14, colordw14, track_followP0, track_followP1, colorup15, colordw15, track_followQ0, track_followQ1, colorup16, colordw16, track_followR0, track_followR1, colorup17, colordw17, track_followS0, track_followS1, colorup18, colordw18, track_followT0, track_followT1, colorup19, colordw19, track_followU0, track_followU1, colorup20, colordw20, track_followV0, track_followV1, colorup21, colordw21} , String.Empty );
		}

		   /// <summary>
		   /// Name under which the indicator is listed; the description is left empty.
		   /// </summary>
		   public override string LongName { get { return "Bands";} }
            public override string Description { get { return "";} }
    }
}
