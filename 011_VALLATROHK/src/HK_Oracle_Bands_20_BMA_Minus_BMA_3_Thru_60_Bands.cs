/*
 * Draws a stack of 21 horizontal strips, each two units tall, that show bar by bar which pairs of
 * smoothed prices are in rising order. Run smooths each bar's open/close midpoint with 2-pole
 * Butterworth filters at 30 periods. It compares 20 shorter filters each against the filter of
 * double its period, which gives 0/1 flags. Each flag gets its own strip, filled with one of two
 * brushes according to the flag. The bottom strip instead follows whether the total of the flags
 * rose or fell since the previous bar. All strips come back in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run carries all the logic; Run does not read the constructor or the two text properties.
    /// OPEN, CLOSE, IF, REF, FILLRGN and SETTEXTVISIBLE are used unqualified, so they come from the
    /// FormulaBase hierarchy.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BMA_Minus_BMA_3_Thru_60_Bands : FormulaBase
    {
        /// <summary>
        /// Passes straight to the base constructor and prepares no series, so every value the
        /// formula shows is rebuilt on each call of Run.
        /// </summary>
        public HK_Oracle_Bands_20_BMA_Minus_BMA_3_Thru_60_Bands() : base()
        {
        }

        /// <summary>
        /// Run Formula to obtain Formula Package.
        /// </summary>
        /// <param name="DP"></param>
        /// <returns></returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Keep this assignment ahead of the series below, which are all built from the OPEN
            // and CLOSE of the bars being computed.
            this.DataProvider = DP;

            // Every filter takes the midpoint of each bar's open and close as input, and the
            // second argument is the period. B1 to B20 step by 3 from 3 to 60, so Bk has period 3k
            // within that block.
            FormulaData B1 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 3);
            B1.Name = "B1";
            FormulaData B2 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 6);
            B2.Name = "B2";
            FormulaData B3 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 9);
            B3.Name = "B3";
            FormulaData B4 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 12);
            B4.Name = "B4";
            FormulaData B5 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 15);
            B5.Name = "B5";
            FormulaData B6 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 18);
            B6.Name = "B6";
            FormulaData B7 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 21);
            B7.Name = "B7";
            FormulaData B8 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 24);
            B8.Name = "B8";
            FormulaData B9 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 27);
            B9.Name = "B9";
            FormulaData B10 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 30);
            B10.Name = "B10";
            FormulaData B11 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 33);
            B11.Name = "B11";
            FormulaData B12 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 36);
            B12.Name = "B12";
            FormulaData B13 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 39);
            B13.Name = "B13";
            FormulaData B14 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 42);
            B14.Name = "B14";
            FormulaData B15 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 45);
            B15.Name = "B15";
            FormulaData B16 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 48);
            B16.Name = "B16";
            FormulaData B17 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 51);
            B17.Name = "B17";
            FormulaData B18 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 54);
            B18.Name = "B18";
            FormulaData B19 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 57);
            B19.Name = "B19";
            FormulaData B20 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 60);
            B20.Name = "B20";
            // From here the step is 6, running from 66 to 120. That makes B21 to B30 exactly twice
            // the periods of B11 to B20: B21 is 66 against B11's 33, and B30 is 120 against B20's
            // 60.
            FormulaData B21 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 66);
            B21.Name = "B21";
            FormulaData B22 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 72);
            B22.Name = "B22";
            FormulaData B23 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 78);
            B23.Name = "B23";
            FormulaData B24 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 84);
            B24.Name = "B24";
            FormulaData B25 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 90);
            B25.Name = "B25";
            FormulaData B26 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 96);
            B26.Name = "B26";
            FormulaData B27 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 102);
            B27.Name = "B27";
            FormulaData B28 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 108);
            B28.Name = "B28";
            FormulaData B29 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 114);
            B29.Name = "B29";
            FormulaData B30 = this.BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2.0, 120);
            B30.Name = "B30";

            // Each flag Ai is 1 when the filter of period 3i lies strictly above the filter of
            // period 6i, and 0 otherwise, equal values included. For A1 to A10 the longer partner
            // is B(2i); A3, for example, compares B3 (period 9) with B6 (period 18). Changing a
            // period in the table above breaks this doubling unless both partners change together.
            FormulaData A1 = IF(B1 - B2 > 0, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(B2 - B4 > 0, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(B3 - B6 > 0, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(B4 - B8 > 0, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(B5 - B10 > 0, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(B6 - B12 > 0, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(B7 - B14 > 0, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(B8 - B16 > 0, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(B9 - B18 > 0, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(B10 - B20 > 0, 1, 0);
            A10.Name = "A10";
            // From A11 on, the partner is B(i+10) instead, because the second filter block steps
            // by 6. A11 compares B11 (33) with B21 (66), and A20 compares B20 (60) with B30 (120).
            FormulaData A11 = IF(B11 - B21 > 0, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(B12 - B22 > 0, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(B13 - B23 > 0, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(B14 - B24 > 0, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(B15 - B25 > 0, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(B16 - B26 > 0, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(B17 - B27 > 0, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(B18 - B28 > 0, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(B19 - B29 > 0, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(B20 - B30 > 0, 1, 0);
            A20.Name = "A20";

            // Counts how many of the 20 flags are set on each bar, so it ranges from 0 to 20; with
            // A1 to A12 at 1 and the rest at 0 it is 12. The code further down uses only its
            // change from one bar to the next, for the bottom strip.
            FormulaData ata = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            ata.Name = "Total";
            ata.SetAttrs("Width3,ColorBlack");

            FormulaData ataMA = MA(ata, 5);
            ataMA.Name = "TotalA";
            ataMA.SetAttrs("Width3,ColorRed");

            // width is the number of equal steps between highest and lowest: 21 steps of (42 - 0)
            // / 21 = 2 down from 42 land on 0, which becomes band21.
            FormulaData width = 21;
            width.Name = "width";

            // lowest enters only through BandWidth and never appears as a level on its own; it
            // coincides with band21 because band21 is exactly width steps below highest.
            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 42;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Levels descend one step at a time, so bandk = 42 - 2k: band1 is 40, band20 is 2,
            // band21 is 0 and band22 is -2. highest itself never becomes a level. The count of 22
            // levels is fixed by these lines, not by width; raising highest to 63 would give a
            // step of 3 and put band1 at 60.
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

            // The top strip, between band1 (40) and band2 (38), shows A20, the longest pair.
            // track1 is the upper edge when the flag is 1 and the lower edge when it is 0, and
            // track2 is the opposite. The pair therefore always spans the same strip, and only
            // their order depends on the flag.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20"; 
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // A flag of 1 selects rgn with the first brush and a flag of 0 selects rgnn with the
            // second, so the two fill conditions of a strip never hold on the same bar.
            FormulaData rgn_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            rgn_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgnn_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            rgnn_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each following block moves down one level and one flag: strip k, between band k and
            // band k+1, shows A(21-k). A19, for example, sits between band2 (38) and band3 (36). A
            // further flag would need a further band level as well as its own block here.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 =IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            rgn_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgnn_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            rgnn_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18"; 
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            rgn_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgnn_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            rgnn_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 =IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            rgn_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgnn_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            rgnn_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16"; 
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            rgn_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgnn_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            rgnn_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 =IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            rgn_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgnn_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            rgnn_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14"; 
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            rgn_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgnn_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            rgnn_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13"; 
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            rgn_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgnn_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            rgnn_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 =IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            rgn_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgnn_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            rgnn_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 =IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            rgn_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData rgnn_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            rgnn_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 =IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            // From A10 down to A1 the fills switch to a second pair of brushes. This sets the ten
            // strips comparing periods 33 to 60 against 66 to 120 apart from the ten comparing 3
            // to 30 against 6 to 60.
            FormulaData rgn_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            rgn_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgnn_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            rgnn_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 =IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            rgn_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgnn_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            rgnn_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 =IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            rgn_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgnn_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            rgnn_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 =IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            rgn_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgnn_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            rgnn_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 =IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            rgn_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgnn_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            rgnn_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 =IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            rgn_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgnn_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            rgnn_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 =IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            rgn_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgnn_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            rgnn_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 =IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            rgn_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgnn_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            rgnn_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2"; 
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            rgn_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgnn_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            rgnn_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A1, the shortest pair (periods 3 and 6), fills the lowest flag strip, between band20
            // (2) and band21 (0).
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 =IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData rgn_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            rgn_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData rgnn_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            rgnn_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom strip, between band21 (0) and band22 (-2), uses no single flag. Its edges
            // are ordered by whether the flag count is at least its value on the previous bar, so
            // an unchanged count orders them the same way a rise does.
            FormulaData track1_AR0 = IF(ata >= REF(ata, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            // Mirrors track1_AR0, so on every bar the two edges still span the strip from 0 to -2.
            FormulaData track2_AR0 = IF(ata >= REF(ata, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // Direction of the flag count on each bar: 1 if it rose, -1 if it fell, 0 if it stayed
            // the same. For counts 12, 12, 13, 14, 14, 13 the values from the second bar on are 0,
            // 1, 1, 0, -1.
            FormulaData BSL = IF(ata > REF(ata, 1), 1, IF(ata < REF(ata, 1), -1, 0));
            BSL.Name = "BSL";
            // Start-of-rise is BSL turning to 1 from any other value, and start-of-fall is BSL
            // turning to -1 from any other value. rgnn1 passes the two to BARSSINCEWITHRESET in
            // that order with one brush. In the example above a rise starts on the third bar and a
            // fall on the sixth, while the fourth and fifth start nothing. A flat bar breaks a
            // run, so counts 12, 12, 13, 13, 14 start a rise on both the third and fifth bars.
            FormulaData rgnn1_AR0 = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);
            rgnn1_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Passes the same two events in reverse order with a different brush. The fill
            // conditions here come from these start events, while the edge order above comes from
            // a separate per-bar comparison, so on a flat bar the two are computed from different
            // expressions.
            FormulaData rgnn2_AR0 = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
            rgnn2_AR0.SetAttrs("ExtendLR,Brush#FF800000");

            // Turns off text for all 42 edge series, two for each of the 21 strips; the fill
            // series are not passed here. A new strip's two tracks would need the same pair of
            // calls.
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

            // The package holds 84 series, four per strip: the two edges, then the two fills. They
            // are listed from the A20 strip at the top down to the bottom strip. The filters,
            // flags, count, band levels and BSL feed these series but are not returned themselves.
            return new FormulaPackage(new FormulaData[]{track1_AR20, track2_AR20, rgn_AR20, rgnn_AR20, track1_AR19, track2_AR19, rgn_AR19, rgnn_AR19, track1_AR18, track2_AR18, rgn_AR18, rgnn_AR18, track1_AR17, track2_AR17, rgn_AR17, rgnn_AR17, track1_AR16, track2_AR16, rgn_AR16, rgnn_AR16, track1_AR15, track2_AR15, rgn_AR15, rgnn_AR15, track1_AR14, track2_AR14, rgn_AR14, rgnn_AR14, track1_AR13, track2_AR13, rgn_AR13, rgnn_AR13, track1_AR12, track2_AR12, rgn_AR12, rgnn_AR12, track1_AR11, track2_AR11, rgn_AR11, rgnn_AR11, track1_AR10, track2_AR10, rgn_AR10, rgnn_AR10, track1_AR9, track2_AR9, rgn_AR9, rgnn_AR9, track1_AR8, track2_AR8, rgn_AR8, rgnn_AR8, track1_AR7, track2_AR7, rgn_AR7, rgnn_AR7, track1_AR6, track2_AR6, rgn_AR6, rgnn_AR6, track1_AR5, track2_AR5, rgn_AR5, rgnn_AR5, track1_AR4, track2_AR4, rgn_AR4, rgnn_AR4, track1_AR3, track2_AR3, rgn_AR3, rgnn_AR3, track1_AR2, track2_AR2, rgn_AR2, rgnn_AR2, track1_AR1, track2_AR1, rgn_AR1, rgnn_AR1, track1_AR0, track2_AR0, rgnn1_AR0, rgnn2_AR0 }, "");
        }

        /// <summary>
        /// Long Name Override Property, returns string.
        /// </summary>
        public override string LongName
        {
            get
            {
                // A literal label that does not depend on the class name, so renaming the class
                // leaves it as Bands.
                return "Bands";
            }
        }

        /// <summary>
        /// Description Override Property, returns string.
        /// </summary>
        public override string Description
        {
            get
            {
                // Run does not read this property, so changing its text affects none of the
                // computed series.
                return "";
            }
        }
    }
}
