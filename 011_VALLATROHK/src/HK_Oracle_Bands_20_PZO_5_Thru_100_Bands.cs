/*
 * Builds a stacked strip chart from twenty oscillators, each comparing an exponential average of
 * signed closes with an exponential average of closes, over periods 5 through 100 in steps of 5.
 * Run turns each oscillator into a 0/1 flag by its sign, sums the flags, and lays out 22 fixed
 * levels two units apart, from 40 down to -2. Each flag drives one two-unit strip made of a pair
 * of track lines swapped by the flag and two fills with complementary conditions. The bottom strip
 * instead follows whether the flag count rose or held against the prior bar. Run returns all
 * tracks and fills as one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Holds no fields of its own, and the empty constructor sets nothing up. Every series is built
	/// inside Run from the data provider it is handed, and a new set of series is produced on each
	/// call.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_PZO_5_Thru_100_Bands : FormulaBase
	{
		///<summary>
		///Constructor
		///</summary>
		public HK_Oracle_Bands_20_PZO_5_Thru_100_Bands()
		{
		}
		
		/// <summary>
		/// The main execution entry point for the formula. 
		/// </summary>
		/// <param name="DP">The datasource provider to be used in the formula calculations</param> 
		/// <returns>The formula package created by the calculations</returns>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// set the data provider used by the formula
			this.DataProvider = DP;

			// Signed close: the close itself on a bar whose close is strictly above the previous
			// one, and the negated close otherwise, so an unchanged close counts with the falling
			// bars. Example: closes 10, 11, 10.5, 10.5 give R values 11, -10.5, -10.5 for the last
			// three bars.
			FormulaData R = IF((C > REF(C,1)), C, -C);
			R.Name = "R";
			// Each PZOk is 100 times EMA(R,n) over EMA(C,n), with n = 5k, so PZO1 uses 5 bars and
			// PZO20 uses 100. With positive closes the denominator is positive, so the sign
			// follows EMA(R,n) alone, and the sign is all the flags below look at. Example: if
			// every close in the window rose, R equals C and the ratio is 100; if every close fell
			// or held, it is -100.
			FormulaData PZO1 = (FormulaData)100 *   (EMA(R,5) / EMA(C,5));
			PZO1.Name = "PZO1";
			FormulaData PZO2 = (FormulaData)100 *   (EMA(R,10) / EMA(C,10));
			PZO2.Name = "PZO2";
			FormulaData PZO3 = (FormulaData)100 *   (EMA(R,15) / EMA(C,15));
			PZO3.Name = "PZO3";
			FormulaData PZO4 = (FormulaData)100 *   (EMA(R,20) / EMA(C,20));
			PZO4.Name = "PZO4";
			FormulaData PZO5 = (FormulaData)100 *   (EMA(R,25) / EMA(C,25));
			PZO5.Name = "PZO5";
			FormulaData PZO6 = (FormulaData)100 *   (EMA(R,30) / EMA(C,30));
			PZO6.Name = "PZO6";
			FormulaData PZO7 = (FormulaData)100 *   (EMA(R,35) / EMA(C,35));
			PZO7.Name = "PZO7";
			FormulaData PZO8 = (FormulaData)100 *   (EMA(R,40) / EMA(C,40));
			PZO8.Name = "PZO8";
			FormulaData PZO9 = (FormulaData)100 *   (EMA(R,45) / EMA(C,45));
			PZO9.Name = "PZO9";
			FormulaData PZO10 = (FormulaData)100 *   (EMA(R,50) / EMA(C,50));
			PZO10.Name = "PZO10";
			FormulaData PZO11 = (FormulaData)100 *   (EMA(R,55) / EMA(C,55));
			PZO11.Name = "PZO11";
			FormulaData PZO12 = (FormulaData)100 *   (EMA(R,60) / EMA(C,60));
			PZO12.Name = "PZO12";
			FormulaData PZO13 = (FormulaData)100 *   (EMA(R,65) / EMA(C,65));
			PZO13.Name = "PZO13";
			FormulaData PZO14 = (FormulaData)100 *   (EMA(R,70) / EMA(C,70));
			PZO14.Name = "PZO14";
			FormulaData PZO15 = (FormulaData)100 *   (EMA(R,75) / EMA(C,75));
			PZO15.Name = "PZO15";
			FormulaData PZO16 = (FormulaData)100 *   (EMA(R,80) / EMA(C,80));
			PZO16.Name = "PZO16";
			FormulaData PZO17 = (FormulaData)100 *   (EMA(R,85) / EMA(C,85));
			PZO17.Name = "PZO17";
			FormulaData PZO18 = (FormulaData)100 *   (EMA(R,90) / EMA(C,90));
			PZO18.Name = "PZO18";
			FormulaData PZO19 = (FormulaData)100 *   (EMA(R,95) / EMA(C,95));
			PZO19.Name = "PZO19";
			FormulaData PZO20 = (FormulaData)100 *   (EMA(R,100) / EMA(C,100));
			PZO20.Name = "PZO20";
			// Flag per period: 1 when the oscillator is zero or above and 0 when it is below, so a
			// reading of exactly zero counts with the positive side. A1 belongs to the 5-bar
			// period and A20 to the 100-bar one.
			FormulaData A1 = IF(PZO1 >= 0, 1, 0);
			A1.Name = "A1";
			FormulaData A2 = IF(PZO2 >= 0, 1, 0);
			A2.Name = "A2";
			FormulaData A3 = IF(PZO3 >= 0, 1, 0);
			A3.Name = "A3";
			FormulaData A4 = IF(PZO4 >= 0, 1, 0);
			A4.Name = "A4";
			FormulaData A5 = IF(PZO5 >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A6 = IF(PZO6 >= 0, 1, 0);
			A6.Name = "A6";
			FormulaData A7 = IF(PZO7 >= 0, 1, 0);
			A7.Name = "A7";
			FormulaData A8 = IF(PZO8 >= 0, 1, 0);
			A8.Name = "A8";
			FormulaData A9 = IF(PZO9 >= 0, 1, 0);
			A9.Name = "A9";
			FormulaData A10 = IF(PZO10 >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A11 = IF(PZO11 >= 0, 1, 0);
			A11.Name = "A11";
			FormulaData A12 = IF(PZO12 >= 0, 1, 0);
			A12.Name = "A12";
			FormulaData A13 = IF(PZO13 >= 0, 1, 0);
			A13.Name = "A13";
			FormulaData A14 = IF(PZO14 >= 0, 1, 0);
			A14.Name = "A14";
			FormulaData A15 = IF(PZO15 >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A16 = IF(PZO16 >= 0, 1, 0);
			A16.Name = "A16";
			FormulaData A17 = IF(PZO17 >= 0, 1, 0);
			A17.Name = "A17";
			FormulaData A18 = IF(PZO18 >= 0, 1, 0);
			A18.Name = "A18";
			FormulaData A19 = IF(PZO19 >= 0, 1, 0);
			A19.Name = "A19";
			FormulaData A20 = IF(PZO20 >= 0, 1, 0);
			A20.Name = "A20";
			// Count of non-negative oscillators on each bar, from 0 when all twenty are below zero
			// up to 20 when none is. Example: if only the ten shortest periods (5 through 50) are
			// non-negative, Total is 10. Among the returned series, Total is used only by the
			// bottom strip's comparison with its own previous bar and is not itself in the
			// package.
			FormulaData Total = ((((((((((((((((((((A1 + A2) + A3) + A4) + A5) + A6) + A7) + A8) + A9) + A10) + A11) + A12) + A13) + A14) + A15) + A16) + A17) + A18) + A19) + A20));
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Layout constants: the span from 0 to 42 is cut into 21 equal steps, so BandWidth is
			// (42 - 0) / 21 = 2. Changing width, lowest or highest moves every level and strip
			// below together, because all of them are derived from BandWidth.
			FormulaData width = (FormulaData)21;
			width.Name = "width";
			FormulaData lowest = (FormulaData)0;
			lowest.Name = "lowest";
			FormulaData highest = (FormulaData)42;
			highest.Name = "highest";
			FormulaData BandWidth = (highest - lowest) / width;
			BandWidth.Name = "BandWidth";
			// Levels step down from the top by one BandWidth each, so bandk = 42 - 2k. That gives
			// band1 = 40, band2 = 38, band20 = 2, band21 = 0 and band22 = -2. The 22 levels bound
			// 21 adjacent strips: one for each of the twenty flags, plus the bottom strip driven
			// by Total.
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
			FormulaData band22 = band21 - BandWidth;
			band22.Name = "band22";
			// Top strip belongs to the 100-bar flag and lies between band1 (40) and band2 (38).
			// The two tracks always hold the same pair of levels and only swap which one is
			// track1. With A20 = 1, track1 is 40 and track2 is 38; with A20 = 0, track1 is 38 and
			// track2 is 40.
			FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
			track1_AR20.Name = "track1_AR20";
			track1_AR20.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
			track2_AR20.Name = "track2_AR20";
			track2_AR20.SetAttrs("width2,ColorBlack");
			// Two fills cover the same strip under the complementary conditions A20 == 1 and A20
			// == 0, each with its own brush, so the flag decides which brush the strip shows on a
			// bar. The same four-series pattern repeats for A19 down to A1.
			FormulaData AR20 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
			AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR20_ = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
			AR20_.SetAttrs("ExtendLR,Brush#FFFF0000");
			// A19, the 95-bar flag, takes the next strip down, from band2 (38) to band3 (36). Each
			// later flag shifts down one more level, so A1, the 5-bar flag, ends between band20
			// (2) and band21 (0).
			FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
			track1_AR19.Name = "track1_AR19";
			track1_AR19.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
			track2_AR19.Name = "track2_AR19";
			track2_AR19.SetAttrs("width2,ColorBlack");
			FormulaData AR19 = FILLRGN((A19 == 1), track1_AR19, track2_AR19);
			AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR19_ = FILLRGN((A19 == 0), track1_AR19, track2_AR19);
			AR19_.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
			track1_AR18.Name = "track1_AR18";
			track1_AR18.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
			track2_AR18.Name = "track2_AR18";
			track2_AR18.SetAttrs("width2,ColorBlack");
			FormulaData AR18 = FILLRGN((A18 == 1), track1_AR18, track2_AR18);
			AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR18_ = FILLRGN((A18 == 0), track1_AR18, track2_AR18);
			AR18_.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
			track1_AR17.Name = "track1_AR17";
			track1_AR17.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
			track2_AR17.Name = "track2_AR17";
			track2_AR17.SetAttrs("width2,ColorBlack");
			FormulaData AR17 = FILLRGN((A17 == 1), track1_AR17, track2_AR17);
			AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR17_ = FILLRGN((A17 == 0), track1_AR17, track2_AR17);
			AR17_.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
			track1_AR16.Name = "track1_AR16";
			track1_AR16.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
			track2_AR16.Name = "track2_AR16";
			track2_AR16.SetAttrs("width2,ColorBlack");
			FormulaData AR16 = FILLRGN((A16 == 1), track1_AR16, track2_AR16);
			AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR16_ = FILLRGN((A16 == 0), track1_AR16, track2_AR16);
			AR16_.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
			track1_AR15.Name = "track1_AR15";
			track1_AR15.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
			track2_AR15.Name = "track2_AR15";
			track2_AR15.SetAttrs("width2,ColorBlack");
			FormulaData AR15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
			AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR15_ = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
			AR15_.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
			track1_AR14.Name = "track1_AR14";
			track1_AR14.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
			track2_AR14.Name = "track2_AR14";
			track2_AR14.SetAttrs("width2,ColorBlack");
			FormulaData AR14 = FILLRGN((A14 == 1), track1_AR14, track2_AR14);
			AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR14_ = FILLRGN((A14 == 0), track1_AR14, track2_AR14);
			AR14_.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
			track1_AR13.Name = "track1_AR13";
			track1_AR13.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
			track2_AR13.Name = "track2_AR13";
			track2_AR13.SetAttrs("width2,ColorBlack");
			FormulaData AR13 = FILLRGN((A13 == 1), track1_AR13, track2_AR13);
			AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR13_ = FILLRGN((A13 == 0), track1_AR13, track2_AR13);
			AR13_.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
			track1_AR12.Name = "track1_AR12";
			track1_AR12.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
			track2_AR12.Name = "track2_AR12";
			track2_AR12.SetAttrs("width2,ColorBlack");
			FormulaData AR12 = FILLRGN((A12 == 1), track1_AR12, track2_AR12);
			AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR12_ = FILLRGN((A12 == 0), track1_AR12, track2_AR12);
			AR12_.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
			track1_AR11.Name = "track1_AR11";
			track1_AR11.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
			track2_AR11.Name = "track2_AR11";
			track2_AR11.SetAttrs("width2,ColorBlack");
			FormulaData AR11 = FILLRGN((A11 == 1), track1_AR11, track2_AR11);
			AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
			FormulaData AR11_ = FILLRGN((A11 == 0), track1_AR11, track2_AR11);
			AR11_.SetAttrs("ExtendLR,Brush#FFFF0000");
			FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
			track1_AR10.Name = "track1_AR10";
			track1_AR10.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
			track2_AR10.Name = "track2_AR10";
			track2_AR10.SetAttrs("width2,ColorBlack");
			FormulaData AR10 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
			// From A10 down to A1, the fills use a different brush pair from the one used for A11
			// to A20. This sets the ten shorter periods (5 through 50) apart from the ten longer
			// ones (55 through 100) on the chart.
			AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR10_ = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
			AR10_.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
			track1_AR9.Name = "track1_AR9";
			track1_AR9.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
			track2_AR9.Name = "track2_AR9";
			track2_AR9.SetAttrs("width2,ColorBlack");
			FormulaData AR9 = FILLRGN((A9 == 1), track1_AR9, track2_AR9);
			AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR9_ = FILLRGN((A9 == 0), track1_AR9, track2_AR9);
			AR9_.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
			track1_AR8.Name = "track1_AR8";
			track1_AR8.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
			track2_AR8.Name = "track2_AR8";
			track2_AR8.SetAttrs("width2,ColorBlack");
			FormulaData AR8 = FILLRGN((A8 == 1), track1_AR8, track2_AR8);
			AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR8_ = FILLRGN((A8 == 0), track1_AR8, track2_AR8);
			AR8_.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
			track1_AR7.Name = "track1_AR7";
			track1_AR7.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
			track2_AR7.Name = "track2_AR7";
			track2_AR7.SetAttrs("width2,ColorBlack");
			FormulaData AR7 = FILLRGN((A7 == 1), track1_AR7, track2_AR7);
			AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR7_ = FILLRGN((A7 == 0), track1_AR7, track2_AR7);
			AR7_.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
			track1_AR6.Name = "track1_AR6";
			track1_AR6.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
			track2_AR6.Name = "track2_AR6";
			track2_AR6.SetAttrs("width2,ColorBlack");
			FormulaData AR6 = FILLRGN((A6 == 1), track1_AR6, track2_AR6);
			AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR6_ = FILLRGN((A6 == 0), track1_AR6, track2_AR6);
			AR6_.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
			track1_AR5.Name = "track1_AR5";
			track1_AR5.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
			track2_AR5.Name = "track2_AR5";
			track2_AR5.SetAttrs("width2,ColorBlack");
			FormulaData AR5 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
			AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR5_ = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
			AR5_.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
			track1_AR4.Name = "track1_AR4";
			track1_AR4.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
			track2_AR4.Name = "track2_AR4";
			track2_AR4.SetAttrs("width2,ColorBlack");
			FormulaData AR4 = FILLRGN((A4 == 1), track1_AR4, track2_AR4);
			AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR4_ = FILLRGN((A4 == 0), track1_AR4, track2_AR4);
			AR4_.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
			track1_AR3.Name = "track1_AR3";
			track1_AR3.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
			track2_AR3.Name = "track2_AR3";
			track2_AR3.SetAttrs("width2,ColorBlack");
			FormulaData AR3 = FILLRGN((A3 == 1), track1_AR3, track2_AR3);
			AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR3_ = FILLRGN((A3 == 0), track1_AR3, track2_AR3);
			AR3_.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
			track1_AR2.Name = "track1_AR2";
			track1_AR2.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
			track2_AR2.Name = "track2_AR2";
			track2_AR2.SetAttrs("width2,ColorBlack");
			FormulaData AR2 = FILLRGN((A2 == 1), track1_AR2, track2_AR2);
			AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR2_ = FILLRGN((A2 == 0), track1_AR2, track2_AR2);
			AR2_.SetAttrs("ExtendLR,Brush#FFFF00FF");
			FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
			track1_AR1.Name = "track1_AR1";
			track1_AR1.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
			track2_AR1.Name = "track2_AR1";
			track2_AR1.SetAttrs("width2,ColorBlack");
			FormulaData AR1 = FILLRGN((A1 == 1), track1_AR1, track2_AR1);
			AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
			FormulaData AR1_ = FILLRGN((A1 == 0), track1_AR1, track2_AR1);
			AR1_.SetAttrs("ExtendLR,Brush#FFFF00FF");
			// Bottom strip lies between band21 (0) and band22 (-2) and is driven by the change in
			// Total rather than by one flag. The condition holds when Total is equal to or above
			// its previous bar's value, so a tie counts with a rise. Example: Total going 11 then
			// 12, or 12 then 12, selects the first fill; Total going 12 then 11 selects the
			// second.
			FormulaData track1_AR0 = IF((Total >= REF(Total,1)), band21, band22);
			track1_AR0.Name = "track1_AR0";
			track1_AR0.SetAttrs("width2,ColorBlack");
			FormulaData track2_AR0 = IF((Total >= REF(Total,1)), band22, band21);
			track2_AR0.Name = "track2_AR0";
			track2_AR0.SetAttrs("width2,ColorBlack");
			FormulaData AR0 = FILLRGN((Total >= REF(Total,1)), track1_AR0, track2_AR0);
			AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
			// Written as the strict opposite of the comparison used for the track swap and the
			// first fill. Editing one of these comparisons without the other would let both fills,
			// or neither, apply on the same bar.
			FormulaData AR0_ = FILLRGN((Total < REF(Total,1)), track1_AR0, track2_AR0);
			AR0_.SetAttrs("ExtendLR,Brush#FF800000");
			// Text display is switched off for each of the 42 track lines, two per strip across 21
			// strips. The fills are not passed to SETTEXTVISIBLE.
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

			// Returns 84 series, four per strip, in the order track1, track2, fill for the true
			// condition, then fill for the false one. The list starts with the top strip (A20) and
			// ends with the Total-driven strip. The PZO values, flags, Total and band levels are
			// not returned on their own; they appear only through the tracks and fills built from
			// them.
			return new FormulaPackage(new FormulaData[]{track1_AR20, track2_AR20, AR20, AR20_, track1_AR19, track2_AR19, AR19, AR19_, track1_AR18, track2_AR18, AR18, AR18_, track1_AR17, track2_AR17, AR17, AR17_, track1_AR16, track2_AR16, AR16, AR16_, track1_AR15, track2_AR15, AR15, AR15_, track1_AR14, track2_AR14, AR14, AR14_, track1_AR13, track2_AR13, AR13, AR13_, track1_AR12, track2_AR12, AR12, AR12_, track1_AR11, track2_AR11, AR11, AR11_, track1_AR10, track2_AR10, AR10, AR10_, track1_AR9, track2_AR9, AR9, AR9_, track1_AR8, track2_AR8, AR8, AR8_, track1_AR7, track2_AR7, AR7, AR7_, track1_AR6, track2_AR6, AR6, AR6_, track1_AR5, track2_AR5, AR5, AR5_, track1_AR4, track2_AR4, AR4, AR4_, track1_AR3, track2_AR3, AR3, AR3_, track1_AR2, track2_AR2, AR2, AR2_, track1_AR1, track2_AR1, AR1, AR1_, track1_AR0, track2_AR0, AR0, AR0_}, "");
		}

		/// <summary>
		/// The long name of the formula.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}
	
		/// <summary>
		/// The description of the formula.
		/// </summary>
		public override string Description
		{
			get { return @""; } 
		}
	}
	
}
