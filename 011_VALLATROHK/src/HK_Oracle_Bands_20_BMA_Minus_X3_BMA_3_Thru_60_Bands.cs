/*
 * Draws a stacked ribbon chart from twenty trend comparisons of smoothed bar midpoints, with a
 * bottom row that shows whether the count of rising comparisons went up or down. Run smooths the
 * average of each bar's open and close with thirty-four two-pole Butterworth filters. It compares
 * each of twenty shorter filters with the one at three times its period and turns each comparison
 * into a 0 or 1 flag. A fixed ladder of constant band levels, from 40 down to -2, gives every flag
 * its own horizontal row; the flags' sum drives the bottom row. Each row is two track lines that
 * trade places on its flag plus one fill per flag state, and all rows are packed into the returned
 * FormulaPackage from top to bottom.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

//This indicator is an example on how to create your own AR tracks.



namespace VALLATRO.HK
{
     /// <summary>
     /// The category attribute groups this formula under LANDERA in the indicator picker.
     /// </summary>
     [UserCategory("HK")]

    public class HK_Oracle_Bands_20_BMA_Minus_X3_BMA_3_Thru_60_Bands  : FormulaBase
    {


        /// <summary>
        /// Needs no set-up: every series is built inside Run from the data provider it is handed,
        /// so no state is kept between runs.
        /// </summary>
        public HK_Oracle_Bands_20_BMA_Minus_X3_BMA_3_Thru_60_Bands ()
        {


        }


        //----- METHOD RUN --------------------------
        public override FormulaPackage Run  (IDataProvider DP)
        {


            // OPEN and CLOSE below are read through the base class, so the provider is stored on
            // it before any series is built.
            base.DataProvider = DP;
            // Only the track and fill series among these reach the returned package; the filter,
            // flag, total and band series are intermediate steps feeding them.
            FormulaData B1, B2, B3, B4, B5, B6, B7, B8, B9, B10, B11, B12,
                B13, B14, B15, B16, B17, B18, B19, B20, B21, B22, B23, B24, B25, B26, B27, B28, B29, B30, B31,
                B32, B33, B34, Total, TotalA, width, lowest, highest, BandWidth, Band1, Band2, Band3, Band4, Band5,
                Band6, Band7, Band8, Band9, Band10, Band11, Band12, Band13, Band14, Band15, Band16, Band17, Band18,
                Band19, Band20, Band21, Band22, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13, A14, A15, A16, A17, A18,
                A19, A20, Track1_AR0, Track2_AR0, Fill_AR0UP, Fill_AR0DN, Track1_AR1, Track2_AR1, Fill_AR1UP,
                Fill_AR1DN, Track1_AR2, Track2_AR2, Fill_AR2UP, Fill_AR2DN, Track1_AR3, Track2_AR3, Fill_AR3UP,
                Fill_AR3DN, Track1_AR4, Track2_AR4, Fill_AR4UP, Fill_AR4DN, Track1_AR5, Track2_AR5, Fill_AR5UP,
                Fill_AR5DN, Track1_AR6, Track2_AR6, Fill_AR6UP, Fill_AR6DN, Track1_AR7, Track2_AR7, Fill_AR7UP,
                Fill_AR7DN, Track1_AR8, Track2_AR8, Fill_AR8UP, Fill_AR8DN, Track1_AR9, Track2_AR9, Fill_AR9UP,
                Fill_AR9DN, Track1_AR10, Track2_AR10, Fill_AR10UP, Fill_AR10DN, Track1_AR11, Track2_AR11,
                Fill_AR11UP, Fill_AR11DN, Track1_AR12, Track2_AR12, Fill_AR12UP, Fill_AR12DN, Track1_AR13,
                Track2_AR13, Fill_AR13UP, Fill_AR13DN, Track1_AR14, Track2_AR14, Fill_AR14UP, Fill_AR14DN,
                Track1_AR15, Track2_AR15, Fill_AR15UP, Fill_AR15DN, Track1_AR16, Track2_AR16, Fill_AR16UP,
                Fill_AR16DN, Track1_AR17, Track2_AR17, Fill_AR17UP, Fill_AR17DN, Track1_AR18, Track2_AR18,
                Fill_AR18UP, Fill_AR18DN, Track1_AR19, Track2_AR19, Fill_AR19UP, Fill_AR19DN, Track1_AR20, 
                Track2_AR20, Fill_AR20UP, Fill_AR20DN, BSL, Fill_NRUp, Fill_NRDn;

            // Every filter smooths the same input, the midpoint of a bar's open and close; for
            // example, open 10 and close 12 give 11. B1 through B21 step the period by 3, from 3
            // up to 63.
            B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            B1.Name = "B1";
            B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 6);
            B2.Name = "B2";
            B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 9);
            B3.Name = "B3";
            B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            B4.Name = "B4";
            B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            B5.Name = "B5";
            B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 18);
            B6.Name = "B6";
            B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 21);
            B7.Name = "B7";
            B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
            B8.Name = "B8";
            B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 27);
            B9.Name = "B9";
            B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            B10.Name = "B10";
            B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 33);
            B11.Name = "B11";
            B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
            B12.Name = "B12";
            B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 39);
            B13.Name = "B13";
            B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 42);
            B14.Name = "B14";
            B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            B15.Name = "B15";
            B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
            B16.Name = "B16";
            B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 51);
            B17.Name = "B17";
            B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 54);
            B18.Name = "B18";
            B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 57);
            B19.Name = "B19";
            B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B20.Name = "B20";
            B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 63);
            B21.Name = "B21";
            // From B22 on, the step widens to 9, giving periods 72 through 180 for B22 to B34.
            // Each of these sits at exactly three times the period of one of B8 through B20, which
            // is what the flag pairings below rely on.
            B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
            B22.Name = "B22";
            B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 81);
            B23.Name = "B23";
            B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
            B24.Name = "B24";
            B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 99);
            B25.Name = "B25";
            B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 108);
            B26.Name = "B26";
            B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 117);
            B27.Name = "B27";
            B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 126);
            B28.Name = "B28";
            B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 135);
            B29.Name = "B29";
            B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144);
            B30.Name = "B30";
            B31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 153);
            B31.Name = "B31";
            B32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 162);
            B32.Name = "B32";
            B33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 171);
            B33.Name = "B33";
            B34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180);
            B34.Name = "B34";
            // A flag is 1 only when the shorter filter is strictly above its partner at triple the
            // period; equal values give 0. A1 compares periods 3 and 9, A2 compares 6 and 18, and
            // so on up to A20, which compares 60 and 180.
            A1 = IF((B1 - B3) > 0, 1, 0);
            A1.Name = "A1";
            A2 = IF((B2 - B6) > 0, 1, 0);
            A2.Name = "A2";
            A3 = IF((B3 - B9) > 0, 1, 0);
            A3.Name = "A3";
            A4 = IF((B4 - B12) > 0, 1, 0);
            A4.Name = "A4";
            A5 = IF((B5 - B15) > 0, 1, 0);
            A5.Name = "A5";
            A6 = IF((B6 - B18) > 0, 1, 0);
            A6.Name = "A6";
            A7 = IF((B7 - B21) > 0, 1, 0);
            A7.Name = "A7";
            // From A8 on, the partner's index is no longer three times the flag's index, because
            // the filter periods widen at B22. A8 pairs B8's period 24 with B22's 72, and A20
            // pairs B20's 60 with B34's 180.
            A8 = IF((B8 - B22) > 0, 1, 0);
            A8.Name = "A8";
            A9 = IF((B9 - B23) > 0, 1, 0);
            A9.Name = "A9";
            A10 = IF((B10 - B24) > 0, 1, 0);
            A10.Name = "A10";
            A11 = IF((B11 - B25) > 0, 1, 0);
            A11.Name = "A11";
            A12 = IF((B12 - B26) > 0, 1, 0);
            A12.Name = "A12";
            A13 = IF((B13 - B27) > 0, 1, 0);
            A13.Name = "A13";
            A14 = IF((B14 - B28) > 0, 1, 0);
            A14.Name = "A14";
            A15 = IF((B15 - B29) > 0, 1, 0);
            A15.Name = "A15";
            A16 = IF((B16 - B30) > 0, 1, 0);
            A16.Name = "A16";
            A17 = IF((B17 - B31) > 0, 1, 0);
            A17.Name = "A17";
            A18 = IF((B18 - B32) > 0, 1, 0);
            A18.Name = "A18";
            A19 = IF((B19 - B33) > 0, 1, 0);
            A19.Name = "A19";
            A20 = IF((B20 - B34) > 0, 1, 0);
            A20.Name = "A20";
            // Total counts how many of the twenty flags are 1 on a bar, so it runs from 0 to 20;
            // the bottom row and BSL follow its bar-to-bar change, not its level.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 +
                    A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // These three constants fix the whole ladder: 21 equal bands spanning 0 to 42. The
            // levels do not depend on price, so the rows stay at the same heights on any symbol.
            width = 21;
            width.Name = "width";
            lowest = 0;
            lowest.Name = "lowest";
            highest = 42;
            highest.Name = "highest";
            // (42 - 0) / 21 gives a band height of 2, and each band below subtracts it once. Band1
            // is 40, Band2 is 38, and in general BandN is 42 - 2N.
            BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            Band1 = highest - BandWidth;
            Band1.Name = "band1";
            Band2 = Band1 - BandWidth;
            Band2.Name = "band2";
            Band3 = Band2 - BandWidth;
            Band3.Name = "band3";
            Band4 = Band3 - BandWidth;
            Band4.Name = "band4";
            Band5 = Band4 - BandWidth;
            Band5.Name = "band5";
            Band6 = Band5 - BandWidth;
            Band6.Name = "band6";
            Band7 = Band6 - BandWidth;
            Band7.Name = "band7";
            Band8 = Band7 - BandWidth;
            Band8.Name = "band8";
            Band9 = Band8 - BandWidth;
            Band9.Name = "band9";
            Band10 = Band9 - BandWidth;
            Band10.Name = "band10";
            Band11 = Band10 - BandWidth;
            Band11.Name = "band11";
            Band12 = Band11 - BandWidth;
            Band12.Name = "band12";
            Band13 = Band12 - BandWidth;
            Band13.Name = "band13";
            Band14 = Band13 - BandWidth;
            Band14.Name = "band14";
            Band15 = Band14 - BandWidth;
            Band15.Name = "band15";
            Band16 = Band15 - BandWidth;
            Band16.Name = "band16";
            Band17 = Band16 - BandWidth;
            Band17.Name = "band17";
            Band18 = Band17 - BandWidth;
            Band18.Name = "band18";
            Band19 = Band18 - BandWidth;
            Band19.Name = "band19";
            Band20 = Band19 - BandWidth;
            Band20.Name = "band20";
            Band21 = Band20 - BandWidth;
            Band21.Name = "band21";
            // Band22 lands at -2, one step below lowest, so the bottom row from Band21 at 0 to
            // Band22 sits under the zero line. Changing width, lowest or highest shifts every row,
            // because each band is derived from the one above it.
            Band22 = Band21 - BandWidth;
            Band22.Name = "band22";

            // The A20 row is the top one, between Band1 at 40 and Band2 at 38. Track1 takes the
            // upper edge when the flag is 1 and the lower edge when it is 0.
            Track1_AR20 = IF(A20 == 1, Band1, Band2);
            Track1_AR20.Name = "track1_AR20";
            // Track2 always takes the edge Track1 did not, so the two lines swap whenever the flag
            // flips while the pair still spans the same row.
            Track2_AR20 = IF(A20 == 1, Band2, Band1);
            Track2_AR20.Name = "track2_AR20";
            Track1_AR20.SetAttrs("width2,ColorBlack");
            Track2_AR20.SetAttrs("width2,ColorBlack");
            // The up fill covers the space between the two tracks only on bars where A20 is 1, and
            // the down fill only on bars where it is 0. Because A20 only takes 0 or 1, the two
            // conditions never hold on the same bar.
            Fill_AR20UP = FILLRGN(A20 == 1, Track1_AR20, Track2_AR20);
            Fill_AR20UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            // Same row and tracks as the up fill, with the opposite condition and a different
            // brush, so the row's fill shows the flag's state on each bar.
            Fill_AR20DN = FILLRGN(A20 == 0, Track1_AR20, Track2_AR20);
            Fill_AR20DN.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each lower flag repeats this pattern one band further down: A19 uses Band2 and
            // Band3, A18 uses Band3 and Band4, and in general flag Ak sits between Band(21 - k)
            // and Band(22 - k).
            Track1_AR19 = IF(A19 == 1, Band2, Band3);
            Track1_AR19.Name = "track1_AR19";
            Track2_AR19 = IF(A19 == 1, Band3, Band2);
            Track2_AR19.Name = "track2_AR19";
            Track1_AR19.SetAttrs("width2,ColorBlack");
            Track2_AR19.SetAttrs("width2,ColorBlack");
            Fill_AR19UP = FILLRGN(A19 == 1, Track1_AR19, Track2_AR19);
            Fill_AR19UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            Fill_AR19DN = FILLRGN(A19 == 0, Track1_AR19, Track2_AR19);
            Fill_AR19DN.SetAttrs("ExtendLR,Brush#FFFF0000");

            Track1_AR18 = IF(A18 == 1, Band3, Band4);
            Track1_AR18.Name = "track1_AR18";
            Track2_AR18 = IF(A18 == 1, Band4, Band3);
            Track2_AR18.Name = "track2_AR18";
            Track1_AR18.SetAttrs("width2,ColorBlack");
            Track2_AR18.SetAttrs("width2,ColorBlack");
            Fill_AR18UP = FILLRGN(A18 == 1, Track1_AR18, Track2_AR18);
            Fill_AR18UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            Fill_AR18DN = FILLRGN(A18 == 0, Track1_AR18, Track2_AR18);
            Fill_AR18DN.SetAttrs("ExtendLR,Brush#FFFF0000");

            Track1_AR17 = IF(A17 == 1, Band4, Band5);
            Track1_AR17.Name = "track1_AR17";
            Track2_AR17 = IF(A17 == 1, Band5, Band4);
            Track2_AR17.Name = "track2_AR17";
            Track1_AR17.SetAttrs("width2,ColorBlack");
            Track2_AR17.SetAttrs("width2,ColorBlack");
            Fill_AR17UP = FILLRGN(A17 == 1, Track1_AR17, Track2_AR17);
            Fill_AR17UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            Fill_AR17DN = FILLRGN(A17 == 0, Track1_AR17, Track2_AR17);
            Fill_AR17DN.SetAttrs("ExtendLR,Brush#FFFF0000");

            Track1_AR16 = IF(A16 == 1, Band5, Band6);
            Track1_AR16.Name = "track1_AR16";
            Track2_AR16 = IF(A16 == 1, Band6, Band5);
            Track2_AR16.Name = "track2_AR16";
            Track1_AR16.SetAttrs("width2,ColorBlack");
            Track2_AR16.SetAttrs("width2,ColorBlack");
            Fill_AR16UP = FILLRGN(A16 == 1, Track1_AR16, Track2_AR16);
            Fill_AR16UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            Fill_AR16DN = FILLRGN(A16 == 0, Track1_AR16, Track2_AR16);
            Fill_AR16DN.SetAttrs("ExtendLR,Brush#FFFF0000");

            Track1_AR15 = IF(A15 == 1, Band6, Band7);
            Track1_AR15.Name = "track1_AR15";
            Track2_AR15 = IF(A15 == 1, Band7, Band6);
            Track2_AR15.Name = "track2_AR15";
            Track1_AR15.SetAttrs("width2,ColorBlack");
            Track2_AR15.SetAttrs("width2,ColorBlack");
            Fill_AR15UP = FILLRGN(A15 == 1, Track1_AR15, Track2_AR15);
            Fill_AR15UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            Fill_AR15DN = FILLRGN(A15 == 0, Track1_AR15, Track2_AR15);
            Fill_AR15DN.SetAttrs("ExtendLR,Brush#FFFF0000");

            Track1_AR14 = IF(A14 == 1, Band7, Band8);
            Track1_AR14.Name = "track1_AR14";
            Track2_AR14 = IF(A14 == 1, Band8, Band7);
            Track2_AR14.Name = "track2_AR14";
            Track1_AR14.SetAttrs("width2,ColorBlack");
            Track2_AR14.SetAttrs("width2,ColorBlack");
            Fill_AR14UP = FILLRGN(A14 == 1, Track1_AR14, Track2_AR14);
            Fill_AR14UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            Fill_AR14DN = FILLRGN(A14 == 0, Track1_AR14, Track2_AR14);
            Fill_AR14DN.SetAttrs("ExtendLR,Brush#FFFF0000");

            Track1_AR13 = IF(A13 == 1, Band8, Band9);
            Track1_AR13.Name = "track1_AR13";
            Track2_AR13 = IF(A13 == 1, Band9, Band8);
            Track2_AR13.Name = "track2_AR13";
            Track1_AR13.SetAttrs("width2,ColorBlack");
            Track2_AR13.SetAttrs("width2,ColorBlack");
            Fill_AR13UP = FILLRGN(A13 == 1, Track1_AR13, Track2_AR13);
            Fill_AR13UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            Fill_AR13DN = FILLRGN(A13 == 0, Track1_AR13, Track2_AR13);
            Fill_AR13DN.SetAttrs("ExtendLR,Brush#FFFF0000");

            Track1_AR12 = IF(A12 == 1, Band9, Band10);
            Track1_AR12.Name = "track1_AR12";
            Track2_AR12 = IF(A12 == 1, Band10, Band9);
            Track2_AR12.Name = "track2_AR12";
            Track1_AR12.SetAttrs("width2,ColorBlack");
            Track2_AR12.SetAttrs("width2,ColorBlack");
            Fill_AR12UP = FILLRGN(A12 == 1, Track1_AR12, Track2_AR12);
            Fill_AR12UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            Fill_AR12DN = FILLRGN(A12 == 0, Track1_AR12, Track2_AR12);
            Fill_AR12DN.SetAttrs("ExtendLR,Brush#FFFF0000");

            Track1_AR11 = IF(A11 == 1, Band10, Band11);
            Track1_AR11.Name = "track1_AR11";
            Track2_AR11 = IF(A11 == 1, Band11, Band10);
            Track2_AR11.Name = "track2_AR11";
            Track1_AR11.SetAttrs("width2,ColorBlack");
            Track2_AR11.SetAttrs("width2,ColorBlack");
            Fill_AR11UP = FILLRGN(A11 == 1, Track1_AR11, Track2_AR11);
            Fill_AR11UP.SetAttrs("ExtendLR,Brush#FF0000FF");
            Fill_AR11DN = FILLRGN(A11 == 0, Track1_AR11, Track2_AR11);
            Fill_AR11DN.SetAttrs("ExtendLR,Brush#FFFF0000");

            Track1_AR10 = IF(A10 == 1, Band11, Band12);
            Track1_AR10.Name = "track1_AR10";
            Track2_AR10 = IF(A10 == 1, Band12, Band11);
            Track2_AR10.Name = "track2_AR10";
            Track1_AR10.SetAttrs("width2,ColorBlack");
            Track2_AR10.SetAttrs("width2,ColorBlack");
            Fill_AR10UP = FILLRGN(A10 == 1, Track1_AR10, Track2_AR10);
            // From A10 down, the up and down fills switch to a second pair of brushes. This sets
            // the ten rows built from filter periods 3 to 30 apart from the ten rows above them.
            Fill_AR10UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            Fill_AR10DN = FILLRGN(A10 == 0, Track1_AR10, Track2_AR10);
            Fill_AR10DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

            Track1_AR9 = IF(A9 == 1, Band12, Band13);
            Track1_AR9.Name = "track1_AR9";
            Track2_AR9 = IF(A9 == 1, Band13, Band12);
            Track2_AR9.Name = "track2_AR9";
            Track1_AR9.SetAttrs("width2,ColorBlack");
            Track2_AR9.SetAttrs("width2,ColorBlack");
            Fill_AR9UP = FILLRGN(A9 == 1, Track1_AR9, Track2_AR9);
            Fill_AR9UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            Fill_AR9DN = FILLRGN(A9 == 0, Track1_AR9, Track2_AR9);
            Fill_AR9DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

            Track1_AR8 = IF(A8 == 1, Band13, Band14);
            Track1_AR8.Name = "track1_AR8";
            Track2_AR8 = IF(A8 == 1, Band14, Band13);
            Track2_AR8.Name = "track2_AR8";
            Track1_AR8.SetAttrs("width2,ColorBlack");
            Track2_AR8.SetAttrs("width2,ColorBlack");
            Fill_AR8UP = FILLRGN(A8 == 1, Track1_AR8, Track2_AR8);
            Fill_AR8UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            Fill_AR8DN = FILLRGN(A8 == 0, Track1_AR8, Track2_AR8);
            Fill_AR8DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

            Track1_AR7 = IF(A7 == 1, Band14, Band15);
            Track1_AR7.Name = "track1_AR7";
            Track2_AR7 = IF(A7 == 1, Band15, Band14);
            Track2_AR7.Name = "track2_AR7";
            Track1_AR7.SetAttrs("width2,ColorBlack");
            Track2_AR7.SetAttrs("width2,ColorBlack");
            Fill_AR7UP = FILLRGN(A7 == 1, Track1_AR7, Track2_AR7);
            Fill_AR7UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            Fill_AR7DN = FILLRGN(A7 == 0, Track1_AR7, Track2_AR7);
            Fill_AR7DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

            Track1_AR6 = IF(A6 == 1, Band15, Band16);
            Track1_AR6.Name = "track1_AR6";
            Track2_AR6 = IF(A6 == 1, Band16, Band15);
            Track2_AR6.Name = "track2_AR6";
            Track1_AR6.SetAttrs("width2,ColorBlack");
            Track2_AR6.SetAttrs("width2,ColorBlack");
            Fill_AR6UP = FILLRGN(A6 == 1, Track1_AR6, Track2_AR6);
            Fill_AR6UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            Fill_AR6DN = FILLRGN(A6 == 0, Track1_AR6, Track2_AR6);
            Fill_AR6DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

            Track1_AR5 = IF(A5 == 1, Band16, Band17);
            Track1_AR5.Name = "track1_AR5";
            Track2_AR5 = IF(A5 == 1, Band17, Band16);
            Track2_AR5.Name = "track2_AR5";
            Track1_AR5.SetAttrs("width2,ColorBlack");
            Track2_AR5.SetAttrs("width2,ColorBlack");
            Fill_AR5UP = FILLRGN(A5 == 1, Track1_AR5, Track2_AR5);
            Fill_AR5UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            Fill_AR5DN = FILLRGN(A5 == 0, Track1_AR5, Track2_AR5);
            Fill_AR5DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

            Track1_AR4 = IF(A4 == 1, Band17, Band18);
            Track1_AR4.Name = "track1_AR4";
            Track2_AR4 = IF(A4 == 1, Band18, Band17);
            Track2_AR4.Name = "track2_AR4";
            Track1_AR4.SetAttrs("width2,ColorBlack");
            Track2_AR4.SetAttrs("width2,ColorBlack");
            Fill_AR4UP = FILLRGN(A4 == 1, Track1_AR4, Track2_AR4);
            Fill_AR4UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            Fill_AR4DN = FILLRGN(A4 == 0, Track1_AR4, Track2_AR4);
            Fill_AR4DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

            Track1_AR3 = IF(A3 == 1, Band18, Band19);
            Track1_AR3.Name = "track1_AR3";
            Track2_AR3 = IF(A3 == 1, Band19, Band18);
            Track2_AR3.Name = "track2_AR3";
            Track1_AR3.SetAttrs("width2,ColorBlack");
            Track2_AR3.SetAttrs("width2,ColorBlack");
            Fill_AR3UP = FILLRGN(A3 == 1, Track1_AR3, Track2_AR3);
            Fill_AR3UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            Fill_AR3DN = FILLRGN(A3 == 0, Track1_AR3, Track2_AR3);
            Fill_AR3DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

            Track1_AR2 = IF(A2 == 1, Band19, Band20);
            Track1_AR2.Name = "track1_AR2";
            Track2_AR2 = IF(A2 == 1, Band20, Band19);
            Track2_AR2.Name = "track2_AR2";
            Track1_AR2.SetAttrs("width2,ColorBlack");
            Track2_AR2.SetAttrs("width2,ColorBlack");
            Fill_AR2UP = FILLRGN(A2 == 1, Track1_AR2, Track2_AR2);
            Fill_AR2UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            Fill_AR2DN = FILLRGN(A2 == 0, Track1_AR2, Track2_AR2);
            Fill_AR2DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A1, the fastest comparison (periods 3 and 9), gets the lowest flag row, from Band20
            // at 2 to Band21 at 0, directly above the bottom row.
            Track1_AR1 = IF(A1 == 1, Band20, Band21);
            Track1_AR1.Name = "track1_AR1";
            Track2_AR1 = IF(A1 == 1, Band21, Band20);
            Track2_AR1.Name = "track2_AR1";
            Track1_AR1.SetAttrs("width2,ColorBlack");
            Track2_AR1.SetAttrs("width2,ColorBlack");
            Fill_AR1UP = FILLRGN(A1 == 1, Track1_AR1, Track2_AR1);
            Fill_AR1UP.SetAttrs("ExtendLR,Brush#FF00FFFF");
            Fill_AR1DN = FILLRGN(A1 == 0, Track1_AR1, Track2_AR1);
            Fill_AR1DN.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom row, between Band21 at 0 and Band22 at -2, follows the change in Total
            // rather than a single flag. REF(Total, 1) is the previous bar's Total, and using >=
            // keeps Track1 on the upper edge when Total is unchanged.
            Track1_AR0 = IF(Total >= REF(Total, 1), Band21, Band22);
            Track1_AR0.Name = "track1_AR0";
            Track2_AR0 = IF(Total >= REF(Total, 1), Band22, Band21);
            Track2_AR0.Name = "track2_AR0";
            Track1_AR0.SetAttrs("width2,ColorBlack");
            Track2_AR0.SetAttrs("width2,ColorBlack");

            // BSL turns the same change into three states: 1 when Total rose, -1 when it fell, and
            // 0 when it held. For example, Totals of 12, 14, 14, 13 give BSL values 1, 0, -1 for
            // the last three bars.
            BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
            BSL.Name = "BSL";


            // In C#, == and != bind tighter than &, so each argument reads as (BSL == 1) &
            // (REF(BSL, 1) != 1), meaning a bar where BSL newly becomes 1. The up fill's first
            // argument marks a new rise and its second a new fall. With the example above, the
            // rise to 14 is a start, the flat 14 is neither event, and the drop to 13 is a reset.
            Fill_NRUp = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1),
                                Track1_AR0, Track2_AR0);
            Fill_NRUp.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Mirrors the up fill: a new fall is its start event and a new rise is its reset. Both
            // fills share the bottom row's two tracks and differ only in brush.
            Fill_NRDn = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1),
                                Track1_AR0, Track2_AR0);
            Fill_NRDn.SetAttrs("ExtendLR,Brush#FF800000");


            // Turns off text display for both track lines of every row, the twenty flag rows here
            // and the bottom row after them, so each row shows only its lines and fills.
            SETTEXTVISIBLE(Track1_AR1, false);
            SETTEXTVISIBLE(Track2_AR1, false);

            SETTEXTVISIBLE(Track1_AR2, false);
            SETTEXTVISIBLE(Track2_AR2, false);

            SETTEXTVISIBLE(Track1_AR3, false);
            SETTEXTVISIBLE(Track2_AR3, false);

            SETTEXTVISIBLE(Track1_AR4, false);
            SETTEXTVISIBLE(Track2_AR4, false);

            SETTEXTVISIBLE(Track1_AR5, false);
            SETTEXTVISIBLE(Track2_AR5, false);

            SETTEXTVISIBLE(Track1_AR6, false);
            SETTEXTVISIBLE(Track2_AR6, false);

            SETTEXTVISIBLE(Track1_AR7, false);
            SETTEXTVISIBLE(Track2_AR7, false);

            SETTEXTVISIBLE(Track1_AR8, false);
            SETTEXTVISIBLE(Track2_AR8, false);

            SETTEXTVISIBLE(Track1_AR9, false);
            SETTEXTVISIBLE(Track2_AR9, false);

            SETTEXTVISIBLE(Track1_AR10, false);
            SETTEXTVISIBLE(Track2_AR10, false);

            SETTEXTVISIBLE(Track1_AR11, false);
            SETTEXTVISIBLE(Track2_AR11, false);

            SETTEXTVISIBLE(Track1_AR12, false);
            SETTEXTVISIBLE(Track2_AR12, false);

            SETTEXTVISIBLE(Track1_AR13, false);
            SETTEXTVISIBLE(Track2_AR13, false);

            SETTEXTVISIBLE(Track1_AR14, false);
            SETTEXTVISIBLE(Track2_AR14, false);

            SETTEXTVISIBLE(Track1_AR15, false);
            SETTEXTVISIBLE(Track2_AR15, false);

            SETTEXTVISIBLE(Track1_AR16, false);
            SETTEXTVISIBLE(Track2_AR16, false);

            SETTEXTVISIBLE(Track1_AR17, false);
            SETTEXTVISIBLE(Track2_AR17, false);

            SETTEXTVISIBLE(Track1_AR18, false);
            SETTEXTVISIBLE(Track2_AR18, false);

            SETTEXTVISIBLE(Track1_AR19, false);
            SETTEXTVISIBLE(Track2_AR19, false);

            SETTEXTVISIBLE(Track1_AR20, false);
            SETTEXTVISIBLE(Track2_AR20, false);
            SETTEXTVISIBLE(Track1_AR0, false);
            SETTEXTVISIBLE(Track2_AR0, false);

            // The array lists each row's two tracks before its two fills, from the top row (A20)
            // down to the bottom row, four series per row and 84 in all. The empty string is
            // passed as the package's second argument.
            return new FormulaPackage(new FormulaData[] {Track1_AR20, Track2_AR20, Fill_AR20UP, Fill_AR20DN,
                        Track1_AR19, Track2_AR19, Fill_AR19UP, Fill_AR19DN,
                        Track1_AR18, Track2_AR18, Fill_AR18UP, Fill_AR18DN,
                        Track1_AR17, Track2_AR17, Fill_AR17UP, Fill_AR17DN,
                        Track1_AR16, Track2_AR16, Fill_AR16UP, Fill_AR16DN,
                        Track1_AR15, Track2_AR15, Fill_AR15UP, Fill_AR15DN,
                        Track1_AR14, Track2_AR14, Fill_AR14UP, Fill_AR14DN,
                        Track1_AR13, Track2_AR13, Fill_AR13UP, Fill_AR13DN,
                        Track1_AR12, Track2_AR12, Fill_AR12UP, Fill_AR12DN,
                        Track1_AR11, Track2_AR11, Fill_AR11UP, Fill_AR11DN,
                        Track1_AR10, Track2_AR10, Fill_AR10UP, Fill_AR10DN,
                        Track1_AR9, Track2_AR9, Fill_AR9UP, Fill_AR9DN,
                        Track1_AR8, Track2_AR8, Fill_AR8UP, Fill_AR8DN,
                        Track1_AR7, Track2_AR7, Fill_AR7UP, Fill_AR7DN,
                        Track1_AR6, Track2_AR6, Fill_AR6UP, Fill_AR6DN,
                        Track1_AR5, Track2_AR5, Fill_AR5UP, Fill_AR5DN,
                        Track1_AR4, Track2_AR4, Fill_AR4UP, Fill_AR4DN,
                        Track1_AR3, Track2_AR3, Fill_AR3UP, Fill_AR3DN,
                        Track1_AR2, Track2_AR2, Fill_AR2UP, Fill_AR2DN,
                        Track1_AR1, Track2_AR1, Fill_AR1UP, Fill_AR1DN,
                        Track1_AR0, Track2_AR0, Fill_NRUp, Fill_NRDn}, "");

        }


        //----- END of METHOD RUN --------------------------



        //----- COMMON/CUSTOM PROPERTIES --------------------    
        public override string LongName
        {
            // Returns the fixed name "Bands" for this formula, independent of the class name.
            get
            {
                return "Bands";
            }

        }


        /// <summary>
        /// Returns an empty description; no text about the formula is supplied.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

        //----- END of COMMON/CUSTOM PROPERTIES --------------------      


    } //----- END of Class --------------------------
}
