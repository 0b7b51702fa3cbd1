/*
 * Draws a chart indicator as 21 stacked horizontal strips, one on top of the other. Each of the
 * top 20 strips is coloured by whether a short smoothing of the bar midpoint sits above a
 * smoothing three times slower. Run averages each bar's open and close and passes that midpoint
 * through 34 two-pole Butterworth filters, with periods 5 to 105 in steps of 5 and then 120 to 300
 * in steps of 15. It turns 20 filter pairs, each period p against 3p, into 0/1 flags. Each flag
 * fixes the order of two boundary lines and which of two fills applies. The count of flags, Total,
 * drives a 21st strip at the bottom through its bar-to-bar direction.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using VALLATRO;
using JalveVel;
namespace VALLATRO.HK
{
    /// <summary>
    /// Groups this formula under the "HK" user category.
    /// </summary>
    [UserCategory( "HK" )]
    public class HK_Oracle_Bands_20_BMA_Divide_BMA_X3_5_Thru_100_Bands : FormulaBase
    {
        /// <summary>
        /// Nothing is set up here: the class keeps no fields of its own, and every series is built
        /// as a local inside Run.
        /// </summary>
        public HK_Oracle_Bands_20_BMA_Divide_BMA_X3_5_Thru_100_Bands()
        {
        }
        /// <summary>
        /// Builds every series as a local and hands the drawable ones back in a single package.
        /// Nothing is carried between calls, so each result depends only on the provider passed in
        /// and on the base-class series derived from it.
        /// </summary>
        public override FormulaPackage Run(  JalveVel.Edge.Scripting.DataProvider.IDataProvider DP  )
        {
            // Stored on the base class before any series below is built. The OPEN and CLOSE inputs
            // used throughout are base-class members, not arguments of this method.
            DataProvider = DP;

            {
                // Every filter takes the same input, the per-bar midpoint (OPEN + CLOSE) / 2. For
                // example, open 10 and close 12 give 11. The second argument is the period, 5
                // here. The cast of 2 to FormulaData makes the division a series operation. For B1
                // to B21 the period is 5 times the index.
                FormulaData B1 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 5);
                // B1 to B34 are never returned; they feed only the A flags below.
                B1.Name = "B1";
                // Period 10. In general Bk for k up to 21 has period 5k, which is what lets A1 to
                // A7 pair Bk with B(3k): for instance B2 (10) with B6 (30).
                FormulaData B2 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 10);
                B2.Name = "B2";
                FormulaData B3 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 15);
                B3.Name = "B3";
                FormulaData B4 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 20);
                B4.Name = "B4";
                FormulaData B5 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 25);
                B5.Name = "B5";
                FormulaData B6 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 30);
                B6.Name = "B6";
                FormulaData B7 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 35);
                B7.Name = "B7";
                FormulaData B8 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 40);
                B8.Name = "B8";
                FormulaData B9 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 45);
                B9.Name = "B9";
                FormulaData B10 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 50);
                B10.Name = "B10";
                FormulaData B11 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 55);
                B11.Name = "B11";
                FormulaData B12 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 60);
                B12.Name = "B12";
                FormulaData B13 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 65);
                B13.Name = "B13";
                FormulaData B14 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 70);
                B14.Name = "B14";
                FormulaData B15 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 75);
                B15.Name = "B15";
                FormulaData B16 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 80);
                B16.Name = "B16";
                FormulaData B17 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 85);
                B17.Name = "B17";
                FormulaData B18 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 90);
                B18.Name = "B18";
                FormulaData B19 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 95);
                B19.Name = "B19";
                FormulaData B20 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 100);
                B20.Name = "B20";
                // Period 105, the last of the step-5 series. B21 is used only as the slow partner
                // of B7 (35), in A7.
                FormulaData B21 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 105);
                B21.Name = "B21";
                // From here the step is 15: B22 is 120 and B34 is 300, so Bk for k of 22 or more
                // has period 15(k - 14). This makes B(k + 14) exactly three times Bk for k from 8
                // to 20, which is how A8 to A20 are paired.
                FormulaData B22 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 120);
                B22.Name = "B22";
                FormulaData B23 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 135);
                B23.Name = "B23";
                FormulaData B24 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 150);
                B24.Name = "B24";
                FormulaData B25 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 165);
                B25.Name = "B25";
                FormulaData B26 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 180);
                B26.Name = "B26";
                FormulaData B27 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 195);
                B27.Name = "B27";
                FormulaData B28 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 210);
                B28.Name = "B28";
                FormulaData B29 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 225);
                B29.Name = "B29";
                FormulaData B30 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 240);
                B30.Name = "B30";
                FormulaData B31 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 255);
                B31.Name = "B31";
                FormulaData B32 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 270);
                B32.Name = "B32";
                FormulaData B33 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 285);
                B33.Name = "B33";
                // Longest filter at 300 bars, the slow partner of B20 (100) in A20.
                FormulaData B34 = BUTTERWORTHFILTER_2POLE(((OPEN) + (CLOSE)) / (FormulaData)2, 300);
                B34.Name = "B34";
                // A flag is 1 when the fast filter divided by the slow one exceeds 1, and 0
                // otherwise. For positive prices this is the same as fast > slow. For example,
                // 10.2 / 10.0 = 1.02 gives 1, while an exact tie gives 0. A1 compares period 5
                // (B1) with period 15 (B3).
                FormulaData A1 = IF((B1 / B3) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A1.Name = "A1";
                // Period 10 against 30. Every flag keeps the 1:3 ratio; only the time scale
                // changes.
                FormulaData A2 = IF((B2 / B6) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A2.Name = "A2";
                FormulaData A3 = IF((B3 / B9) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A3.Name = "A3";
                FormulaData A4 = IF((B4 / B12) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A4.Name = "A4";
                FormulaData A5 = IF((B5 / B15) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A5.Name = "A5";
                FormulaData A6 = IF((B6 / B18) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A6.Name = "A6";
                FormulaData A7 = IF((B7 / B21) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A7.Name = "A7";
                // First flag whose slow partner comes from the step-15 group: period 40 (B8)
                // against 120 (B22).
                FormulaData A8 = IF((B8 / B22) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A8.Name = "A8";
                FormulaData A9 = IF((B9 / B23) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A9.Name = "A9";
                // Period 50 against 150. A10 is the first of the group drawn with the second pair
                // of brush strings below.
                FormulaData A10 = IF((B10 / B24) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A10.Name = "A10";
                FormulaData A11 = IF((B11 / B25) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A11.Name = "A11";
                FormulaData A12 = IF((B12 / B26) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A12.Name = "A12";
                FormulaData A13 = IF((B13 / B27) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A13.Name = "A13";
                FormulaData A14 = IF((B14 / B28) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A14.Name = "A14";
                FormulaData A15 = IF((B15 / B29) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A15.Name = "A15";
                FormulaData A16 = IF((B16 / B30) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A16.Name = "A16";
                FormulaData A17 = IF((B17 / B31) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A17.Name = "A17";
                FormulaData A18 = IF((B18 / B32) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A18.Name = "A18";
                FormulaData A19 = IF((B19 / B33) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A19.Name = "A19";
                // Slowest pair, 100 against 300. This flag drives the top strip.
                FormulaData A20 = IF((B20 / B34) > (FormulaData)1, (FormulaData)1, (FormulaData)0);
                A20.Name = "A20";
                // Counts how many of the 20 flags are 1, so Total lies between 0 and 20 on each
                // bar; for example, 13 rising pairs give 13. It is not in the returned package. It
                // shapes the output only through the bottom strip's tracks and through BSL.
                FormulaData Total = (((((((((((((((((((A1) + (A2)) + (A3)) + (A4)) + (A5)) + (A6)) + (A7)) + (A8)) + (A9)) + (A10)) + (A11)) + (A12)) + (A13)) + (A14)) + (A15)) + (A16)) + (A17)) + (A18)) + (A19)) + (A20);
                Total.Name = "Total";
                Total.SetAttrs( "Width3,ColorBlack" );
                FormulaData TotalA = MA(Total, 5);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs( "Width3,ColorRed" );
                // The layout constants width 21, lowest 0 and highest 42 are constant series, so
                // every band level is the same on all bars.
                FormulaData width = (FormulaData)21;
                width.Name = "width";
                FormulaData lowest = (FormulaData)0;
                lowest.Name = "lowest";
                FormulaData highest = (FormulaData)42;
                highest.Name = "highest";
                // (42 - 0) / 21 = 2, the height of one strip.
                FormulaData BandWidth = (highest - lowest) / width;
                BandWidth.Name = "BandWidth";
                // Levels step down from highest by BandWidth: band1 = 40, band2 = 38, and in
                // general bandk = 42 - 2k. The 22 levels are written out one by one. Changing
                // width, lowest or highest moves them all together, but adds or removes no strips.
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
                // band21 = 42 - 42 = 0, equal to lowest. It is the boundary between the A1 strip
                // and the Total strip.
                FormulaData band21 = band20 - BandWidth;
                band21.Name = "band21";
                // band22 = -2 lies one BandWidth below lowest. It serves only as the lower edge of
                // the Total strip.
                FormulaData band22 = band21 - BandWidth;
                band22.Name = "band22";
                // Top strip, driven by A20. Between them the two tracks always hold band1 and
                // band2 (40 and 38). When A20 = 1, track1 is 40 and track2 is 38; when A20 = 0 the
                // two swap. Either way the strip covers 38 to 40, so only the line order and the
                // active fill change with the flag.
                FormulaData track1_AR20 = IF(A20 == (FormulaData)1, band1, band2);
                track1_AR20.Name = "track1_AR20";
                track1_AR20.SetAttrs( "width2,ColorBlack" );
                // The mirror of track1. Together the pair gives FILLRGN its two edges in
                // flag-dependent order.
                FormulaData track2_AR20 = IF(A20 == (FormulaData)1, band2, band1);
                track2_AR20.Name = "track2_AR20";
                track2_AR20.SetAttrs( "width2,ColorBlack" );
                // Filled between the two tracks on bars where A20 is 1. The attribute string
                // carries ExtendLR and the brush.
                FormulaData FILLRGN1 = FILLRGN(A20 == (FormulaData)1, track1_AR20, track2_AR20);
                FILLRGN1.SetAttrs( "ExtendLR,Brush#FF0000FF" );
                // Same edges, but the condition is A20 == 0, with the other brush. Because A flags
                // take only the values 0 and 1, these two conditions never hold together.
                FormulaData FILLRGN2 = FILLRGN(A20 == (FormulaData)0, track1_AR20, track2_AR20);
                FILLRGN2.SetAttrs( "ExtendLR,Brush#FFFF0000" );
                // Each following strip repeats the pattern one BandWidth lower. A19 uses band2 and
                // band3 (38 to 36), A18 band3 and band4, and so on, so Ak always sits between
                // band(21 - k) and band(22 - k).
                FormulaData track1_AR19 = IF(A19 == (FormulaData)1, band2, band3);
                track1_AR19.Name = "track1_AR19";
                track1_AR19.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR19 = IF(A19 == (FormulaData)1, band3, band2);
                track2_AR19.Name = "track2_AR19";
                track2_AR19.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN3 = FILLRGN(A19 == (FormulaData)1, track1_AR19, track2_AR19);
                FILLRGN3.SetAttrs( "ExtendLR,Brush#FF0000FF" );
                FormulaData FILLRGN4 = FILLRGN(A19 == (FormulaData)0, track1_AR19, track2_AR19);
                FILLRGN4.SetAttrs( "ExtendLR,Brush#FFFF0000" );
                FormulaData track1_AR18 = IF(A18 == (FormulaData)1, band3, band4);
                track1_AR18.Name = "track1_AR18";
                track1_AR18.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR18 = IF(A18 == (FormulaData)1, band4, band3);
                track2_AR18.Name = "track2_AR18";
                track2_AR18.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN5 = FILLRGN(A18 == (FormulaData)1, track1_AR18, track2_AR18);
                FILLRGN5.SetAttrs( "ExtendLR,Brush#FF0000FF" );
                FormulaData FILLRGN6 = FILLRGN(A18 == (FormulaData)0, track1_AR18, track2_AR18);
                FILLRGN6.SetAttrs( "ExtendLR,Brush#FFFF0000" );
                // A17 (85 against 255) spans band4 to band5, 34 to 32.
                FormulaData track1_AR17 = IF(A17 == (FormulaData)1, band4, band5);
                track1_AR17.Name = "track1_AR17";
                track1_AR17.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR17 = IF(A17 == (FormulaData)1, band5, band4);
                track2_AR17.Name = "track2_AR17";
                track2_AR17.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN7 = FILLRGN(A17 == (FormulaData)1, track1_AR17, track2_AR17);
                FILLRGN7.SetAttrs( "ExtendLR,Brush#FF0000FF" );
                FormulaData FILLRGN8 = FILLRGN(A17 == (FormulaData)0, track1_AR17, track2_AR17);
                FILLRGN8.SetAttrs( "ExtendLR,Brush#FFFF0000" );
                FormulaData track1_AR16 = IF(A16 == (FormulaData)1, band5, band6);
                track1_AR16.Name = "track1_AR16";
                track1_AR16.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR16 = IF(A16 == (FormulaData)1, band6, band5);
                track2_AR16.Name = "track2_AR16";
                track2_AR16.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN9 = FILLRGN(A16 == (FormulaData)1, track1_AR16, track2_AR16);
                FILLRGN9.SetAttrs( "ExtendLR,Brush#FF0000FF" );
                FormulaData FILLRGN10 = FILLRGN(A16 == (FormulaData)0, track1_AR16, track2_AR16);
                FILLRGN10.SetAttrs( "ExtendLR,Brush#FFFF0000" );
                FormulaData track1_AR15 = IF(A15 == (FormulaData)1, band6, band7);
                track1_AR15.Name = "track1_AR15";
                track1_AR15.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR15 = IF(A15 == (FormulaData)1, band7, band6);
                track2_AR15.Name = "track2_AR15";
                track2_AR15.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN11 = FILLRGN(A15 == (FormulaData)1, track1_AR15, track2_AR15);
                FILLRGN11.SetAttrs( "ExtendLR,Brush#FF0000FF" );
                FormulaData FILLRGN12 = FILLRGN(A15 == (FormulaData)0, track1_AR15, track2_AR15);
                FILLRGN12.SetAttrs( "ExtendLR,Brush#FFFF0000" );
                FormulaData track1_AR14 = IF(A14 == (FormulaData)1, band7, band8);
                track1_AR14.Name = "track1_AR14";
                track1_AR14.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR14 = IF(A14 == (FormulaData)1, band8, band7);
                track2_AR14.Name = "track2_AR14";
                track2_AR14.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN13 = FILLRGN(A14 == (FormulaData)1, track1_AR14, track2_AR14);
                FILLRGN13.SetAttrs( "ExtendLR,Brush#FF0000FF" );
                FormulaData FILLRGN14 = FILLRGN(A14 == (FormulaData)0, track1_AR14, track2_AR14);
                FILLRGN14.SetAttrs( "ExtendLR,Brush#FFFF0000" );
                FormulaData track1_AR13 = IF(A13 == (FormulaData)1, band8, band9);
                track1_AR13.Name = "track1_AR13";
                track1_AR13.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR13 = IF(A13 == (FormulaData)1, band9, band8);
                track2_AR13.Name = "track2_AR13";
                track2_AR13.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN15 = FILLRGN(A13 == (FormulaData)1, track1_AR13, track2_AR13);
                FILLRGN15.SetAttrs( "ExtendLR,Brush#FF0000FF" );
                FormulaData FILLRGN16 = FILLRGN(A13 == (FormulaData)0, track1_AR13, track2_AR13);
                FILLRGN16.SetAttrs( "ExtendLR,Brush#FFFF0000" );
                FormulaData track1_AR12 = IF(A12 == (FormulaData)1, band9, band10);
                track1_AR12.Name = "track1_AR12";
                track1_AR12.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR12 = IF(A12 == (FormulaData)1, band10, band9);
                track2_AR12.Name = "track2_AR12";
                track2_AR12.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN17 = FILLRGN(A12 == (FormulaData)1, track1_AR12, track2_AR12);
                FILLRGN17.SetAttrs( "ExtendLR,Brush#FF0000FF" );
                FormulaData FILLRGN18 = FILLRGN(A12 == (FormulaData)0, track1_AR12, track2_AR12);
                FILLRGN18.SetAttrs( "ExtendLR,Brush#FFFF0000" );
                FormulaData track1_AR11 = IF(A11 == (FormulaData)1, band10, band11);
                track1_AR11.Name = "track1_AR11";
                track1_AR11.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR11 = IF(A11 == (FormulaData)1, band11, band10);
                track2_AR11.Name = "track2_AR11";
                track2_AR11.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN19 = FILLRGN(A11 == (FormulaData)1, track1_AR11, track2_AR11);
                FILLRGN19.SetAttrs( "ExtendLR,Brush#FF0000FF" );
                FormulaData FILLRGN20 = FILLRGN(A11 == (FormulaData)0, track1_AR11, track2_AR11);
                FILLRGN20.SetAttrs( "ExtendLR,Brush#FFFF0000" );
                // A10 (50 against 150) spans band11 to band12, 20 to 18, near the middle of the 0
                // to 42 range.
                FormulaData track1_AR10 = IF(A10 == (FormulaData)1, band11, band12);
                track1_AR10.Name = "track1_AR10";
                track1_AR10.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR10 = IF(A10 == (FormulaData)1, band12, band11);
                track2_AR10.Name = "track2_AR10";
                track2_AR10.SetAttrs( "width2,ColorBlack" );
                // From A10 down to A1 the fills switch to a second pair of brush strings, so the
                // ten faster pairs form a separate group from A20 to A11.
                FormulaData FILLRGN21 = FILLRGN(A10 == (FormulaData)1, track1_AR10, track2_AR10);
                FILLRGN21.SetAttrs( "ExtendLR,Brush#FF00FFFF" );
                FormulaData FILLRGN22 = FILLRGN(A10 == (FormulaData)0, track1_AR10, track2_AR10);
                FILLRGN22.SetAttrs( "ExtendLR,Brush#FFFF00FF" );
                FormulaData track1_AR9 = IF(A9 == (FormulaData)1, band12, band13);
                track1_AR9.Name = "track1_AR9";
                track1_AR9.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR9 = IF(A9 == (FormulaData)1, band13, band12);
                track2_AR9.Name = "track2_AR9";
                track2_AR9.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN23 = FILLRGN(A9 == (FormulaData)1, track1_AR9, track2_AR9);
                FILLRGN23.SetAttrs( "ExtendLR,Brush#FF00FFFF" );
                FormulaData FILLRGN24 = FILLRGN(A9 == (FormulaData)0, track1_AR9, track2_AR9);
                FILLRGN24.SetAttrs( "ExtendLR,Brush#FFFF00FF" );
                FormulaData track1_AR8 = IF(A8 == (FormulaData)1, band13, band14);
                track1_AR8.Name = "track1_AR8";
                track1_AR8.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR8 = IF(A8 == (FormulaData)1, band14, band13);
                track2_AR8.Name = "track2_AR8";
                track2_AR8.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN25 = FILLRGN(A8 == (FormulaData)1, track1_AR8, track2_AR8);
                FILLRGN25.SetAttrs( "ExtendLR,Brush#FF00FFFF" );
                FormulaData FILLRGN26 = FILLRGN(A8 == (FormulaData)0, track1_AR8, track2_AR8);
                FILLRGN26.SetAttrs( "ExtendLR,Brush#FFFF00FF" );
                FormulaData track1_AR7 = IF(A7 == (FormulaData)1, band14, band15);
                track1_AR7.Name = "track1_AR7";
                track1_AR7.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR7 = IF(A7 == (FormulaData)1, band15, band14);
                track2_AR7.Name = "track2_AR7";
                track2_AR7.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN27 = FILLRGN(A7 == (FormulaData)1, track1_AR7, track2_AR7);
                FILLRGN27.SetAttrs( "ExtendLR,Brush#FF00FFFF" );
                FormulaData FILLRGN28 = FILLRGN(A7 == (FormulaData)0, track1_AR7, track2_AR7);
                FILLRGN28.SetAttrs( "ExtendLR,Brush#FFFF00FF" );
                FormulaData track1_AR6 = IF(A6 == (FormulaData)1, band15, band16);
                track1_AR6.Name = "track1_AR6";
                track1_AR6.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR6 = IF(A6 == (FormulaData)1, band16, band15);
                track2_AR6.Name = "track2_AR6";
                track2_AR6.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN29 = FILLRGN(A6 == (FormulaData)1, track1_AR6, track2_AR6);
                FILLRGN29.SetAttrs( "ExtendLR,Brush#FF00FFFF" );
                FormulaData FILLRGN30 = FILLRGN(A6 == (FormulaData)0, track1_AR6, track2_AR6);
                FILLRGN30.SetAttrs( "ExtendLR,Brush#FFFF00FF" );
                FormulaData track1_AR5 = IF(A5 == (FormulaData)1, band16, band17);
                track1_AR5.Name = "track1_AR5";
                track1_AR5.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR5 = IF(A5 == (FormulaData)1, band17, band16);
                track2_AR5.Name = "track2_AR5";
                track2_AR5.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN31 = FILLRGN(A5 == (FormulaData)1, track1_AR5, track2_AR5);
                FILLRGN31.SetAttrs( "ExtendLR,Brush#FF00FFFF" );
                FormulaData FILLRGN32 = FILLRGN(A5 == (FormulaData)0, track1_AR5, track2_AR5);
                FILLRGN32.SetAttrs( "ExtendLR,Brush#FFFF00FF" );
                FormulaData track1_AR4 = IF(A4 == (FormulaData)1, band17, band18);
                track1_AR4.Name = "track1_AR4";
                track1_AR4.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR4 = IF(A4 == (FormulaData)1, band18, band17);
                track2_AR4.Name = "track2_AR4";
                track2_AR4.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN33 = FILLRGN(A4 == (FormulaData)1, track1_AR4, track2_AR4);
                FILLRGN33.SetAttrs( "ExtendLR,Brush#FF00FFFF" );
                FormulaData FILLRGN34 = FILLRGN(A4 == (FormulaData)0, track1_AR4, track2_AR4);
                FILLRGN34.SetAttrs( "ExtendLR,Brush#FFFF00FF" );
                FormulaData track1_AR3 = IF(A3 == (FormulaData)1, band18, band19);
                track1_AR3.Name = "track1_AR3";
                track1_AR3.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR3 = IF(A3 == (FormulaData)1, band19, band18);
                track2_AR3.Name = "track2_AR3";
                track2_AR3.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN35 = FILLRGN(A3 == (FormulaData)1, track1_AR3, track2_AR3);
                FILLRGN35.SetAttrs( "ExtendLR,Brush#FF00FFFF" );
                FormulaData FILLRGN36 = FILLRGN(A3 == (FormulaData)0, track1_AR3, track2_AR3);
                FILLRGN36.SetAttrs( "ExtendLR,Brush#FFFF00FF" );
                FormulaData track1_AR2 = IF(A2 == (FormulaData)1, band19, band20);
                track1_AR2.Name = "track1_AR2";
                track1_AR2.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR2 = IF(A2 == (FormulaData)1, band20, band19);
                track2_AR2.Name = "track2_AR2";
                track2_AR2.SetAttrs( "width2,ColorBlack" );
                FormulaData FILLRGN37 = FILLRGN(A2 == (FormulaData)1, track1_AR2, track2_AR2);
                FILLRGN37.SetAttrs( "ExtendLR,Brush#FF00FFFF" );
                FormulaData FILLRGN38 = FILLRGN(A2 == (FormulaData)0, track1_AR2, track2_AR2);
                FILLRGN38.SetAttrs( "ExtendLR,Brush#FFFF00FF" );
                // The lowest flag strip, A1 (5 against 15), spans band20 to band21, from 2 down to
                // 0.
                FormulaData track1_AR1 = IF(A1 == (FormulaData)1, band20, band21);
                track1_AR1.Name = "track1_AR1";
                track1_AR1.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR1 = IF(A1 == (FormulaData)1, band21, band20);
                track2_AR1.Name = "track2_AR1";
                track2_AR1.SetAttrs( "width2,ColorBlack" );
                // Same fill pattern as the strips above. It is the last flag-driven pair; the
                // strip below it follows Total instead.
                FormulaData FILLRGN39 = FILLRGN(A1 == (FormulaData)1, track1_AR1, track2_AR1);
                FILLRGN39.SetAttrs( "ExtendLR,Brush#FF00FFFF" );
                FormulaData FILLRGN40 = FILLRGN(A1 == (FormulaData)0, track1_AR1, track2_AR1);
                FILLRGN40.SetAttrs( "ExtendLR,Brush#FFFF00FF" );
                // The bottom strip spans band21 to band22 (0 to -2). track1 takes the upper level
                // when Total is at or above its value one bar earlier, REF(Total, 1). An unchanged
                // count therefore orders the tracks the same way as a rise.
                FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
                track1_AR0.Name = "track1_AR0";
                track1_AR0.SetAttrs( "width2,ColorBlack" );
                FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
                track2_AR0.Name = "track2_AR0";
                track2_AR0.SetAttrs( "width2,ColorBlack" );
                // BSL gives Total's step: 1 for a rise, -1 for a fall, 0 for no change. For
                // example, Total going from 12 to 14 gives 1, and 14 to 14 gives 0. Unlike the
                // track test above, it separates flat bars from rises.
                FormulaData BSL = IF(Total > REF(Total, 1), (FormulaData)1, IF(Total < REF(Total, 1), (FormulaData)(-1), (FormulaData)0));
                BSL.Name = "BSL";
                // The first argument to BARSSINCEWITHRESET marks a bar where BSL becomes 1 after
                // being anything else, including 0. The second marks a bar where BSL becomes -1.
                // For the BSL sequence 0, 1, 1, 0, -1, the first event is on the second bar and
                // the second on the fifth. Flat bars trigger neither event.
                FormulaData FILLRGN41 = FILLRGN(BARSSINCEWITHRESET((BSL == (FormulaData)1 & REF(BSL, 1) != (FormulaData)1), (BSL == (FormulaData)(-1) & REF(BSL, 1) != (FormulaData)(-1))), track1_AR0, track2_AR0);
                FILLRGN41.SetAttrs( "ExtendLR,Brush#FF00FF00" );
                // The same call with the two events swapped and a different brush. This fill is
                // keyed to turns down where FILLRGN41 is keyed to turns up, over the same two
                // tracks.
                FormulaData FILLRGN42 = FILLRGN(BARSSINCEWITHRESET((BSL == (FormulaData)(-1) & REF(BSL, 1) != (FormulaData)(-1)), (BSL == (FormulaData)1 & REF(BSL, 1) != (FormulaData)1)), track1_AR0, track2_AR0);
                FILLRGN42.SetAttrs( "ExtendLR,Brush#FF800000" );
                // SETTEXTVISIBLE(false) is applied to each of the 42 track lines: the 40
                // flag-strip tracks here and the two Total-strip tracks below. The fills get no
                // such call.
                SETTEXTVISIBLE( track1_AR1, false);
                SETTEXTVISIBLE( track2_AR1, false);
                SETTEXTVISIBLE( track1_AR2, false);
                SETTEXTVISIBLE( track2_AR2, false);
                SETTEXTVISIBLE( track1_AR3, false);
                SETTEXTVISIBLE( track2_AR3, false);
                SETTEXTVISIBLE( track1_AR4, false);
                SETTEXTVISIBLE( track2_AR4, false);
                SETTEXTVISIBLE( track1_AR5, false);
                SETTEXTVISIBLE( track2_AR5, false);
                SETTEXTVISIBLE( track1_AR6, false);
                SETTEXTVISIBLE( track2_AR6, false);
                SETTEXTVISIBLE( track1_AR7, false);
                SETTEXTVISIBLE( track2_AR7, false);
                SETTEXTVISIBLE( track1_AR8, false);
                SETTEXTVISIBLE( track2_AR8, false);
                SETTEXTVISIBLE( track1_AR9, false);
                SETTEXTVISIBLE( track2_AR9, false);
                SETTEXTVISIBLE( track1_AR10, false);
                SETTEXTVISIBLE( track2_AR10, false);
                SETTEXTVISIBLE( track1_AR11, false);
                SETTEXTVISIBLE( track2_AR11, false);
                SETTEXTVISIBLE( track1_AR12, false);
                SETTEXTVISIBLE( track2_AR12, false);
                SETTEXTVISIBLE( track1_AR13, false);
                SETTEXTVISIBLE( track2_AR13, false);
                SETTEXTVISIBLE( track1_AR14, false);
                SETTEXTVISIBLE( track2_AR14, false);
                SETTEXTVISIBLE( track1_AR15, false);
                SETTEXTVISIBLE( track2_AR15, false);
                SETTEXTVISIBLE( track1_AR16, false);
                SETTEXTVISIBLE( track2_AR16, false);
                SETTEXTVISIBLE( track1_AR17, false);
                SETTEXTVISIBLE( track2_AR17, false);
                SETTEXTVISIBLE( track1_AR18, false);
                SETTEXTVISIBLE( track2_AR18, false);
                SETTEXTVISIBLE( track1_AR19, false);
                SETTEXTVISIBLE( track2_AR19, false);
                SETTEXTVISIBLE( track1_AR20, false);
                SETTEXTVISIBLE( track2_AR20, false);


                // The two Total-strip tracks, set separately, completing the 42.
                SETTEXTVISIBLE( track1_AR0, false );
                SETTEXTVISIBLE( track2_AR0, false );

                // The package lists strips from top to bottom. For each of the 20 flag strips the
                // order is its two tracks, then its flag-1 fill, then its flag-0 fill. The bottom
                // strip follows the same slots with the turn-up and turn-down fills. That gives 84
                // entries in all. The A, B, band, Total and BSL series are not included.
                return new FormulaPackage(
                    new FormulaData[]
                    {
                    track1_AR20,
                    track2_AR20,
                    FILLRGN1,
                    FILLRGN2,
                    track1_AR19,
                    track2_AR19,
                    FILLRGN3,
                    FILLRGN4,
                    track1_AR18,
                    track2_AR18,
                    FILLRGN5,
                    FILLRGN6,
                    track1_AR17,
                    track2_AR17,
                    FILLRGN7,
                    FILLRGN8,
                    track1_AR16,
                    track2_AR16,
                    FILLRGN9,
                    FILLRGN10,
                    track1_AR15,
                    track2_AR15,
                    FILLRGN11,
                    FILLRGN12,
                    track1_AR14,
                    track2_AR14,
                    FILLRGN13,
                    FILLRGN14,
                    track1_AR13,
                    track2_AR13,
                    FILLRGN15,
                    FILLRGN16,
                    track1_AR12,
                    track2_AR12,
                    FILLRGN17,
                    FILLRGN18,
                    track1_AR11,
                    track2_AR11,
                    FILLRGN19,
                    FILLRGN20,
                    track1_AR10,
                    track2_AR10,
                    FILLRGN21,
                    FILLRGN22,
                    track1_AR9,
                    track2_AR9,
                    FILLRGN23,
                    FILLRGN24,
                    track1_AR8,
                    track2_AR8,
                    FILLRGN25,
                    FILLRGN26,
                    track1_AR7,
                    track2_AR7,
                    FILLRGN27,
                    FILLRGN28,
                    track1_AR6,
                    track2_AR6,
                    FILLRGN29,
                    FILLRGN30,
                    track1_AR5,
                    track2_AR5,
                    FILLRGN31,
                    FILLRGN32,
                    track1_AR4,
                    track2_AR4,
                    FILLRGN33,
                    FILLRGN34,
                    track1_AR3,
                    track2_AR3,
                    FILLRGN35,
                    FILLRGN36,
                    track1_AR2,
                    track2_AR2,
                    FILLRGN37,
                    FILLRGN38,
                    track1_AR1,
                    track2_AR1,
                    FILLRGN39,
                    FILLRGN40,
                    track1_AR0,
                    track2_AR0,
                    FILLRGN41,
                    FILLRGN42
                    },
                    ""
                );
            }
        }

        /// <summary>
        /// Display name the platform reads for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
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
