/*
 * Builds a chart study that compares twenty pairs of filtered series on each bar and draws the
 * outcome as a stack of twenty-one horizontal strips. Run stores the data provider and forms two
 * base series: O, taken from the STOCKHEIKINASHI data, and W, the average of that data and O. Each
 * base series goes through BUTTERWORTHFILTER_2POLE at twenty lengths (BL, BL+INC, ... BL+19*INC),
 * and each result is passed through REF with LB. Pairs of equal length are compared into 0/1
 * flags, and the flags are summed into Total. Each flag sets the order of two bounding lines in
 * its own fixed strip, and fill regions keyed on the flag colour that strip. A last strip at the
 * bottom is driven by whether Total rose or fell.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the HK category. REF, IF, FILLRGN and the other helpers are called
    /// unqualified and are not declared in this class, so they come from FormulaBase or its
    /// ancestors.
    /// </summary>
    [UserCategory("HK")]
    public class HK_HA_Buttered_MAs_Binary : FormulaBase
    {

        /// <summary>
        /// Base length, used for the first pair (B1w/B1). It is a double, so BL + k*INC is computed
        /// in floating point. For example, BL=3 and INC=3 give lengths 3, 6, 9, and so on up to
        /// 3+19*3 = 60.
        /// </summary>
        public double BL;
        /// <summary>
        /// Step added per pair: pair k (1 to 20) uses length BL + (k-1)*INC. With INC at 0, all
        /// twenty pairs use the same length and so produce the same flag.
        /// </summary>
        public double INC;
        /// <summary>
        /// Passed as the second argument to every REF call that wraps a filter. The same LB is used
        /// for all forty filtered series, so both sides of each comparison are treated alike.
        /// </summary>
        public double LB;
        
        /// <summary>
        /// Declares three integer parameters in the same order as the fields BL, INC and LB. The
        /// second label is spelled "Inc", while the field is INC.
        /// </summary>
        public HK_HA_Buttered_MAs_Binary()
            : base()
        {
            AddParam("BL", "3", "2", "100", "", FormulaParamType.Integer);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.Integer);
            AddParam("LB", "0", "0", "100", "", FormulaParamType.Integer);
        }

        /// <summary>
        /// Builds every series in one pass and returns them in a package; apart from DataProvider,
        /// all values are locals. Statement order matters only where one series feeds a later one:
        /// filters before flags, flags before Total and the tracks, and bands before the tracks.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is read; every later expression in Run is built after
            // this point.
            DataProvider = DP;

            // HC, HO and HW are not among the returned series. They only feed the filters below,
            // so their names and attributes describe intermediate data.
            FormulaData data = STOCKHEIKINASHI;
            data.Name = "HC";
            data.SetAttrs("Width2,ColorGreen");
            // O is indexed out of the data by the key "O", and it is the series that every B1 to
            // B20 filter reads.
            FormulaData O = (data["O"]);
            O.Name = "HO";
            O.SetAttrs("Width2,ColorRed");

            // Bar-by-bar mean of the data and O: with data 10 and O 8 on a bar, W is (10+8)/2 = 9.
            // W always lies between the two, so each pair compares a filtered midpoint with a
            // filtered O.
            FormulaData W = (data + O) / 2.0;
            W.Name = "HW";//white
            W.SetAttrs("Width2,ColorBlue");

            #region HW arrays
            // First of twenty W filters, using BL with no step. The names B1w to B20w are the ones
            // used by the comment formulas further down.
            FormulaData o_B1w = REF(BUTTERWORTHFILTER_2POLE(W, BL), LB);
            o_B1w.Name = "B1w";

            // Lengths grow linearly: with BL=3 and INC=3, this second filter uses 3 + 1*3 = 6.
            FormulaData o_B2w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (1 * INC))), LB);
            o_B2w.Name = "B2w";

            FormulaData o_B3w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (2 * INC))), LB);
            o_B3w.Name = "B3w";

            FormulaData o_B4w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (3 * INC))), LB);
            o_B4w.Name = "B4w";

            FormulaData o_B5w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (4 * INC))), LB);
            o_B5w.Name = "B5w";

            FormulaData o_B6w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (5 * INC))), LB);
            o_B6w.Name = "B6w";

            FormulaData o_B7w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (6 * INC))), LB);
            o_B7w.Name = "B7w";

            FormulaData o_B8w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (7 * INC))), LB);
            o_B8w.Name = "B8w";

            FormulaData o_B9w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (8 * INC))), LB);
            o_B9w.Name = "B9w";

            FormulaData o_B10w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (9 * INC))), LB);
            o_B10w.Name = "B10w";

            FormulaData o_B11w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (10 * INC))), LB);
            o_B11w.Name = "B11w";

            FormulaData o_B12w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (11 * INC))), LB);
            o_B12w.Name = "B12w";

            FormulaData o_B13w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (12 * INC))), LB);
            o_B13w.Name = "B13w";

            FormulaData o_B14w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (13 * INC))), LB);
            o_B14w.Name = "B14w";

            FormulaData o_B15w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (14 * INC))), LB);
            o_B15w.Name = "B15w";

            FormulaData o_B16w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (15 * INC))), LB);
            o_B16w.Name = "B16w";

            FormulaData o_B17w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (16 * INC))), LB);
            o_B17w.Name = "B17w";

            FormulaData o_B18w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (17 * INC))), LB);
            o_B18w.Name = "B18w";

            FormulaData o_B19w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (18 * INC))), LB);
            o_B19w.Name = "B19w";

            // Last W filter, with length BL + 19*INC; for BL=3 and INC=3 that is 60, the longest
            // length in the set.
            FormulaData o_B20w = REF(BUTTERWORTHFILTER_2POLE(W, (BL + (19 * INC))), LB);
            o_B20w.Name = "B20w";
            #endregion

            #region HO arrays
            // O side of the pairs, built with exactly the same length sequence and LB as the W
            // side, so B_k and B_kw differ only in their input series. Changing one length here
            // without the matching W line would break the pairing that the A flags rely on.
            FormulaData i_1 = REF(BUTTERWORTHFILTER_2POLE(O, BL), LB);
            i_1.Name = "B1";

            FormulaData i_2 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (1 * INC))), LB);
            i_2.Name = "B2";

            FormulaData i_3 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (2 * INC))), LB);
            i_3.Name = "B3";

            FormulaData i_4 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (3 * INC))), LB);
            i_4.Name = "B4";

            FormulaData i_5 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (4 * INC))), LB);
            i_5.Name = "B5";

            FormulaData i_6 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (5 * INC))), LB);
            i_6.Name = "B6";

            FormulaData i_7 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (6 * INC))), LB);
            i_7.Name = "B7";

            FormulaData i_8 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (7 * INC))), LB);
            i_8.Name = "B8";

            FormulaData i_9 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (8 * INC))), LB);
            i_9.Name = "B9";

            FormulaData i_10 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (9 * INC))), LB);
            i_10.Name = "B10";

            FormulaData i_11 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (10 * INC))), LB);
            i_11.Name = "B11";

            FormulaData i_12 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (11 * INC))), LB);
            i_12.Name = "B12";

            FormulaData i_13 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (12 * INC))), LB);
            i_13.Name = "B13";

            FormulaData i_14 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (13 * INC))), LB);
            i_14.Name = "B14";

            FormulaData i_15 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (14 * INC))), LB);
            i_15.Name = "B15";

            FormulaData i_16 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (15 * INC))), LB);
            i_16.Name = "B16";

            FormulaData i_17 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (16 * INC))), LB);
            i_17.Name = "B17";

            FormulaData i_18 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (17 * INC))), LB);
            i_18.Name = "B18";

            FormulaData i_19 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (18 * INC))), LB);
            i_19.Name = "B19";

            // Last O filter. Like B20w it uses BL + 19*INC, and it pairs with B20w in A20.
            FormulaData i_20 = REF(BUTTERWORTHFILTER_2POLE(O, (BL + (19 * INC))), LB);
            i_20.Name = "B20";
            #endregion

            #region white /black arrays
            //if(B1w>=B1,1,0);
            FormulaData i_a_1 = IF(o_B1w >= i_1, 1, 0);
            // Each A flag is 1 on a bar where filtered W is at or above filtered O of the same
            // length, and 0 otherwise. A tie counts as 1 because the test is >=.
            i_a_1.Name = "A1";

            //A2: if(B2w>=B2,1,0);
            FormulaData i_a_2 = IF(o_B2w >= i_2, 1, 0);
            i_a_2.Name = "A2";

            //A3: if(B3w>=B3,1,0);
            FormulaData i_a_3 = IF(o_B3w >= i_3, 1, 0);
            i_a_3.Name = "A3";

            //A4: if(B4w>=B4,1,0);
            FormulaData i_a_4 = IF(o_B4w >= i_4, 1, 0);
            i_a_4.Name = "A4";

            //A5: if(B5w>=B5,1,0);
            FormulaData i_a_5 = IF(o_B5w >= i_5, 1, 0);
            i_a_5.Name = "A5";

            //A6: if(B6w>=B6,1,0);
            FormulaData i_a_6 = IF(o_B6w >= i_6, 1, 0);
            i_a_6.Name = "A6";

            //A7: if(B7w>=B7,1,0);
            FormulaData i_a_7 = IF(o_B7w >= i_7, 1, 0);
            i_a_7.Name = "A7";

            //A8: if(B8w>=B8,1,0);
            FormulaData i_a_8 = IF(o_B8w >= i_8, 1, 0);
            i_a_8.Name = "A8";

            //A9: if(B9w>=B9,1,0);
            FormulaData i_a_9 = IF(o_B9w >= i_9, 1, 0);
            i_a_9.Name = "A9";

            //A10: if(B10w>=B10,1,0);
            FormulaData i_a_10 = IF(o_B10w >= i_10, 1, 0);
            i_a_10.Name = "A10";

            //A11: if(B11w>=B11,1,0);
            FormulaData i_a_11 = IF(o_B11w >= i_11, 1, 0);
            i_a_11.Name = "A11";

            //A12: if(B12w>=B12,1,0);
            FormulaData i_a_12 = IF(o_B12w >= i_12, 1, 0);
            i_a_12.Name = "A12";

            //A13: if(B13w>=B13,1,0);
            FormulaData i_a_13 = IF(o_B13w >= i_13, 1, 0);
            i_a_13.Name = "A13";

            //A14: if(B14w>=B14,1,0);
            FormulaData i_a_14 = IF(o_B14w >= i_14, 1, 0);
            i_a_14.Name = "A14";

            //A15: if(B15w>=B15,1,0);
            FormulaData i_a_15 = IF(o_B15w >= i_15, 1, 0);
            i_a_15.Name = "A15";

            //A16: if(B16w>=B16,1,0);
            FormulaData i_a_16 = IF(o_B16w >= i_16, 1, 0);
            i_a_16.Name = "A16";

            //A17: if(B17w>=B17,1,0);
            FormulaData i_a_17 = IF(o_B17w >= i_17, 1, 0);
            i_a_17.Name = "A17";

            //A18: if(B18w>=B18,1,0);
            FormulaData i_a_18 = IF(o_B18w >= i_18, 1, 0);
            i_a_18.Name = "A18";

            //A19: if(B19w>=B19,1,0);
            FormulaData i_a_19 = IF(o_B19w >= i_19, 1, 0);
            i_a_19.Name = "A19";

            //A20: if(B20w>=B20,1,0);
            FormulaData i_a_20 = IF(o_B20w >= i_20, 1, 0);
            i_a_20.Name = "A20";
            #endregion

            // Number of pairs where filtered W is at or above filtered O, so Total is 0 to 20 on
            // each bar. For example, if A1 to A12 are 1 and A13 to A20 are 0, Total is 12. In the
            // returned package, Total shows up only through the bottom strip, via BSL and
            // track1/track2_AR0.
            FormulaData Total =
                i_a_1 +
                i_a_2 +
                i_a_3 +
                i_a_4 +
                i_a_5 +
                i_a_6 +
                i_a_7 +
                i_a_8 +
                i_a_9 +
                i_a_10 +
                i_a_11 +
                i_a_12 +
                i_a_13 +
                i_a_14 +
                i_a_15 +
                i_a_16 +
                i_a_17 +
                i_a_18 +
                i_a_19 +
                i_a_20
                ;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");


            // Constants that lay out the strip grid: the span from lowest (0) to highest (42) is
            // divided by bW (21), so BandWidth = (42 - 0) / 21 = 2.
            FormulaData bW = (FormulaData)21.00;
            bW.Name = "width";
            FormulaData lowest = (FormulaData)0.00;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)42.00;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / bW;
            BandWidth.Name = "BandWidth";

            // Bands step down from highest by BandWidth: band1 = 40, band2 = 38, and band_n = 42 -
            // 2n in general, so band20 = 2, band21 = 0 and band22 = -2. Band22 lies below lowest
            // and is the floor of the extra bottom strip.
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

            #region regions

            // Row for A20 occupies the top strip, between band1 (40) and band2 (38). When A20 is
            // 1, track1 is the upper edge and track2 the lower; when A20 is 0 they swap. Either
            // way the pair spans the same strip, and only which line is on top changes.
            FormulaData track1_AR20 = IF(i_a_20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(i_a_20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // Both fills share the same pair of tracks. One uses the condition A20 == 1 and the
            // other A20 == 0; since A20 is built by IF(...,1,0), exactly one of the two conditions
            // holds on any bar.
            FormulaData region_AR20 = FILLRGN((i_a_20 == 1), track1_AR20, track2_AR20);
            region_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");//Blue up
            FormulaData region_AR20neg = FILLRGN((i_a_20 == 0), track1_AR20, track2_AR20);
            region_AR20neg.SetAttrs("ExtendLR,Brush#FFFF0000");//red down


            // Each next row moves down one strip: A19 uses band2/band3 (38 to 36), A18 uses
            // band3/band4, and in general A_k sits between band(21-k) and band(22-k). Adding a row
            // or changing the band count means changing these indices and the bW divisor together.
            FormulaData track1_AR19 = IF(i_a_19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(i_a_19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData region_AR19 = FILLRGN((i_a_19 == 1), track1_AR19, track2_AR19);
            region_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");//fill up
            FormulaData region_AR19neg = FILLRGN((i_a_19 == 0), track1_AR19, track2_AR19);
            region_AR19neg.SetAttrs("ExtendLR,Brush#FFFF0000");//fill down


            FormulaData track1_AR18 = IF(i_a_18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(i_a_18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData region_AR18 = FILLRGN((i_a_18 == 1), track1_AR18, track2_AR18);
            region_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");//fill up
            FormulaData region_AR18neg = FILLRGN((i_a_18 == 0), track1_AR18, track2_AR18);
            region_AR18neg.SetAttrs("ExtendLR,Brush#FFFF0000");//fill down


            FormulaData track1_AR17 = IF(i_a_17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(i_a_17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData region_AR17 = FILLRGN((i_a_17 == 1), track1_AR17, track2_AR17);
            region_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");//fill up
            FormulaData region_AR17neg = FILLRGN((i_a_17 == 0), track1_AR17, track2_AR17);
            region_AR17neg.SetAttrs("ExtendLR,Brush#FFFF0000");//fill down


            FormulaData track1_AR16 = IF(i_a_16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(i_a_16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData region_AR16 = FILLRGN((i_a_16 == 1), track1_AR16, track2_AR16);
            region_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");//fill up
            FormulaData region_AR16neg = FILLRGN((i_a_16 == 0), track1_AR16, track2_AR16);
            region_AR16neg.SetAttrs("ExtendLR,Brush#FFFF0000");//fill down


            FormulaData track1_AR15 = IF(i_a_15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(i_a_15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData region_AR15 = FILLRGN((i_a_15 == 1), track1_AR15, track2_AR15);
            region_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");//fill up
            FormulaData region_AR15neg = FILLRGN((i_a_15 == 0), track1_AR15, track2_AR15);
            region_AR15neg.SetAttrs("ExtendLR,Brush#FFFF0000");//fill down

            FormulaData track1_AR14 = IF(i_a_14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(i_a_14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData region_AR14 = FILLRGN((i_a_14 == 1), track1_AR14, track2_AR14);
            region_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");//fill up
            FormulaData region_AR14neg = FILLRGN((i_a_14 == 0), track1_AR14, track2_AR14);
            region_AR14neg.SetAttrs("ExtendLR,Brush#FFFF0000");//fill down


            FormulaData track1_AR13 = IF(i_a_13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(i_a_13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData region_AR13 = FILLRGN((i_a_13 == 1), track1_AR13, track2_AR13);
            region_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");//fill up
            FormulaData region_AR13neg = FILLRGN((i_a_13 == 0), track1_AR13, track2_AR13);
            region_AR13neg.SetAttrs("ExtendLR,Brush#FFFF0000");//fill down


            FormulaData track1_AR12 = IF(i_a_12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(i_a_12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData region_AR12 = FILLRGN((i_a_12 == 1), track1_AR12, track2_AR12);
            region_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");//fill up
            FormulaData region_AR12neg = FILLRGN((i_a_12 == 0), track1_AR12, track2_AR12);
            region_AR12neg.SetAttrs("ExtendLR,Brush#FFFF0000");//fill down


            FormulaData track1_AR11 = IF(i_a_11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(i_a_11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData region_AR11 = FILLRGN((i_a_11 == 1), track1_AR11, track2_AR11);
            region_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");//fill up
            FormulaData region_AR11neg = FILLRGN((i_a_11 == 0), track1_AR11, track2_AR11);
            region_AR11neg.SetAttrs("ExtendLR,Brush#FFFF0000");//fill down

            FormulaData track1_AR10 = IF(i_a_10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(i_a_10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData region_AR10 = FILLRGN((i_a_10 == 1), track1_AR10, track2_AR10);
            // From A10 downward, the fills switch to a second pair of brushes. Rows A1 to A10
            // therefore differ in colour from rows A11 to A20, while keeping the same up/down
            // rule.
            region_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");//fill blue-ish up
            FormulaData region_AR10neg = FILLRGN((i_a_10 == 0), track1_AR10, track2_AR10);
            region_AR10neg.SetAttrs("ExtendLR,Brush#FFFF00FF");//fill magenta-ish down

            FormulaData track1_AR9 = IF(i_a_9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(i_a_9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData region_AR9 = FILLRGN((i_a_9 == 1), track1_AR9, track2_AR9);
            region_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");//fill blue-ish up
            FormulaData region_AR9neg = FILLRGN((i_a_9 == 0), track1_AR9, track2_AR9);
            region_AR9neg.SetAttrs("ExtendLR,Brush#FFFF00FF");//fill magenta-ish down


            FormulaData track1_AR8 = IF(i_a_8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(i_a_8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData region_AR8 = FILLRGN((i_a_8 == 1), track1_AR8, track2_AR8);
            region_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");//fill blue-ish up
            FormulaData region_AR8neg = FILLRGN((i_a_8 == 0), track1_AR8, track2_AR8);
            region_AR8neg.SetAttrs("ExtendLR,Brush#FFFF00FF");//fill magenta-ish down


            FormulaData track1_AR7 = IF(i_a_7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(i_a_7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData region_AR7 = FILLRGN((i_a_7 == 1), track1_AR7, track2_AR7);
            region_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");//fill blue-ish up
            FormulaData region_AR7neg = FILLRGN((i_a_7 == 0), track1_AR7, track2_AR7);
            region_AR7neg.SetAttrs("ExtendLR,Brush#FFFF00FF");//fill magenta-ish down

            FormulaData track1_AR6 = IF(i_a_6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(i_a_6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData region_AR6 = FILLRGN((i_a_6 == 1), track1_AR6, track2_AR6);
            region_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");//fill blue-ish up
            FormulaData region_AR6neg = FILLRGN((i_a_6 == 0), track1_AR6, track2_AR6);
            region_AR6neg.SetAttrs("ExtendLR,Brush#FFFF00FF");//fill magenta-ish down


            FormulaData track1_AR5 = IF(i_a_5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(i_a_5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData region_AR5 = FILLRGN((i_a_5 == 1), track1_AR5, track2_AR5);
            region_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");//fill blue-ish up
            FormulaData region_AR5neg = FILLRGN((i_a_5 == 0), track1_AR5, track2_AR5);
            region_AR5neg.SetAttrs("ExtendLR,Brush#FFFF00FF");//fill magenta-ish down


            FormulaData track1_AR4 = IF(i_a_4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(i_a_4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData region_AR4 = FILLRGN((i_a_4 == 1), track1_AR4, track2_AR4);
            region_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");//fill blue-ish up
            FormulaData region_AR4neg = FILLRGN((i_a_4 == 0), track1_AR4, track2_AR4);
            region_AR4neg.SetAttrs("ExtendLR,Brush#FFFF00FF");//fill magenta-ish down


            FormulaData track1_AR3 = IF(i_a_3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(i_a_3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData region_AR3 = FILLRGN((i_a_3 == 1), track1_AR3, track2_AR3);
            region_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");//fill blue-ish up
            FormulaData region_AR3neg = FILLRGN((i_a_3 == 0), track1_AR3, track2_AR3);
            region_AR3neg.SetAttrs("ExtendLR,Brush#FFFF00FF");//fill magenta-ish down


            FormulaData track1_AR2 = IF(i_a_2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(i_a_2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData region_AR2 = FILLRGN((i_a_2 == 1), track1_AR2, track2_AR2);
            region_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");//fill blue-ish up
            FormulaData region_AR2neg = FILLRGN((i_a_2 == 0), track1_AR2, track2_AR2);
            region_AR2neg.SetAttrs("ExtendLR,Brush#FFFF00FF");//fill magenta-ish down


            // Lowest flag row: A1, the shortest-length pair, sits between band20 (2) and band21
            // (0). Short lengths are therefore at the bottom of the stack and long lengths at the
            // top.
            FormulaData track1_AR1 = IF(i_a_1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(i_a_1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData region_AR1 = FILLRGN((i_a_1 == 1), track1_AR1, track2_AR1);
            region_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");//fill blue-ish up
            FormulaData region_AR1neg = FILLRGN((i_a_1 == 0), track1_AR1, track2_AR1);
            region_AR1neg.SetAttrs("ExtendLR,Brush#FFFF00FF");//fill magenta-ish down

            // Bottom strip, from band21 (0) to band22 (-2), ordered by comparing Total with
            // REF(Total, 1). The test is >=, so a bar where Total is unchanged gets the same
            // ordering as one where it rose.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");

            // BSL is 1 when Total is greater than REF(Total, 1), -1 when it is less, and 0 when
            // equal. For example, 12 against 10 gives 1, 9 against 10 gives -1, and 10 against 10
            // gives 0.
            FormulaData BSL = IF(Total > REF(Total, 1), (FormulaData)1, IF(Total < REF(Total, 1), (FormulaData)(-1), 0));
            BSL.Name = "BSL";

            // The first condition passed to BARSSINCEWITHRESET is true where BSL is 1 and REF(BSL,
            // 1) is not, that is, on the bar where BSL has just become 1. The second is the same
            // test for -1. The result is the condition for this fill over track1_AR0/track2_AR0.
            FormulaData region_BSL = FILLRGN(BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1), track1_AR0, track2_AR0);
            region_BSL.SetAttrs("ExtendLR,Brush#FF00FF00");//BSL of M
            // Same call with the two conditions swapped, so this fill starts from the first bar of
            // a -1 run and is reset by the first bar of a 1 run. A bar where BSL is 0 triggers
            // neither condition.
            FormulaData region_BSL_neg = FILLRGN(BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1), track1_AR0, track2_AR0);
            region_BSL_neg.SetAttrs("ExtendLR,Brush#FF800000");//BSS of M - only for TOTAL

            #endregion


            // Called with false on each of the 42 track series: both lines of rows 1 to 20 and of
            // the bottom row. The fill series are not passed here.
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

            // The array holds 84 series: four per row for rows 20 down to 1 (two tracks, the up
            // fill and the down fill), then the bottom row's two tracks and its two BSL fills. The
            // second constructor argument is an empty string.
            return new FormulaPackage(new FormulaData[] { 
                track1_AR20, track2_AR20, region_AR20, region_AR20neg, 
                track1_AR19, track2_AR19, region_AR19, region_AR19neg, 
                track1_AR18, track2_AR18, region_AR18, region_AR18neg, 
                track1_AR17, track2_AR17, region_AR17, region_AR17neg, 
                track1_AR16, track2_AR16, region_AR16, region_AR16neg, 
                track1_AR15, track2_AR15, region_AR15, region_AR15neg, 
                track1_AR14, track2_AR14, region_AR14, region_AR14neg, 
                track1_AR13, track2_AR13, region_AR13, region_AR13neg, 
                track1_AR12, track2_AR12, region_AR12, region_AR12neg, 
                track1_AR11, track2_AR11, region_AR11, region_AR11neg, 
                track1_AR10, track2_AR10, region_AR10, region_AR10neg, 
                track1_AR9, track2_AR9, region_AR9, region_AR9neg, 
                track1_AR8, track2_AR8, region_AR8, region_AR8neg, 
                track1_AR7, track2_AR7, region_AR7, region_AR7neg, 
                track1_AR6, track2_AR6, region_AR6, region_AR6neg, 
                track1_AR5, track2_AR5, region_AR5, region_AR5neg, 
                track1_AR4, track2_AR4, region_AR4, region_AR4neg, 
                track1_AR3, track2_AR3, region_AR3, region_AR3neg, 
                track1_AR2, track2_AR2, region_AR2, region_AR2neg, 
                track1_AR1, track2_AR1, region_AR1, region_AR1neg, 
                track1_AR0, track2_AR0, region_BSL, region_BSL_neg }, "");
        }



        /// <summary>
        /// Display name of the study is "Binary", and Description returns an empty string.
        /// </summary>
        public override string LongName { get { return "Binary"; } }
        public override string Description { get { return ""; } }
    }
}
