/*
 * Builds a chart study of 21 stacked horizontal strips, each coloured by the direction of one
 * smoothed price series or by their combined count. The bar midpoint (OPEN + CLOSE) / 2 goes
 * through BUTTERWORTHFILTER_2POLE at twenty periods, 3 to 60 in steps of 3. Each filtered series
 * then goes through ROR with argument 2 and becomes a 1/0 flag according to whether that value is
 * zero or above, and the flags are summed into a count from 0 to 20. Fixed levels from 42 down in
 * steps of 2 give each flag a strip between two neighbouring levels, with the longest period at
 * the top, and the count's bar-to-bar change gets the bottom strip. Each strip is two tracks that
 * swap levels with the flag plus two FILLRGN calls with complementary conditions and their own
 * brushes, and Run returns all 84 tracks and fills in one FormulaPackage.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    /// <summary>
    /// Study class listed by the host under the HK category; all the work happens in Run, and the
    /// class holds no fields of its own beyond the DataProvider that Run sets on the base.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_MINOZO_Slope_Buttered_3_Thru_60_Bands : FormulaBase
    {
        #region Constructors

        /// <summary>
        /// Empty constructor; nothing is prepared ahead of Run, so each call rebuilds every series
        /// from the provider it is given.
        /// </summary>
        public HK_Oracle_Bands_20_MINOZO_Slope_Buttered_3_Thru_60_Bands()
        { }
        #endregion

        #region IFormula Members

        // This is where the calculation of the study occurs
        public override FormulaPackage Run(IDataProvider DP)
        {

            // Set the DataProvider for the study 
            DataProvider = DP;

            // The bar midpoint is the single input for all twenty filtered series; for a bar that
            // opens at 100 and closes at 104 the filter sees 102. valN uses period 3 × N, so val1
            // is period 3 and val20 is period 60, and changing this spacing changes which period
            // lands on which strip.
            FormulaData val1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            val1.Name = "B1";
            // Each block repeats the same input with the period raised by 3; the Name strings only
            // label the series and play no part in the arithmetic.
            FormulaData val2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6);
            val2.Name = "B2";
            FormulaData val3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9);
            val3.Name = "B3";
            FormulaData val4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            val4.Name = "B4";
            FormulaData val5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            val5.Name = "B5";
            FormulaData val6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18);
            val6.Name = "B6";
            FormulaData val7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21);
            val7.Name = "B7";
            FormulaData val8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
            val8.Name = "B8";
            FormulaData val9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27);
            val9.Name = "B9";
            FormulaData val10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            val10.Name = "B10";
            FormulaData val11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33);
            val11.Name = "B11";
            FormulaData val12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
            val12.Name = "B12";
            FormulaData val13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39);
            val13.Name = "B13";
            FormulaData val14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42);
            val14.Name = "B14";
            FormulaData val15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            val15.Name = "B15";
            FormulaData val16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
            val16.Name = "B16";
            FormulaData val17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51);
            val17.Name = "B17";
            FormulaData val18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54);
            val18.Name = "B18";
            FormulaData val19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57);
            val19.Name = "B19";
            // val20 with period 60 is the slowest series, and through a20 it drives the top strip
            // (levels 40 to 38), not the bottom one.
            FormulaData val20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            val20.Name = "B20";

            // ROR with argument 2 is applied to every filtered series; the results are used only
            // in the sign tests below, so any scaling in ROR's output leaves the strips unchanged.
            FormulaData slope1 = ROR(val1, 2);
            slope1.Name = "SLOPE1";
            FormulaData slope2 = ROR(val2, 2);
            slope2.Name = "SLOPE2";
            FormulaData slope3 = ROR(val3, 2);
            slope3.Name = "SLOPE3";
            FormulaData slope4 = ROR(val4, 2);
            slope4.Name = "SLOPE4";
            FormulaData slope5 = ROR(val5, 2);
            slope5.Name = "SLOPE5";
            FormulaData slope6 = ROR(val6, 2);
            slope6.Name = "SLOPE6";
            FormulaData slope7 = ROR(val7, 2);
            slope7.Name = "SLOPE7";
            FormulaData slope8 = ROR(val8, 2);
            slope8.Name = "SLOPE8";
            FormulaData slope9 = ROR(val9, 2);
            slope9.Name = "SLOPE9";
            FormulaData slope10 = ROR(val10, 2);
            slope10.Name = "SLOPE10";
            FormulaData slope11 = ROR(val11, 2);
            slope11.Name = "SLOPE11";
            FormulaData slope12 = ROR(val12, 2);
            slope12.Name = "SLOPE12";
            FormulaData slope13 = ROR(val13, 2);
            slope13.Name = "SLOPE13";
            FormulaData slope14 = ROR(val14, 2);
            slope14.Name = "SLOPE14";
            FormulaData slope15 = ROR(val15, 2);
            slope15.Name = "SLOPE15";
            FormulaData slope16 = ROR(val16, 2);
            slope16.Name = "SLOPE16";
            FormulaData slope17 = ROR(val17, 2);
            slope17.Name = "SLOPE17";
            FormulaData slope18 = ROR(val18, 2);
            slope18.Name = "SLOPE18";
            FormulaData slope19 = ROR(val19, 2);
            slope19.Name = "SLOPE19";
            FormulaData slope20 = ROR(val20, 2);
            slope20.Name = "SLOPE20";

            // Each flag is 1 when its ROR value is zero or above and 0 otherwise, so a perfectly
            // flat value counts as rising. Because a flag can only be 1 or 0, the == 1 and == 0
            // tests in the strip blocks below are complementary.
            FormulaData a1 = IF(slope1 >= 0, 1, 0);
            a1.Name = "A1";
            FormulaData a2 = IF(slope2 >= 0, 1, 0);
            a2.Name = "A2";
            FormulaData a3 = IF(slope3 >= 0, 1, 0);
            a3.Name = "A3";
            FormulaData a4 = IF(slope4 >= 0, 1, 0);
            a4.Name = "A4";
            FormulaData a5 = IF(slope5 >= 0, 1, 0);
            a5.Name = "A5";
            FormulaData a6 = IF(slope6 >= 0, 1, 0);
            a6.Name = "A6";
            FormulaData a7 = IF(slope7 >= 0, 1, 0);
            a7.Name = "A7";
            FormulaData a8 = IF(slope8 >= 0, 1, 0);
            a8.Name = "A8";
            FormulaData a9 = IF(slope9 >= 0, 1, 0);
            a9.Name = "A9";
            FormulaData a10 = IF(slope10 >= 0, 1, 0);
            a10.Name = "A10";
            FormulaData a11 = IF(slope11 >= 0, 1, 0);
            a11.Name = "A11";
            FormulaData a12 = IF(slope12 >= 0, 1, 0);
            a12.Name = "A12";
            FormulaData a13 = IF(slope13 >= 0, 1, 0);
            a13.Name = "A13";
            FormulaData a14 = IF(slope14 >= 0, 1, 0);
            a14.Name = "A14";
            FormulaData a15 = IF(slope15 >= 0, 1, 0);
            a15.Name = "A15";
            FormulaData a16 = IF(slope16 >= 0, 1, 0);
            a16.Name = "A16";
            FormulaData a17 = IF(slope17 >= 0, 1, 0);
            a17.Name = "A17";
            FormulaData a18 = IF(slope18 >= 0, 1, 0);
            a18.Name = "A18";
            FormulaData a19 = IF(slope19 >= 0, 1, 0);
            a19.Name = "A19";
            FormulaData a20 = IF(slope20 >= 0, 1, 0);
            a20.Name = "A20";


            // Total counts the non-negative flags, from 0 (all twenty below zero) to 20 (all at or
            // above zero); with 13 periods rising and 7 falling it reads 13. Below, it drives the
            // bottom strip, which compares it with REF(a, 1) instead of using a single flag.
            FormulaData a = a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20;
            a.Name = "Total";
            a.SetAttrs("Width3,ColorBlack");
            FormulaData aa = MA(a, 5);
            aa.Name = "TotalA";
            aa.SetAttrs("Width3,ColorRed");



            // Strip geometry is fixed rather than scaled to price: BandWidth = (42 − 0) / 21 = 2.
            // That gives band1 = 40, band2 = 38 and in general bandN = 42 − 2N, ending at band21 =
            // 0 and band22 = −2.
            FormulaData width = 21; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 42; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each level subtracts one more BandWidth from the previous one, so changing highest,
            // lowest or width moves every level together; the twenty-two levels bound twenty-one
            // strips, 2 units tall each.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
            FormulaData band19 = band18 - BandWidth; band19.Name = "band19";
            FormulaData band20 = band19 - BandWidth; band20.Name = "band20";
            FormulaData band21 = band20 - BandWidth; band21.Name = "band21";
            FormulaData band22 = band21 - BandWidth; band22.Name = "band22";
            // Top strip, for a20 (period 60), between band1 = 40 and band2 = 38. The two tracks
            // take opposite levels: with a20 at 1 track1 sits at 40 and track2 at 38, with a20 at
            // 0 they swap. The strip therefore spans the same two levels either way, and only the
            // track order and the fill that applies change.
            FormulaData flip = IF(a20 == 1, band1, band2);
            flip.Name = "track1_AR20"; flip.SetAttrs("width2,ColorBlack");
            FormulaData flip1 = IF(a20 == 1, band2, band1);
            flip1.Name = "track2_AR20"; flip1.SetAttrs("width2,ColorBlack");
            // The two FILLRGN calls take complementary conditions on a20 and different brushes, so
            // at any bar only one of them applies between the two tracks, and that is what shows
            // the strip as rising or falling.
            FormulaData fill1 = FILLRGN(a20 == 1, flip, flip1);
            fill1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill2 = FILLRGN(a20 == 0, flip, flip1);
            fill2.SetAttrs("ExtendLR,Brush#FFFF0000");


            // Same pattern one strip lower: a19 (period 57) between band2 = 38 and band3 = 36.
            // Every later block steps both the flag and the band pair down by one, so flag aN sits
            // between band(21 − N) and band(22 − N); a change to one block's bands without the
            // others makes strips overlap or leave gaps.
            FormulaData flip2 = IF(a19 == 1, band2, band3);
            flip2.Name = "track1_AR19"; flip2.SetAttrs("width2,ColorBlack");
            FormulaData flip3 = IF(a19 == 1, band3, band2);
            flip3.Name = "track2_AR19"; flip3.SetAttrs("width2,ColorBlack");
            FormulaData fill3 = FILLRGN(a19 == 1, flip2, flip3);
            fill3.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill4 = FILLRGN(a19 == 0, flip2, flip3);
            fill4.SetAttrs("ExtendLR,Brush#FFFF0000");


            // a18 (period 54) between band3 = 36 and band4 = 34, using the same pair of brushes as
            // the strips above.
            FormulaData flip4 = IF(a18 == 1, band3, band4);
            flip4.Name = "track1_AR18"; flip4.SetAttrs("width2,ColorBlack");
            FormulaData flip5 = IF(a18 == 1, band4, band3);
            flip5.Name = "track2_AR18"; flip5.SetAttrs("width2,ColorBlack");
            FormulaData fill5 = FILLRGN(a18 == 1, flip4, flip5);
            fill5.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill6 = FILLRGN(a18 == 0, flip4, flip5);
            fill6.SetAttrs("ExtendLR,Brush#FFFF0000");

            // a17 (period 51) between band4 = 34 and band5 = 32.
            FormulaData flip6 = IF(a17 == 1, band4, band5);
            flip6.Name = "track1_AR17"; flip6.SetAttrs("width2,ColorBlack");
            FormulaData flip7 = IF(a17 == 1, band5, band4);
            flip7.Name = "track2_AR17"; flip7.SetAttrs("width2,ColorBlack");
            FormulaData fill7 = FILLRGN(a17 == 1, flip6, flip7);
            fill7.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill8 = FILLRGN(a17 == 0, flip6, flip7);
            fill8.SetAttrs("ExtendLR,Brush#FFFF0000");


            // a16 (period 48) between band5 = 32 and band6 = 30.
            FormulaData flip8 = IF(a16 == 1, band5, band6);
            flip8.Name = "track1_AR16"; flip8.SetAttrs("width2,ColorBlack");
            FormulaData flip9 = IF(a16 == 1, band6, band5);
            flip9.Name = "track2_AR16"; flip9.SetAttrs("width2,ColorBlack");
            FormulaData fill9 = FILLRGN(a16 == 1, flip8, flip9);
            fill9.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill10 = FILLRGN(a16 == 0, flip8, flip9);
            fill10.SetAttrs("ExtendLR,Brush#FFFF0000");


            // a15 (period 45) between band6 = 30 and band7 = 28.
            FormulaData flip10 = IF(a15 == 1, band6, band7);
            flip10.Name = "track1_AR15"; flip10.SetAttrs("width2,ColorBlack");
            FormulaData flip11 = IF(a15 == 1, band7, band6);
            flip11.Name = "track2_AR15"; flip11.SetAttrs("width2,ColorBlack");
            FormulaData fill11 = FILLRGN(a15 == 1, flip10, flip11);
            fill11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill12 = FILLRGN(a15 == 0, flip10, flip11);
            fill12.SetAttrs("ExtendLR,Brush#FFFF0000");


            // a14 (period 42) between band7 = 28 and band8 = 26.
            FormulaData flip12 = IF(a14 == 1, band7, band8);
            flip12.Name = "track1_AR14"; flip12.SetAttrs("width2,ColorBlack");
            FormulaData flip13 = IF(a14 == 1, band8, band7);
            flip13.Name = "track2_AR14"; flip13.SetAttrs("width2,ColorBlack");
            FormulaData fill13 = FILLRGN(a14 == 1, flip12, flip13);
            fill13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill14 = FILLRGN(a14 == 0, flip12, flip13);
            fill14.SetAttrs("ExtendLR,Brush#FFFF0000");


            // a13 (period 39) between band8 = 26 and band9 = 24.
            FormulaData flip14 = IF(a13 == 1, band8, band9);
            flip14.Name = "track1_AR13"; flip14.SetAttrs("width2,ColorBlack");
            FormulaData flip15 = IF(a13 == 1, band9, band8);
            flip15.Name = "track2_AR13"; flip15.SetAttrs("width2,ColorBlack");
            FormulaData fill15 = FILLRGN(a13 == 1, flip14, flip15);
            fill15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill16 = FILLRGN(a13 == 0, flip14, flip15);
            fill16.SetAttrs("ExtendLR,Brush#FFFF0000");


            // a12 (period 36) between band9 = 24 and band10 = 22.
            FormulaData flip16 = IF(a12 == 1, band9, band10);
            flip16.Name = "track1_AR12"; flip16.SetAttrs("width2,ColorBlack");
            FormulaData flip17 = IF(a12 == 1, band10, band9);
            flip17.Name = "track2_AR12"; flip17.SetAttrs("width2,ColorBlack");
            FormulaData fill17 = FILLRGN(a12 == 1, flip16, flip17);
            fill17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill18 = FILLRGN(a12 == 0, flip16, flip17);
            fill18.SetAttrs("ExtendLR,Brush#FFFF0000");


            // a11 (period 33) between band10 = 22 and band11 = 20; this is the last strip filled
            // with the first pair of brushes, so the ten longest periods cover levels 40 down to
            // 20.
            FormulaData flip18 = IF(a11 == 1, band10, band11);
            flip18.Name = "track1_AR11"; flip18.SetAttrs("width2,ColorBlack");
            FormulaData flip19 = IF(a11 == 1, band11, band10);
            flip19.Name = "track2_AR11"; flip19.SetAttrs("width2,ColorBlack");
            FormulaData fill19 = FILLRGN(a11 == 1, flip18, flip19);
            fill19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData fill20 = FILLRGN(a11 == 0, flip18, flip19);
            fill20.SetAttrs("ExtendLR,Brush#FFFF0000");


            // From a10 (period 30, band11 = 20 to band12 = 18) down to a1, the fills switch to a
            // second pair of brushes, so the ten shortest periods, covering levels 20 down to 0,
            // stand apart from the ten longer ones above.
            FormulaData flip20 = IF(a10 == 1, band11, band12);
            flip20.Name = "track1_AR10"; flip20.SetAttrs("width2,ColorBlack");
            FormulaData flip21 = IF(a10 == 1, band12, band11);
            flip21.Name = "track2_AR10"; flip21.SetAttrs("width2,ColorBlack");
            FormulaData fill21 = FILLRGN(a10 == 1, flip20, flip21);
            fill21.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill22 = FILLRGN(a10 == 0, flip20, flip21);
            fill22.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // a9 (period 27) between band12 = 18 and band13 = 16.
            FormulaData flip22 = IF(a9 == 1, band12, band13);
            flip22.Name = "track1_AR9"; flip22.SetAttrs("width2,ColorBlack");
            FormulaData flip23 = IF(a9 == 1, band13, band12);
            flip23.Name = "track2_AR9"; flip23.SetAttrs("width2,ColorBlack");
            FormulaData fill23 = FILLRGN(a9 == 1, flip22, flip23);
            fill23.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill24 = FILLRGN(a9 == 0, flip22, flip23);
            fill24.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // a8 (period 24) between band13 = 16 and band14 = 14.
            FormulaData flip24 = IF(a8 == 1, band13, band14);
            flip24.Name = "track1_AR8"; flip24.SetAttrs("width2,ColorBlack");
            FormulaData flip25 = IF(a8 == 1, band14, band13);
            flip25.Name = "track2_AR8"; flip25.SetAttrs("width2,ColorBlack");
            FormulaData fill25 = FILLRGN(a8 == 1, flip24, flip25);
            fill25.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill26 = FILLRGN(a8 == 0, flip24, flip25);
            fill26.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // a7 (period 21) between band14 = 14 and band15 = 12.
            FormulaData flip26 = IF(a7 == 1, band14, band15);
            flip26.Name = "track1_AR7"; flip26.SetAttrs("width2,ColorBlack");
            FormulaData flip27 = IF(a7 == 1, band15, band14);
            flip27.Name = "track2_AR7"; flip27.SetAttrs("width2,ColorBlack");
            FormulaData fill27 = FILLRGN(a7 == 1, flip26, flip27);
            fill27.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill28 = FILLRGN(a7 == 0, flip26, flip27);
            fill28.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // a6 (period 18) between band15 = 12 and band16 = 10.
            FormulaData flip28 = IF(a6 == 1, band15, band16);
            flip28.Name = "track1_AR6"; flip28.SetAttrs("width2,ColorBlack");
            FormulaData flip29 = IF(a6 == 1, band16, band15);
            flip29.Name = "track2_AR6"; flip29.SetAttrs("width2,ColorBlack");
            FormulaData fill29 = FILLRGN(a6 == 1, flip28, flip29);
            fill29.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill30 = FILLRGN(a6 == 0, flip28, flip29);
            fill30.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // a5 (period 15) between band16 = 10 and band17 = 8.
            FormulaData flip30 = IF(a5 == 1, band16, band17);
            flip30.Name = "track1_AR5"; flip30.SetAttrs("width2,ColorBlack");
            FormulaData flip31 = IF(a5 == 1, band17, band16);
            flip31.Name = "track2_AR5"; flip31.SetAttrs("width2,ColorBlack");
            FormulaData fill31 = FILLRGN(a5 == 1, flip30, flip31);
            fill31.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill32 = FILLRGN(a5 == 0, flip30, flip31);
            fill32.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // a4 (period 12) between band17 = 8 and band18 = 6.
            FormulaData flip32 = IF(a4 == 1, band17, band18);
            flip32.Name = "track1_AR4"; flip32.SetAttrs("width2,ColorBlack");
            FormulaData flip33 = IF(a4 == 1, band18, band17);
            flip33.Name = "track2_AR4"; flip33.SetAttrs("width2,ColorBlack");
            FormulaData fill33 = FILLRGN(a4 == 1, flip32, flip33);
            fill33.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill34 = FILLRGN(a4 == 0, flip32, flip33);
            fill34.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // a3 (period 9) between band18 = 6 and band19 = 4.
            FormulaData flip34 = IF(a3 == 1, band18, band19);
            flip34.Name = "track1_AR3"; flip34.SetAttrs("width2,ColorBlack");
            FormulaData flip35 = IF(a3 == 1, band19, band18);
            flip35.Name = "track2_AR3"; flip35.SetAttrs("width2,ColorBlack");
            FormulaData fill35 = FILLRGN(a3 == 1, flip34, flip35);
            fill35.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill36 = FILLRGN(a3 == 0, flip34, flip35);
            fill36.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // a2 (period 6) between band19 = 4 and band20 = 2.
            FormulaData flip36 = IF(a2 == 1, band19, band20);
            flip36.Name = "track1_AR2"; flip36.SetAttrs("width2,ColorBlack");
            FormulaData flip37 = IF(a2 == 1, band20, band19);
            flip37.Name = "track2_AR2"; flip37.SetAttrs("width2,ColorBlack");
            FormulaData fill37 = FILLRGN(a2 == 1, flip36, flip37);
            fill37.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill38 = FILLRGN(a2 == 0, flip36, flip37);
            fill38.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // a1, the shortest period (3), takes the lowest flag strip, band20 = 2 to band21 = 0.
            FormulaData flip38 = IF(a1 == 1, band20, band21);
            flip38.Name = "track1_AR1"; flip38.SetAttrs("width2,ColorBlack");
            FormulaData flip39 = IF(a1 == 1, band21, band20);
            flip39.Name = "track2_AR1"; flip39.SetAttrs("width2,ColorBlack");
            FormulaData fill39 = FILLRGN(a1 == 1, flip38, flip39);
            fill39.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData fill40 = FILLRGN(a1 == 0, flip38, flip39);
            fill40.SetAttrs("ExtendLR,Brush#FFFF00FF");


            // Bottom strip, band21 = 0 to band22 = −2, follows the total count rather than one
            // flag by comparing a with REF(a, 1). A count of 12 against a REF value of 11 or 12
            // takes the first case, and against 13 the second, so an unchanged count falls on the
            // rising side, just as a zero ROR value does for the flags.
            FormulaData flip40 = IF(a >= REF(a, 1), band21, band22);
            flip40.Name = "track1_AR0"; flip40.SetAttrs("width2,ColorBlack");
            FormulaData flip41 = IF(a >= REF(a, 1), band22, band21);
            flip41.Name = "track2_AR0"; flip41.SetAttrs("width2,ColorBlack");
            // The conditions a >= REF(a, 1) and a < REF(a, 1) are complementary, and this pair
            // uses a third set of brushes, which keeps the count strip visually separate from the
            // twenty flag strips above it.
            FormulaData fill41 = FILLRGN(a >= REF(a, 1), flip40, flip41);
            fill41.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData fill42 = FILLRGN(a < REF(a, 1), flip40, flip41);
            fill42.SetAttrs("ExtendLR,Brush#FF800000");




            //text visible flase

            SETTEXTVISIBLE(flip38, false);
            // Text is switched off for all 42 tracks, two per strip for 21 strips, starting from
            // the lowest flag strip; the calls act on the same objects that are packaged below, so
            // a track added for a new strip needs its own call here to match.
            SETTEXTVISIBLE(flip39, false);
            SETTEXTVISIBLE(flip36, false);
            SETTEXTVISIBLE(flip37, false);
            SETTEXTVISIBLE(flip34, false);
            SETTEXTVISIBLE(flip35, false);
            SETTEXTVISIBLE(flip32, false);
            SETTEXTVISIBLE(flip33, false);
            SETTEXTVISIBLE(flip30, false);
            SETTEXTVISIBLE(flip31, false);
            SETTEXTVISIBLE(flip28, false);
            SETTEXTVISIBLE(flip29, false);
            SETTEXTVISIBLE(flip26, false);
            SETTEXTVISIBLE(flip27, false);
            SETTEXTVISIBLE(flip24, false);
            SETTEXTVISIBLE(flip25, false);
            SETTEXTVISIBLE(flip22, false);
            SETTEXTVISIBLE(flip23, false);
            SETTEXTVISIBLE(flip20, false);
            SETTEXTVISIBLE(flip21, false);
            SETTEXTVISIBLE(flip18, false);
            SETTEXTVISIBLE(flip19, false);
            SETTEXTVISIBLE(flip16, false);
            SETTEXTVISIBLE(flip17, false);
            SETTEXTVISIBLE(flip14, false);
            SETTEXTVISIBLE(flip15, false);
            SETTEXTVISIBLE(flip12, false);
            SETTEXTVISIBLE(flip13, false);
            SETTEXTVISIBLE(flip10, false);
            SETTEXTVISIBLE(flip11, false);
            SETTEXTVISIBLE(flip8, false);
            SETTEXTVISIBLE(flip9, false);
            SETTEXTVISIBLE(flip6, false);
            SETTEXTVISIBLE(flip7, false);
            SETTEXTVISIBLE(flip4, false);
            SETTEXTVISIBLE(flip5, false);
            SETTEXTVISIBLE(flip2, false);
            SETTEXTVISIBLE(flip3, false);
            SETTEXTVISIBLE(flip, false);
            SETTEXTVISIBLE(flip1, false);
            SETTEXTVISIBLE(flip40, false);
            SETTEXTVISIBLE(flip41, false);

            // Only tracks and fills are returned, 84 series in all, grouped by strip from the top:
            // track1, track2, the fill for a flag of 1 (or a non-falling count), then the other
            // fill, for a20 down to a1 and finally the count strip. The filtered series, ROR
            // values, flags and band levels are inputs only and are not in this list.
            return new FormulaPackage(new FormulaData[] { flip, flip1, fill1, fill2, flip2, flip3, fill3, fill4, flip4, flip5, fill5, fill6, flip6, flip7, fill7, fill8, flip8, flip9, fill9, fill10, flip10, flip11, fill11, fill12, flip12, flip13, fill13, fill14, flip14, flip15, fill15, fill16, flip16, flip17, fill17, fill18, flip18, flip19, fill19, fill20, flip20, flip21, fill21, fill22, flip22, flip23, fill23, fill24, flip24, flip25, fill25, fill26, flip26, flip27, fill27, fill28, flip28, flip29, fill29, fill30, flip30, flip31, fill31, fill32, flip32, flip33, fill33, fill34, flip34, flip35, fill35, fill36, flip36, flip37, fill37, fill38, flip38, flip39, fill39, fill40, flip40, flip41, fill41, fill42 }, "");
        }

        // A unique identifier for the Oracle 
        public override string LongName
        {
            // Fixed display name; it does not depend on anything Run computes.
            get { return "Bands"; }
        }

        // A short description of what the Oracle does
        public override string Description
        {
            // Empty description text; nothing in Run reads or sets it.
            get { return ""; }

        }

        #endregion
    }
}
