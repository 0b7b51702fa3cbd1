/*
 * Turns each bar's volume-weighted close change into twenty up-or-down flags, one for each
 * exponential average length from 5 to 100 in steps of 5, and draws them as a ladder of stacked
 * horizontal strips. Fixed levels from 40 down to -2, two units apart, give each flag its own
 * two-unit strip, with length 100 at the top and length 5 just above zero. Each strip is made of
 * two boundary lines that trade places with the flag, plus two fills: one drawn when the flag is 1
 * and one when it is 0. A bottom strip between 0 and -2 shows instead whether the count of set
 * flags rose or held against the previous bar. Run builds every series from the provider it is
 * given, and the order of the returned package fixes the order of the series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using JalveVel.Edge;


namespace VALLATRO.HK
{
	/// <summary>
	/// My version of Bands that uses HK force index EMAs 5 - 100 for 20 tracks. 
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_Force_Index_5_Thru_100_Bands : FormulaBase
	{
		/// <summary>
		/// Does no setup; every series is built inside Run, so nothing here needs to change when
		/// tracks are added.
		/// </summary>
		public HK_Oracle_Bands_20_Force_Index_5_Thru_100_Bands()
		{
		}
		/// <summary>
		/// Builds every series from the given provider on each call and returns them together in
		/// one package. Only locals are used, so no state carries over between runs. The package
		/// holds, for each track from length 100 down to track 0, its two boundary lines followed
		/// by its up fill and down fill.
		/// </summary>
		public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
		{
			// Must come first, because the close and volume series used on the next line are read
			// through this provider.
			base.DataProvider = DP;

			// Volume times the one-bar change in close, so a large-volume move weighs more than
			// the same move on thin volume. For example, a close going from 10.00 to 10.50 on
			// volume 1000 gives 500, and a drop of the same size gives -500.
			FormulaData RAW = this.V * (this.C - FormulaBase.REF(this.C, 1));
            RAW.Name = "RAW";

            // Flag for length 5: 1 when the 5-bar average of RAW is zero or above, else 0. Because
            // the test is >= 0, a flat average counts as up, and only the values 0 and 1 can
            // occur, which the track tests below rely on.
            FormulaData A1 = FormulaBase.IF((FormulaBase.EMA(RAW,5)) >= 0, 1, 0);
            A1.Name = "A1";
            // Same test with length 10; each following flag adds 5 to the length, up to 100 for
            // A20.
            FormulaData A2 = FormulaBase.IF((FormulaBase.EMA(RAW,10)) >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = FormulaBase.IF((FormulaBase.EMA(RAW,15)) >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = FormulaBase.IF((FormulaBase.EMA(RAW, 20)) >= 0, 1, 0);
            A4.Name = "A4";

            FormulaData A5 = FormulaBase.IF((FormulaBase.EMA(RAW, 25)) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = FormulaBase.IF((FormulaBase.EMA(RAW, 30)) >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = FormulaBase.IF((FormulaBase.EMA(RAW, 35)) >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = FormulaBase.IF((FormulaBase.EMA(RAW, 40)) >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = FormulaBase.IF((FormulaBase.EMA(RAW, 45)) >= 0, 1, 0);
            A9.Name = "A9";

            // Length 50 is the last of the upper ten flags; A10 down to A1 are drawn with a second
            // pair of brushes further down.
            FormulaData A10 = FormulaBase.IF((FormulaBase.EMA(RAW, 50)) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = FormulaBase.IF((FormulaBase.EMA(RAW, 55)) >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = FormulaBase.IF((FormulaBase.EMA(RAW, 60)) >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = FormulaBase.IF((FormulaBase.EMA(RAW, 65)) >= 0, 1, 0);
            A13.Name = "A13";

            FormulaData A14 = FormulaBase.IF((FormulaBase.EMA(RAW, 70)) >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = FormulaBase.IF((FormulaBase.EMA(RAW, 75)) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = FormulaBase.IF((FormulaBase.EMA(RAW, 80)) >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = FormulaBase.IF((FormulaBase.EMA(RAW, 85)) >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = FormulaBase.IF((FormulaBase.EMA(RAW, 90)) >= 0, 1, 0);
            A18.Name = "A18";

            FormulaData A19 = FormulaBase.IF((FormulaBase.EMA(RAW, 95)) >= 0, 1, 0);
            A19.Name = "A19";
            // The longest length, 100; this flag drives the topmost strip, between levels 40 and
            // 38.
            FormulaData A20 = FormulaBase.IF((FormulaBase.EMA(RAW, 100)) >= 0, 1, 0);
            A20.Name = "A20";


            // Count of flags that are set, from 0 to 20. For example, if the ten shortest averages
            // are at or above zero and the ten longest are below, the count is 10. Track 0
            // compares this count with its value one bar earlier.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = FormulaBase.MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The 42-unit range from lowest to highest is cut into 21 equal steps, one step per
            // strip for the twenty flag strips and track 0.
            FormulaData width = new FormulaData(21);
            width.Name = "width";
            FormulaData lowest = new FormulaData(0);
            lowest.Name = "lowest";
            FormulaData highest = new FormulaData(42);
            highest.Name = "highest";
            // (42 - 0) / 21 = 2, so every strip is two units tall and each band below sits 2 under
            // the one above.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // First level, 42 - 2 = 40; the chain below subtracts BandWidth once per step, so
            // bandN equals 42 - 2N.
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
            // 42 - 20 = 22; band10 is the lower edge of the strip for length 55 and the upper edge
            // of the strip for length 50.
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
            // 42 - 40 = 2, the lower edge of the strip for length 10.
            FormulaData band20 = band19 - BandWidth;
            band20.Name = "band20";
            // 42 - 42 = 0; it closes the strip for length 5 and opens track 0, so the two share
            // the zero line.
            FormulaData band21 = band20 - BandWidth;
            band21.Name = "band21";
            // 42 - 44 = -2; it falls below lowest and serves only as the bottom edge of track 0.
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";

            //Track 1 Track 20
            FormulaData track1_AR20 = FormulaBase.IF(A20 == 1, band1, band2);
            // Strip for A20 (length 100) between band1 (40) and band2 (38). When A20 is 1 this
            // line sits at 40 and its partner at 38; when A20 is 0 they trade places. So the strip
            // always spans the same two levels, and only the fill chosen below shows the flag.
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = FormulaBase.IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // Fill between the two lines on bars where A20 is 1.
            FormulaData band_AR20_blue = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            band_AR20_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            // Fill on bars where A20 is 0. Since the flag can only be 0 or 1, exactly one of the
            // two fills applies on any bar.
            FormulaData band_AR20_red = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            band_AR20_red.SetAttrs("ExtendLR,Brush#FFFF0000");

            //Track1 Track 19
            FormulaData track1_AR19 = FormulaBase.IF(A19 == 1, band2, band3);
            // Each flag one step shorter moves its strip one band lower. The strip for A(k) spans
            // band(21-k) to band(22-k), so A19 (length 95) lies between 38 and 36.
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = FormulaBase.IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData band_AR19_blue = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            band_AR19_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_AR19_red = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            band_AR19_red.SetAttrs("ExtendLR,Brush#FFFF0000");

            //Track1 Track 18
            FormulaData track1_AR18 = FormulaBase.IF(A18 == 1, band3, band4);
            // A18 (length 90) lies between band3 (36) and band4 (34); the swap and the two fills
            // follow the same rule as the tracks above.
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = FormulaBase.IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData band_AR18_blue = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            band_AR18_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_AR18_red = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            band_AR18_red.SetAttrs("ExtendLR,Brush#FFFF0000");

            //Track1 Track 17
            FormulaData track1_AR17 = FormulaBase.IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = FormulaBase.IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData band_AR17_blue = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            band_AR17_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_AR17_red = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            band_AR17_red.SetAttrs("ExtendLR,Brush#FFFF0000");

            //Track1 Track16
            FormulaData track1_AR16 = FormulaBase.IF(A16 == 1, band5, band6);
            // A16 (length 80) between band5 (32) and band6 (30).
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = FormulaBase.IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData band_AR16_blue = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            band_AR16_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_AR16_red = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            band_AR16_red.SetAttrs("ExtendLR,Brush#FFFF0000");

            //Track1 Track15
            FormulaData track1_AR15 = FormulaBase.IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = FormulaBase.IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData band_AR15_blue = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            band_AR15_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_AR15_red = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            band_AR15_red.SetAttrs("ExtendLR,Brush#FFFF0000");

            //Track1 Track14
            FormulaData track1_AR14 = FormulaBase.IF(A14 == 1, band7, band8);
            // A14 (length 70) between band7 (28) and band8 (26).
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = FormulaBase.IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData band_AR14_blue = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            band_AR14_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_AR14_red = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            band_AR14_red.SetAttrs("ExtendLR,Brush#FFFF0000");

            //Track1 Track13
            FormulaData track1_AR13 = FormulaBase.IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = FormulaBase.IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData band_AR13_blue = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            band_AR13_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_AR13_red = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            band_AR13_red.SetAttrs("ExtendLR,Brush#FFFF0000");

            //Track1 Track12
            FormulaData track1_AR12 = FormulaBase.IF(A12 == 1, band9, band10);
            // A12 (length 60) between band9 (24) and band10 (22).
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = FormulaBase.IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData band_AR12_blue = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            band_AR12_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_AR12_red = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            band_AR12_red.SetAttrs("ExtendLR,Brush#FFFF0000");

            //Track1 Track 11
            FormulaData track1_AR11 = FormulaBase.IF(A11 == 1, band10, band11);
            // A11 (length 55) between band10 (22) and band11 (20); it is the last strip drawn with
            // the first pair of brushes.
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = FormulaBase.IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData band_AR11_blue = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            band_AR11_blue.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData band_AR11_red = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            band_AR11_red.SetAttrs("ExtendLR,Brush#FFFF0000");

            //Track1 Track 10
            FormulaData track1_AR10 = FormulaBase.IF(A10 == 1, band11, band12);
            // A10 (length 50) between band11 (20) and band12 (18).
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = FormulaBase.IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData band_AR10_blue = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            // From this strip down to A1, the two fills use a different pair of brushes from the
            // lengths 55 to 100 above, so the shorter half of the ladder is shaded apart from the
            // longer half.
            band_AR10_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_AR10_red = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            band_AR10_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //Track1 Track 9
            FormulaData track1_AR9 = FormulaBase.IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = FormulaBase.IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData band_AR9_blue = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            band_AR9_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_AR9_red = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            band_AR9_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //Track1 Track 8
            FormulaData track1_AR8 = FormulaBase.IF(A8 == 1, band13, band14);
            // A8 (length 40) between band13 (16) and band14 (14).
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = FormulaBase.IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData band_AR8_blue = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            band_AR8_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_AR8_red = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            band_AR8_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //Track1 Track7
            FormulaData track1_AR7 = FormulaBase.IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = FormulaBase.IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData band_AR7_blue = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            band_AR7_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_AR7_red = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            band_AR7_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //Track1 Track6
            FormulaData track1_AR6 = FormulaBase.IF(A6 == 1, band15, band16);
            // A6 (length 30) between band15 (12) and band16 (10).
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = FormulaBase.IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData band_AR6_blue = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            band_AR6_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_AR6_red = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            band_AR6_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //Track1 Track5
            FormulaData track1_AR5 = FormulaBase.IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = FormulaBase.IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData band_AR5_blue = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            band_AR5_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_AR5_red = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            band_AR5_red.SetAttrs("ExtendLR,Brush#FFFF00FF");


            //Track1 Track4
            FormulaData track1_AR4 = FormulaBase.IF(A4 == 1, band17, band18);
            // A4 (length 20) between band17 (8) and band18 (6).
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = FormulaBase.IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData band_AR4_blue = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            band_AR4_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_AR4_red = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            band_AR4_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //Track1 Track3
            FormulaData track1_AR3 = FormulaBase.IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = FormulaBase.IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData band_AR3_blue = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            band_AR3_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_AR3_red = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            band_AR3_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //Track1 Track2
            FormulaData track1_AR2 = FormulaBase.IF(A2 == 1, band19, band20);
            // A2 (length 10) between band19 (4) and band20 (2).
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = FormulaBase.IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData band_AR2_blue = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            band_AR2_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_AR2_red = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            band_AR2_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //Track1 Track1
            FormulaData track1_AR1 = FormulaBase.IF(A1 == 1, band20, band21);
            // A1 (length 5), the shortest average, is the lowest flag strip, between band20 (2)
            // and band21 (0).
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = FormulaBase.IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData band_AR1_blue = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            band_AR1_blue.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData band_AR1_red = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            band_AR1_red.SetAttrs("ExtendLR,Brush#FFFF00FF");

            //Track 0
            FormulaData track1_AR0 = FormulaBase.IF(Total >= FormulaBase.REF(Total,1), band21, band22);
            // Unlike the other tracks, this one is driven by the count rather than by a single
            // flag: the lines sit as band21 over band22 when Total is at or above its previous
            // bar's value, and trade places when it is below. For example, a count going from 12
            // to 12 or from 12 to 14 takes the first branch, and 12 to 11 takes the second.
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = FormulaBase.IF(Total >= FormulaBase.REF(Total,1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // Drawn on bars where the count held or rose, and shaded with its own brush, unlike
            // the flag strips above.
            FormulaData band_AR0_blue = FILLRGN(Total >= FormulaBase.REF(Total,1), track1_AR0, track2_AR0);
            band_AR0_blue.SetAttrs("ExtendLR,Brush#FF00FF00");
            // The strict less-than is the exact complement of the >= test above, so on each bar at
            // most one of the two fills applies.
            FormulaData band_AR0_red = FILLRGN(Total < FormulaBase.REF(Total,1), track1_AR0, track2_AR0);
            band_AR0_red.SetAttrs("ExtendLR,Brush#FF800000");

            // Hides the text labels of all 42 boundary lines, two for each of the twenty flag
            // strips and two for track 0, so the labels do not crowd the chart. A new track's two
            // lines need their own calls here to stay hidden.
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


			// The order here sets the order of series in the package: four entries per track from
			// length 100 down to track 0. A new track needs its two lines and two fills added here
			// as well.
			return new FormulaPackage
					(
						new FormulaData[] 
						{  
							
                            track1_AR20,
                            track2_AR20,
                            band_AR20_blue,
                            band_AR20_red,
                            track1_AR19,
                            track2_AR19,
                            band_AR19_blue,
                            band_AR19_red,
                            track1_AR18,
                            track2_AR18,
                            band_AR18_blue,
                            band_AR18_red,
                            track1_AR17,
                            track2_AR17,
                            band_AR17_blue,
                            band_AR17_red,
                            track1_AR16,
                            track2_AR16,
                            band_AR16_blue,
                            band_AR16_red,
                            track1_AR15,
                            track2_AR15,
                            band_AR15_blue,
                            band_AR15_red,
                            track1_AR14,
                            track2_AR14,
                            band_AR14_blue,
                            band_AR14_red,
                            track1_AR13,
                            track2_AR13,
                            band_AR13_blue,
                            band_AR13_red,
                            track1_AR12,
                            track2_AR12,
                            band_AR12_blue,
                            band_AR12_red,
                            track1_AR11,
                            track2_AR11,
                            band_AR11_blue,
                            band_AR11_red,
                            track1_AR10,
                            track2_AR10,
                            band_AR10_blue,
                            band_AR10_red,
                            track1_AR9,
                            track2_AR9,
                            band_AR9_blue,
                            band_AR9_red,
                            track1_AR8,
                            track2_AR8,
                            band_AR8_blue,
                            band_AR8_red,
                            track1_AR7,
                            track2_AR7,
                            band_AR7_blue,
                            band_AR7_red,
                            track1_AR6,
                            track2_AR6,
                            band_AR6_blue,
                            band_AR6_red,
                            track1_AR5,
                            track2_AR5,
                            band_AR5_blue,
                            band_AR5_red,
                            track1_AR4,
                            track2_AR4,
                            band_AR4_blue,
                            band_AR4_red,
                            track1_AR3,
                            track2_AR3,
                            band_AR3_blue,
                            band_AR3_red,
                            track1_AR2,
                            track2_AR2,
                            band_AR2_blue,
                            band_AR2_red,
                            track1_AR1,
                            track2_AR1,
                            band_AR1_blue,
                            band_AR1_red,
                            track1_AR0,
                            track2_AR0,
                            band_AR0_blue,
                            band_AR0_red

							
						},
						""
					);
		}

		/// <summary>
		/// Display name the platform shows for this formula.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"; }
		}

		/// <summary>
		/// Left empty, so no description text is offered for this formula.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}		
	}
}
