/*
 * Builds a chart study from the midpoint of each bar's open and close: twenty stacked on/off rows
 * plus one summary row at the bottom. Run smooths that midpoint with BUTTERWORTHFILTER_2POLE at 35
 * periods. It then compares twenty fast/slow pairs, where each slow period is four times the fast
 * one, and turns each comparison into a 1/0 flag. The flags are summed into a count from 0 to 20,
 * and the count's bar-to-bar direction drives the bottom row. Each row is two track lines between
 * two fixed levels plus two fill regions picked by the flag, and all of it is returned as one
 * package ordered from the top row down.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the study with the category string "HK" for the host.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Minus_X4_BMA_5_Thru_100_Bands : FormulaBase
    {
        /// <summary>
        /// Nothing to set up: every series is created inside Run, so the object holds no state of
        /// its own between calls.
        /// </summary>
        public HK_Oracle_Bands_20_BMA_Minus_X4_BMA_5_Thru_100_Bands() : base() { }

        /// <summary>
        /// Builds every series in one pass and returns them as one package. The only order the code
        /// needs is that each series is defined before anything reads it: filters, then flags, then
        /// the count, levels, tracks and fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored first, ahead of every expression below that reads OPEN and
            // CLOSE.
            DataProvider = DP;
            // Every filter takes the midpoint of each bar's open and close, so open 10 and close
            // 12 give 11. The second argument is the period. Periods run from 5 to 100 in steps of
            // 5 (B1 to B20), then from 120 to 400 in steps of 20 (B21 to B35).
            FormulaData BMA1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            // Labels are B plus the index, so B20 is the 100-period series and B35 the 400-period
            // series.
            BMA1.Name = "B1";
            FormulaData BMA2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            BMA2.Name = "B2";
            FormulaData BMA3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            BMA3.Name = "B3";
            FormulaData BMA4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            BMA4.Name = "B4";
            FormulaData BMA5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            BMA5.Name = "B5";
            FormulaData BMA6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            BMA6.Name = "B6";
            FormulaData BMA7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            BMA7.Name = "B7";
            FormulaData BMA8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            BMA8.Name = "B8";
            FormulaData BMA9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            BMA9.Name = "B9";
            FormulaData BMA10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            BMA10.Name = "B10";
            FormulaData BMA11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55);
            BMA11.Name = "B11";
            FormulaData BMA12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            BMA12.Name = "B12";
            FormulaData BMA13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65);
            BMA13.Name = "B13";
            FormulaData BMA14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70);
            BMA14.Name = "B14";
            FormulaData BMA15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            BMA15.Name = "B15";
            FormulaData BMA16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
            BMA16.Name = "B16";
            FormulaData BMA17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85);
            BMA17.Name = "B17";
            FormulaData BMA18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
            BMA18.Name = "B18";
            FormulaData BMA19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95);
            BMA19.Name = "B19";
            FormulaData BMA20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            BMA20.Name = "B20";
            // From here the step widens from 5 to 20. B21 (120) through B35 (400) serve only as
            // the slow partners for flags A6 to A20.
            FormulaData BMA21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
            BMA21.Name = "B21";
            FormulaData BMA22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 140);
            BMA22.Name = "B22";
            FormulaData BMA23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160);
            BMA23.Name = "B23";
            FormulaData BMA24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180);
            BMA24.Name = "B24";
            FormulaData BMA25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
            BMA25.Name = "B25";
            FormulaData BMA26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 220);
            BMA26.Name = "B26";
            FormulaData BMA27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 240);
            BMA27.Name = "B27";
            FormulaData BMA28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 260);
            BMA28.Name = "B28";
            FormulaData BMA29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 280);
            BMA29.Name = "B29";
            FormulaData BMA30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 300);
            BMA30.Name = "B30";
            FormulaData BMA31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 320);
            BMA31.Name = "B31";
            FormulaData BMA32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 340);
            BMA32.Name = "B32";
            FormulaData BMA33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 360);
            BMA33.Name = "B33";
            FormulaData BMA34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 380);
            BMA34.Name = "B34";
            FormulaData BMA35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 400);
            BMA35.Name = "B35";

            // A second set of filters is built with the same periods and labels. BMA_1 is a new
            // variable, while BMA2 to BMA35 are reassigned, so the flags below read the series
            // from this block.
            FormulaData BMA_1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            BMA_1.Name = "B1";
            // Each reassignment keeps the period that the same-numbered variable had above, so
            // BMAk still holds period 5k for k up to 20.
            BMA2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            BMA2.Name = "B2";
            BMA3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            BMA3.Name = "B3";
            BMA4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            BMA4.Name = "B4";
            BMA5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 25);
            BMA5.Name = "B5";
            BMA6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            BMA6.Name = "B6";
            BMA7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            BMA7.Name = "B7";
            BMA8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            BMA8.Name = "B8";
            BMA9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            BMA9.Name = "B9";
            BMA10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            BMA10.Name = "B10";
            BMA11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 55);
            BMA11.Name = "B11";
            BMA12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            BMA12.Name = "B12";
            BMA13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 65);
            BMA13.Name = "B13";
            BMA14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 70);
            BMA14.Name = "B14";
            BMA15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 75);
            BMA15.Name = "B15";
            BMA16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
            BMA16.Name = "B16";
            BMA17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 85);
            BMA17.Name = "B17";
            BMA18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 90);
            BMA18.Name = "B18";
            BMA19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 95);
            BMA19.Name = "B19";
            // B20 (period 100) plays two roles: it is the slow partner for A5 and the fast member
            // for A20.
            BMA20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            BMA20.Name = "B20";
            // From BMA21 on, each series holds 120 + 20·(k − 21), so BMA35 holds 400.
            BMA21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
            BMA21.Name = "B21";
            BMA22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 140);
            BMA22.Name = "B22";
            BMA23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160);
            BMA23.Name = "B23";
            BMA24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180);
            BMA24.Name = "B24";
            BMA25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
            BMA25.Name = "B25";
            BMA26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 220);
            BMA26.Name = "B26";
            BMA27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 240);
            BMA27.Name = "B27";
            BMA28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 260);
            BMA28.Name = "B28";
            BMA29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 280);
            BMA29.Name = "B29";
            BMA30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 300);
            BMA30.Name = "B30";
            BMA31 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 320);
            BMA31.Name = "B31";
            BMA32 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 340);
            BMA32.Name = "B32";
            BMA33 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 360);
            BMA33.Name = "B33";
            BMA34 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 380);
            BMA34.Name = "B34";
            BMA35 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 400);
            BMA35.Name = "B35";

            // Each flag is 1 on bars where the faster series is strictly above the slower one, and
            // 0 otherwise, including ties. For flag Ak the fast period is 5k and the slow period
            // is 20k, a fixed 4:1 ratio: A1 compares 5 with 20, A3 compares 15 with 60.
            FormulaData A1 = IF((BMA_1 - BMA4) > 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF((BMA2 - BMA8) > 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((BMA3 - BMA12) > 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((BMA4 - BMA16) > 0, 1, 0);
            A4.Name = "A4";
            // A5 is the last flag whose slow partner comes from the 5-step block: BMA20 is period
            // 100, which is 4 × 25.
            FormulaData A5 = IF((BMA5 - BMA20) > 0, 1, 0);
            A5.Name = "A5";
            // From A6 the slow partner comes from the 20-step block. BMA21 is period 120, which is
            // 4 × 30, so the ratio holds. In general Ak uses BMA(15 + k) for k of 6 to 20.
            FormulaData A6 = IF((BMA6 - BMA21) > 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((BMA7 - BMA22) > 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((BMA8 - BMA23) > 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((BMA9 - BMA24) > 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((BMA10 - BMA25) > 0, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((BMA11 - BMA26) > 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((BMA12 - BMA27) > 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((BMA13 - BMA28) > 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((BMA14 - BMA29) > 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((BMA15 - BMA30) > 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((BMA16 - BMA31) > 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((BMA17 - BMA32) > 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((BMA18 - BMA33) > 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((BMA19 - BMA34) > 0, 1, 0);
            A19.Name = "A19";
            // A20 compares the 100-period and 400-period series, the slowest pair, and it is drawn
            // in the top row.
            FormulaData A20 = IF((BMA20 - BMA35) > 0, 1, 0);
            A20.Name = "A20";
            // Number of flags at 1 on each bar, from 0 to 20. The bottom row depends on how this
            // count changes from bar to bar, not on its level.
            FormulaData total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            total.Name = "Total";
            total.SetAttrs("Width3,ColorBlack");
            // Five-bar moving average of the count: counts 10, 12, 12, 14, 12 average to 12.
            FormulaData totalA = MA(total, 5);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width3,ColorRed");
            // The levels are constant series. Width 21 divides the span from lowest (0) to highest
            // (42) into equal rows.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 42;
            highest.Name = "highest";
            // (42 − 0) / 21 = 2, so every row is 2 units tall. Setting width to 0 would divide by
            // zero.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Levels step down from the top as bandN = 42 − 2N, so band1 = 40, band2 = 38, band20
            // = 2, band21 = 0 and band22 = −2. The 22 levels bound 21 rows: one per flag plus the
            // bottom row. Changing width, lowest or highest moves every row together.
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
            // band21 equals the value of lowest (0). band22 goes one row below it to −2, which
            // makes room for the bottom row.
            FormulaData band21 = band20 - BandWidth;
            band21.Name = "band21";
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";
            // The A20 row sits between band1 (40) and band2 (38). When A20 is 1, track1 is the
            // upper level and track2 the lower; when it is 0 they swap. The pair always spans the
            // same row, and only their order follows the flag.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            // track2 is always the mirror of track1: exactly one of the two takes the upper level
            // on each bar.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // On each bar exactly one of the two fills has a true condition, because A20 is only
            // ever 0 or 1. sigB and sigS carry different brush strings, so the row's fill shows
            // the flag state.
            FormulaData RGN_AR20sigB = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            RGN_AR20sigB.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData RGN_AR20sigS = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            RGN_AR20sigS.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Each lower flag moves down one row. A19 uses band2 to band3 (38 to 36), and in
            // general Ak uses band(21 − k) to band(22 − k).
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            // Same pattern as the A20 row: the first fill is keyed to the flag being 1, the second
            // to it being 0, and both get the same pair of tracks.
            FormulaData RGN_AR19sigB = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            RGN_AR19sigB.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData RGN_AR19sigS = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            RGN_AR19sigS.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR18sigB = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            RGN_AR18sigB.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData RGN_AR18sigS = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            RGN_AR18sigS.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR17sigB = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            RGN_AR17sigB.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData RGN_AR17sigS = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            RGN_AR17sigS.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR16sigB = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            RGN_AR16sigB.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData RGN_AR16sigS = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            RGN_AR16sigS.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR15sigB = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            RGN_AR15sigB.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData RGN_AR15sigS = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            RGN_AR15sigS.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR14sigB = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            RGN_AR14sigB.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData RGN_AR14sigS = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            RGN_AR14sigS.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR13sigB = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            RGN_AR13sigB.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData RGN_AR13sigS = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            RGN_AR13sigS.SetAttrs("ExtendLR,Brush#FFFF0000");
            // The A12 row spans band9 (24) to band10 (22). It compares periods 60 and 240.
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR12sigB = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            RGN_AR12sigB.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData RGN_AR12sigS = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            RGN_AR12sigS.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR11sigB = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            RGN_AR11sigB.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData RGN_AR11sigS = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            RGN_AR11sigS.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR10sigB = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            // Rows A10 down to A1 use a different pair of brush strings from rows A20 to A11, so
            // the faster half of the flags stands apart from the slower half.
            RGN_AR10sigB.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData RGN_AR10sigS = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            RGN_AR10sigS.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR9sigB = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            RGN_AR9sigB.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData RGN_AR9sigS = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            RGN_AR9sigS.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR8sigB = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            RGN_AR8sigB.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData RGN_AR8sigS = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            RGN_AR8sigS.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR7sigB = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            RGN_AR7sigB.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData RGN_AR7sigS = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            RGN_AR7sigS.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR6sigB = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            RGN_AR6sigB.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData RGN_AR6sigS = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            RGN_AR6sigS.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The A5 row spans band16 (10) to band17 (8) and compares periods 25 and 100.
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR5sigB = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            RGN_AR5sigB.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData RGN_AR5sigS = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            RGN_AR5sigS.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR4sigB = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            RGN_AR4sigB.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData RGN_AR4sigS = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            RGN_AR4sigS.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR3sigB = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            RGN_AR3sigB.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData RGN_AR3sigS = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            RGN_AR3sigS.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR2sigB = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            RGN_AR2sigB.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData RGN_AR2sigS = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            RGN_AR2sigS.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // A1, the 5-versus-20 pair, is the lowest flag row, between band20 (2) and band21 (0).
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData RGN_AR1sigB = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            RGN_AR1sigB.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData RGN_AR1sigS = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            RGN_AR1sigS.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom row spans band21 (0) to band22 (−2). Track order depends on whether the
            // count held or rose against the previous bar (>=), so an unchanged count gives the
            // same order as a rise.
            FormulaData track1_AR0 = IF(total >= REF(total, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(total >= REF(total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // Three-way direction of the count: 1 when it rose, −1 when it fell, 0 when unchanged.
            // Totals 8, 9, 9, 7 give BSL values 1, 0, −1 from the second bar on.
            FormulaData BSL = IF(total > REF(total, 1), 1, IF(total < REF(total, 1), -1, 0));
            BSL.Name = "BSL";
            // The first argument to BARSSINCEWITHRESET is true on a bar where BSL switches to 1
            // after not being 1. The second is true where BSL switches to −1 after not being −1.
            // With totals 8, 9, 9, 7, the first is true at the 9 that follows 8 and the second at
            // the 7. The result is the condition for this fill.
            FormulaData RGN_BSL = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);
            RGN_BSL.SetAttrs("ExtendLR,Brush#FF00FF00");
            // The same call with the two events swapped: this fill is keyed to runs that begin at
            // a switch to −1 and are reset by a switch to 1.
            FormulaData RGN_BSS = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
            RGN_BSS.SetAttrs("ExtendLR,Brush#FF800000");

            // Text is turned off for every track line, all 42 of them across rows A1 to A20 and
            // the bottom row.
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

            // The package lists four entries per row, the two tracks and then the two fills, from
            // the A20 row at the top down to the bottom row: 21 rows, 84 entries. The second
            // argument is an empty string.
            return new FormulaPackage(new FormulaData[] {
                track1_AR20, track2_AR20, RGN_AR20sigB, RGN_AR20sigS,
                track1_AR19, track2_AR19, RGN_AR19sigB, RGN_AR19sigS,
                track1_AR18, track2_AR18, RGN_AR18sigB, RGN_AR18sigS,
                track1_AR17, track2_AR17, RGN_AR17sigB, RGN_AR17sigS,
                track1_AR16, track2_AR16, RGN_AR16sigB, RGN_AR16sigS,
                track1_AR15, track2_AR15, RGN_AR15sigB, RGN_AR15sigS,
                track1_AR14, track2_AR14, RGN_AR14sigB, RGN_AR14sigS,
                track1_AR13, track2_AR13, RGN_AR13sigB, RGN_AR13sigS,
                track1_AR12, track2_AR12, RGN_AR12sigB, RGN_AR12sigS,
                track1_AR11, track2_AR11, RGN_AR11sigB, RGN_AR11sigS,
                track1_AR10, track2_AR10, RGN_AR10sigB, RGN_AR10sigS,
                track1_AR9, track2_AR9, RGN_AR9sigB, RGN_AR9sigS,
                track1_AR8, track2_AR8, RGN_AR8sigB, RGN_AR8sigS,
                track1_AR7, track2_AR7, RGN_AR7sigB, RGN_AR7sigS,
                track1_AR6, track2_AR6, RGN_AR6sigB, RGN_AR6sigS,
                track1_AR5, track2_AR5, RGN_AR5sigB, RGN_AR5sigS,
                track1_AR4, track2_AR4, RGN_AR4sigB, RGN_AR4sigS,
                track1_AR3, track2_AR3, RGN_AR3sigB, RGN_AR3sigS,
                track1_AR2, track2_AR2, RGN_AR2sigB, RGN_AR2sigS,
                track1_AR1, track2_AR1, RGN_AR1sigB, RGN_AR1sigS,
                track1_AR0, track2_AR0, RGN_BSL, RGN_BSS,
            }, "");
        }
        /// <summary>
        /// Display name handed to the host.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// The description is left empty.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
