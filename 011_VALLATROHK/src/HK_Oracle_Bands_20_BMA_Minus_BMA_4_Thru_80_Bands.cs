/*
 * Builds a chart study that smooths each bar's open–close midpoint with thirty two-pole
 * Butterworth filters and compares twenty filter lengths, 4 to 80, each with the filter twice as
 * long. Each comparison becomes a 1/0 state drawn as its own fixed-height horizontal strip. The
 * strips are stacked from the longest pair at the top to the shortest near zero, and each state
 * value has its own fill. A bottom strip shows whether the count of states that are 1 rose or fell
 * since the previous bar. All work happens in Run, which first stores the data provider, then
 * builds filters, states, band levels, tracks and fills in that order, and returns every plotted
 * series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

    /// <summary>
    /// Chart formula grouped under the HK category. It declares no inputs or fields, so every
    /// output depends only on the bars reached through the provider passed to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Minus_BMA_4_Thru_80_Bands : FormulaBase
    {
        /// <summary>
        /// Nothing to initialise; every series is rebuilt from scratch on each Run call.
        /// </summary>
        public HK_Oracle_Bands_20_BMA_Minus_BMA_4_Thru_80_Bands()
        {
        }

        /// <summary>
        /// Computes the whole study as one chain of series expressions and returns 84 plot series:
        /// two tracks and two fills for each of twenty-one strips. Later expressions reuse earlier
        /// locals, so the order of the blocks below matters.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, because every expression below starts from OPEN
            // and CLOSE, so this line has to stay first.
            DataProvider = DP;

            // The filter input is the midpoint of each bar's open and close; for example, open 10
            // and close 12 give 11. Lengths rise by 4 from 4 to 80 for B1 to B20, so B k has
            // length 4k in that range.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4);
            B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16);
            B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
            B6.Name = "B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28);
            B7.Name = "B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32);
            B8.Name = "B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
            B9.Name = "B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            B10.Name = "B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44);
            B11.Name = "B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
            B12.Name = "B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52);
            B13.Name = "B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56);
            B14.Name = "B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B15.Name = "B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64);
            B16.Name = "B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68);
            B17.Name = "B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
            B18.Name = "B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76);
            B19.Name = "B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
            B20.Name = "B20";
            // From here the step doubles to 8, so B21 to B30 supply exactly the lengths 88 to 160.
            // A11 to A20 use these as their double-length partners, and B21 to B30 only ever
            // appear as the second operand of a comparison.
            FormulaData B21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 88);
            B21.Name = "B21";
            FormulaData B22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 96);
            B22.Name = "B22";
            FormulaData B23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 104);
            B23.Name = "B23";
            FormulaData B24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 112);
            B24.Name = "B24";
            FormulaData B25 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
            B25.Name = "B25";
            FormulaData B26 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 128);
            B26.Name = "B26";
            FormulaData B27 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 136);
            B27.Name = "B27";
            FormulaData B28 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 144);
            B28.Name = "B28";
            FormulaData B29 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 152);
            B29.Name = "B29";
            FormulaData B30 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160);
            B30.Name = "B30";
            // Each A k is 1 on bars where the filter of length 4k is strictly above the one of
            // length 8k, and 0 otherwise, ties included. A1 to A10 pair B k with B(2k); A11 to A20
            // pair B k with B(k+10), which lands on the same doubled length. For example, A11
            // compares 44 with 88 and A20 compares 80 with 160.
            FormulaData A1 = IF((B1 - B2 > 0), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF((B2 - B4 > 0), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((B3 - B6 > 0), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((B4 - B8 > 0), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((B5 - B10 > 0), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((B6 - B12 > 0), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((B7 - B14 > 0), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((B8 - B16 > 0), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((B9 - B18 > 0), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((B10 - B20 > 0), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((B11 - B21 > 0), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((B12 - B22 > 0), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((B13 - B23 > 0), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((B14 - B24 > 0), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((B15 - B25 > 0), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((B16 - B26 > 0), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((B17 - B27 > 0), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((B18 - B28 > 0), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((B19 - B29 > 0), 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF((B20 - B30 > 0), 1, 0);
            A20.Name = "A20";
            // Count of flags that are 1 on each bar, from 0 to 20. For example, when only A7 to
            // A20 are up, Total is 14. Its change from one bar to the next drives the bottom strip
            // further down.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // width is the number of equal steps between lowest and highest; spreading 0 to 42
            // over 21 steps makes each band 2 units tall.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 42;
            highest.Name = "highest";
            // BandWidth is (42 − 0) / 21 = 2, the height of every strip. Changing any of the three
            // constants rescales the whole ladder, since every band level below is derived from
            // highest and this value.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Levels count down from highest: band1 = 40, band2 = 38, and in general band k = 42 −
            // 2k, so band21 is 0 and band22 is −2. Each level is built from the one before it, so
            // they must be created in this order.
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
            // The strip for A20, the 80-versus-160 pair, sits at the top between band1 (40) and
            // band2 (38). When A20 is 1, track1 takes the upper level of 40; when it is 0, track1
            // drops to 38.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            // Mirror of track1: it takes band2 when A20 is 1 and band1 otherwise. The two tracks
            // therefore never share a level and together always span the same 38-to-40 strip.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // q fills between the two tracks on bars where A20 is 1.
            FormulaData q_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            q_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            // n covers the remaining bars, where A20 is 0, with a different brush. Since A20 is
            // only ever 0 or 1, exactly one of q and n fills the strip on each bar, and the
            // strip's colour shows the state.
            FormulaData n_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            n_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
            // The same four-series pattern repeats one band lower for each further flag: A k uses
            // band(21 − k) and band(22 − k). So A19 sits between 38 and 36, and A1 sits between 2
            // and 0, ordering the ladder from the longest comparison at the top to the shortest at
            // the bottom.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData q_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            q_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData n_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            n_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData q_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            q_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData n_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            n_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData q_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            q_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData n_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            n_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData q_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            q_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData n_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            n_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData q_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            q_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData n_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            n_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData q_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            q_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData n_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            n_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData q_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            q_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData n_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            n_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData q_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            q_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData n_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            n_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData q_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            q_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData n_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            n_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            // From A10 down to A1 the fills switch to a second pair of brushes. The ten strips
            // comparing lengths 4–40 against 8–80 are thus coloured apart from the ten comparing
            // 44–80 against 88–160.
            FormulaData q_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            q_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData n_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            n_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData q_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            q_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData n_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            n_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData q_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            q_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData n_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            n_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData q_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            q_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData n_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            n_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData q_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            q_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData n_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            n_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData q_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            q_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData n_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            n_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData q_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            q_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData n_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            n_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData q_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            q_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData n_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            n_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData q_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            q_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData n_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            n_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData q_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            q_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData n_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            n_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // The bottom strip, between band21 (0) and band22 (−2), follows Total instead of a
            // single flag. track1 takes the upper level when Total is at or above its value one
            // bar earlier, so an unchanged count counts as up for the tracks.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            // Swapped counterpart of track1_AR0 under the same test, so the pair again always
            // spans 0 to −2.
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // BSL encodes the direction of Total: +1 when it rose from the previous bar, −1 when
            // it fell, and 0 when unchanged. For example, Total going 12, 14, 14, 11 gives BSL of
            // +1, 0, −1 on the last three bars. Unlike the tracks above, a flat bar here is
            // neither up nor down.
            FormulaData BSL = IF(Total > REF(Total, 1), 1, IF(Total < REF(Total, 1), -1, 0));
            BSL.Name = "BSL";
            // The first argument marks bars where BSL newly becomes +1, the second bars where it
            // newly becomes −1. BARSSINCEWITHRESET combines the two, and its result is the fill
            // condition for this region over the bottom strip. A rise right after a flat bar also
            // matches, because the previous value 0 is not 1. Flat bars match neither test, so
            // they neither start nor reset anything.
            FormulaData UQX_AR23 = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);
            UQX_AR23.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Mirror of the fill above with the two conditions swapped, so a fresh fall starts it
            // and a fresh rise resets it. It is drawn with its own brush over the same two tracks.
            FormulaData SGB_AR23 = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
            SGB_AR23.SetAttrs("ExtendLR,Brush#FF800000");
            // Each of the 42 track series is passed to SETTEXTVISIBLE with false. The fill series
            // are not passed and keep their settings.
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
            // Package order follows the strips from top to bottom, with each strip's two tracks
            // placed before its two fills. It ends with the Total-direction strip and its two
            // fills, 84 series in all.
            return new FormulaPackage(new FormulaData[]
            {
                track1_AR20, track2_AR20, q_AR20, n_AR20, track1_AR19, track2_AR19, q_AR19, n_AR19, track1_AR18, track2_AR18, q_AR18, n_AR18,
                track1_AR17, track2_AR17, q_AR17, n_AR17, track1_AR16, track2_AR16, q_AR16, n_AR16, track1_AR15, track2_AR15, q_AR15, n_AR15,
                track1_AR14, track2_AR14, q_AR14, n_AR14, track1_AR13, track2_AR13, q_AR13, n_AR13, track1_AR12, track2_AR12, q_AR12, n_AR12,
                track1_AR11, track2_AR11, q_AR11, n_AR11, track1_AR10, track2_AR10, q_AR10, n_AR10, track1_AR9, track2_AR9, q_AR9, n_AR9,
                track1_AR8, track2_AR8, q_AR8, n_AR8, track1_AR7, track2_AR7, q_AR7, n_AR7, track1_AR6, track2_AR6, q_AR6, n_AR6,
                track1_AR5, track2_AR5, q_AR5, n_AR5, track1_AR4, track2_AR4, q_AR4, n_AR4, track1_AR3, track2_AR3, q_AR3, n_AR3,
                track1_AR2, track2_AR2, q_AR2, n_AR2, track1_AR1, track2_AR1, q_AR1, n_AR1, track1_AR0, track2_AR0, UQX_AR23, SGB_AR23
            }, "");
        }

        /// <summary>
        /// Short display name returned for this study; it carries none of the filter lengths or
        /// band layout.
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
