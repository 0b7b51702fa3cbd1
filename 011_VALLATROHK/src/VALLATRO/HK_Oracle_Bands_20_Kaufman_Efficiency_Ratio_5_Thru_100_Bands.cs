/*
 * Builds a chart study that splits each bar's price history into twenty lookbacks of 5, 10, … 100
 * bars. For each lookback it computes a rounded efficiency ratio and reduces it to a 1/0 flag that
 * records whether the close has not fallen over that span. Each flag is drawn as its own
 * horizontal strip, two units tall, stacked by lookback. The strip is filled with one of two
 * brushes depending on the flag. A bottom strip compares the count of set flags with the previous
 * bar's count. Run builds every series in one pass and returns the track lines and fills together
 * as a single package for the host to plot.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO
{
    namespace LANDERA
    {

        /// <summary>
        /// Formula class picked up by the host under the LANDERA category. It holds no fields of
        /// its own, so each call to Run rebuilds every series from the data provider it is given.
        /// </summary>
        [UserCategory("LANDERA")]
        public class HK_Oracle_Bands_20_Kaufman_Efficiency_Ratio_5_Thru_100_Bands : JalveVel.Edge.Scripting.FormulaBase
        {
            /// <summary>
            /// Nothing is prepared here. All inputs and series are created inside Run, so
            /// constructing the class has no effect until Run is called.
            /// </summary>
            public HK_Oracle_Bands_20_Kaufman_Efficiency_Ratio_5_Thru_100_Bands()
            {
                
            }


            /// <summary>
            /// Builds all series in a fixed order and returns them. First come twenty ratio series,
            /// then twenty flags and their count, then twenty-two band levels, then one filled
            /// strip per flag plus the count strip. The order matters only where a later series
            /// reads an earlier one. Nothing is kept between calls.
            /// </summary>
            public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
            {
                // Assigned before any CLOSE expression below is built. The price series used by
                // this method come from the provider passed in, so moving this line later would
                // leave those expressions without the caller's data.
                this.DataProvider = DP;
                // Net close change over 5 bars. It is the current close minus the close 5 bars
                // back, so it is positive when price ended higher than it started.
                FormulaData Netchg1 = CLOSE - REF(CLOSE, 5);
                Netchg1.Name = "Netchg1";
                // Sum of the absolute one-bar close changes over the same 5 bars. Both series span
                // the same 6 closes, so this sum is never smaller than the absolute net change
                // above. The ratio built from them therefore stays between -1 and 1.
                FormulaData SumChg1 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 5);
                SumChg1.Name = "SumChg1";
                // Worked example: with closes 10, 11, 10, 12, 13, 14, the net change is 14 - 10 =
                // 4. The absolute steps are 1 + 1 + 2 + 1 + 1 = 6, so KER1 = ROUND(0.666…, 2) =
                // 0.67. A steady climb gives 1, and a path that returns to its start gives 0.
                FormulaData KER1 = ROUND(Netchg1 / SumChg1, 2);
                KER1.Name = "KER1";
                // The same three-step block repeats with the lookback growing by 5 each time: 10
                // bars here, up to 100 bars in the twentieth block. Each block's sum window equals
                // its own lookback, so numerator and denominator always cover the same closes.
                FormulaData Netchg2 = CLOSE - REF(CLOSE, 10);
                Netchg2.Name = "Netchg2";
                // Each block builds its own one-bar change series and sums it over that block's
                // window. Changing one block's lookback therefore needs both its REF offset and
                // its SUM length updated together, or the ratio would mix two different spans.
                FormulaData SumChg2 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 10);
                SumChg2.Name = "SumChg2";
                // Rounding to two decimals happens before the sign test further down. A ratio such
                // as -0.004 becomes 0 here and so is counted as not negative. Only ratios at or
                // below -0.005 register as a fall.
                FormulaData KER2 = ROUND(Netchg2 / SumChg2, 2);
                KER2.Name = "KER2";
                FormulaData Netchg3 = CLOSE - REF(CLOSE, 15);
                Netchg3.Name = "Netchg3";
                FormulaData SumChg3 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 15);
                SumChg3.Name = "SumChg3";
                FormulaData KER3 = ROUND(Netchg3 / SumChg3, 2);
                KER3.Name = "KER3";
                FormulaData Netchg4 = CLOSE - REF(CLOSE, 20);
                Netchg4.Name = "Netchg4";
                FormulaData SumChg4 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 20);
                SumChg4.Name = "SumChg4";
                FormulaData KER4 = ROUND(Netchg4 / SumChg4, 2);
                KER4.Name = "KER4";
                // Fifth block, 25-bar lookback. Its flag later sits in the sixteenth strip from
                // the bottom of the ratio rows, between levels 10 and 8.
                FormulaData Netchg5 = CLOSE - REF(CLOSE, 25);
                Netchg5.Name = "Netchg5";
                FormulaData SumChg5 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 25);
                SumChg5.Name = "SumChg5";
                FormulaData KER5 = ROUND(Netchg5 / SumChg5, 2);
                KER5.Name = "KER5";
                FormulaData Netchg6 = CLOSE - REF(CLOSE, 30);
                Netchg6.Name = "Netchg6";
                FormulaData SumChg6 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 30);
                SumChg6.Name = "SumChg6";
                FormulaData KER6 = ROUND(Netchg6 / SumChg6, 2);
                KER6.Name = "KER6";
                FormulaData Netchg7 = CLOSE - REF(CLOSE, 35);
                Netchg7.Name = "Netchg7";
                FormulaData SumChg7 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 35);
                SumChg7.Name = "SumChg7";
                FormulaData KER7 = ROUND(Netchg7 / SumChg7, 2);
                KER7.Name = "KER7";
                FormulaData Netchg8 = CLOSE - REF(CLOSE, 40);
                Netchg8.Name = "Netchg8";
                FormulaData SumChg8 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 40);
                SumChg8.Name = "SumChg8";
                FormulaData KER8 = ROUND(Netchg8 / SumChg8, 2);
                KER8.Name = "KER8";
                FormulaData Netchg9 = CLOSE - REF(CLOSE, 45);
                Netchg9.Name = "Netchg9";
                FormulaData SumChg9 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 45);
                SumChg9.Name = "SumChg9";
                FormulaData KER9 = ROUND(Netchg9 / SumChg9, 2);
                KER9.Name = "KER9";
                // Tenth block, 50-bar lookback. Blocks 1 to 10 feed the strips drawn with the
                // second brush pair below. Blocks 11 to 20 use the first pair, so this is the last
                // lookback in the lower colour group.
                FormulaData Netchg10 = CLOSE - REF(CLOSE, 50);
                Netchg10.Name = "Netchg10";
                FormulaData SumChg10 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 50);
                SumChg10.Name = "SumChg10";
                FormulaData KER10 = ROUND(Netchg10 / SumChg10, 2);
                KER10.Name = "KER10";
                // Eleventh block, 55-bar lookback. It is the shortest lookback drawn with the
                // first brush pair, in the strip between levels 22 and 20.
                FormulaData Netchg11 = CLOSE - REF(CLOSE, 55);
                Netchg11.Name = "Netchg11";
                FormulaData SumChg11 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 55);
                SumChg11.Name = "SumChg11";
                FormulaData KER11 = ROUND(Netchg11 / SumChg11, 2);
                KER11.Name = "KER11";
                FormulaData Netchg12 = CLOSE - REF(CLOSE, 60);
                Netchg12.Name = "Netchg12";
                FormulaData SumChg12 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 60);
                SumChg12.Name = "SumChg12";
                FormulaData KER12 = ROUND(Netchg12 / SumChg12, 2);
                KER12.Name = "KER12";
                FormulaData Netchg13 = CLOSE - REF(CLOSE, 65);
                Netchg13.Name = "Netchg13";
                FormulaData SumChg13 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 65);
                SumChg13.Name = "SumChg13";
                FormulaData KER13 = ROUND(Netchg13 / SumChg13, 2);
                KER13.Name = "KER13";
                FormulaData Netchg14 = CLOSE - REF(CLOSE, 70);
                Netchg14.Name = "Netchg14";
                FormulaData SumChg14 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 70);
                SumChg14.Name = "SumChg14";
                FormulaData KER14 = ROUND(Netchg14 / SumChg14, 2);
                KER14.Name = "KER14";
                FormulaData Netchg15 = CLOSE - REF(CLOSE, 75);
                Netchg15.Name = "Netchg15";
                FormulaData SumChg15 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 75);
                SumChg15.Name = "SumChg15";
                FormulaData KER15 = ROUND(Netchg15 / SumChg15, 2);
                KER15.Name = "KER15";
                FormulaData Netchg16 = CLOSE - REF(CLOSE, 80);
                Netchg16.Name = "Netchg16";
                FormulaData SumChg16 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 80);
                SumChg16.Name = "SumChg16";
                FormulaData KER16 = ROUND(Netchg16 / SumChg16, 2);
                KER16.Name = "KER16";
                FormulaData Netchg17 = CLOSE - REF(CLOSE, 85);
                Netchg17.Name = "Netchg17";
                FormulaData SumChg17 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 85);
                SumChg17.Name = "SumChg17";
                FormulaData KER17 = ROUND(Netchg17 / SumChg17, 2);
                KER17.Name = "KER17";
                FormulaData Netchg18 = CLOSE - REF(CLOSE, 90);
                Netchg18.Name = "Netchg18";
                FormulaData SumChg18 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 90);
                SumChg18.Name = "SumChg18";
                FormulaData KER18 = ROUND(Netchg18 / SumChg18, 2);
                KER18.Name = "KER18";
                FormulaData Netchg19 = CLOSE - REF(CLOSE, 95);
                Netchg19.Name = "Netchg19";
                FormulaData SumChg19 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 95);
                SumChg19.Name = "SumChg19";
                FormulaData KER19 = ROUND(Netchg19 / SumChg19, 2);
                KER19.Name = "KER19";
                // Longest block, 100-bar lookback. It reaches back further than any other series
                // here, so it is the last to have a full window of closes on a new chart.
                FormulaData Netchg20 = CLOSE - REF(CLOSE, 100);
                Netchg20.Name = "Netchg20";
                FormulaData SumChg20 = SUM(ABS(CLOSE - REF(CLOSE, 1)), 100);
                SumChg20.Name = "SumChg20";
                // KER20 feeds the topmost strip, between levels 40 and 38, via A20.
                FormulaData KER20 = ROUND(Netchg20 / SumChg20, 2);
                KER20.Name = "KER20";
                // Flag for the 5-bar ratio: 1 when KER1 is zero or positive, otherwise 0. The sum
                // of absolute steps cannot be negative, so the flag follows the sign of the net
                // change. For the example above, 0.67 gives 1, and a ratio of -0.25 would give 0.
                FormulaData A1 = IF(KER1 >= 0, 1, 0);
                A1.Name = "A1";
                FormulaData A2 = IF(KER2 >= 0, 1, 0);
                A2.Name = "A2";
                FormulaData A3 = IF(KER3 >= 0, 1, 0);
                A3.Name = "A3";
                FormulaData A4 = IF(KER4 >= 0, 1, 0);
                A4.Name = "A4";
                FormulaData A5 = IF(KER5 >= 0, 1, 0);
                A5.Name = "A5";
                FormulaData A6 = IF(KER6 >= 0, 1, 0);
                A6.Name = "A6";
                FormulaData A7 = IF(KER7 >= 0, 1, 0);
                A7.Name = "A7";
                FormulaData A8 = IF(KER8 >= 0, 1, 0);
                A8.Name = "A8";
                FormulaData A9 = IF(KER9 >= 0, 1, 0);
                A9.Name = "A9";
                // Flag for the 50-bar ratio. It is the top strip of the lower colour group and is
                // drawn between levels 20 and 18.
                FormulaData A10 = IF(KER10 >= 0, 1, 0);
                A10.Name = "A10";
                // Flag for the 55-bar ratio. It is the bottom strip of the upper colour group and
                // is drawn between levels 22 and 20.
                FormulaData A11 = IF(KER11 >= 0, 1, 0);
                A11.Name = "A11";
                FormulaData A12 = IF(KER12 >= 0, 1, 0);
                A12.Name = "A12";
                FormulaData A13 = IF(KER13 >= 0, 1, 0);
                A13.Name = "A13";
                FormulaData A14 = IF(KER14 >= 0, 1, 0);
                A14.Name = "A14";
                FormulaData A15 = IF(KER15 >= 0, 1, 0);
                A15.Name = "A15";
                FormulaData A16 = IF(KER16 >= 0, 1, 0);
                A16.Name = "A16";
                FormulaData A17 = IF(KER17 >= 0, 1, 0);
                A17.Name = "A17";
                FormulaData A18 = IF(KER18 >= 0, 1, 0);
                A18.Name = "A18";
                FormulaData A19 = IF(KER19 >= 0, 1, 0);
                A19.Name = "A19";
                // Flag for the 100-bar ratio, drawn in the highest strip.
                FormulaData A20 = IF(KER20 >= 0, 1, 0);
                A20.Name = "A20";
                // Count of lookbacks whose ratio is not negative, from 0 to 20. For example, if
                // only the 5-, 10- and 15-bar ratios are at or above 0, Total is 3. It is compared
                // with its previous value to colour the bottom strip.
                FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
                Total.Name = "Total";
                Total.SetAttrs("Width3,ColorBlack");
                FormulaData TotalA = MA(Total, 5);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed");
                // Number of equal slices the range from lowest to highest is cut into. It is used
                // only to derive BandWidth.
                FormulaData width = 21;
                width.Name = "width";
                // Bottom of the range. It becomes the level band21 lands on.
                FormulaData lowest = 0;
                lowest.Name = "lowest";
                // Top of the range. Band levels are counted down from here.
                FormulaData highest = 42;
                highest.Name = "highest";
                // (42 - 0) / 21 = 2, so each strip is two units tall. Changing width, lowest or
                // highest moves every strip, because all band levels below are derived from this
                // value.
                FormulaData BandWidth = (highest - lowest) / width;
                BandWidth.Name = "BandWidth";
                // First level one slice below the top: 42 - 2 = 40. In general bandN = 42 - 2·N.
                FormulaData band1 = highest - BandWidth;
                band1.Name = "band1";
                // 40 - 2 = 38. Together with band1 this bounds the 100-bar strip.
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
                // 42 - 24 = 18. Each level is built from the one above, so editing one subtraction
                // shifts every level after it.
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
                // 42 - 42 = 0, matching lowest. The 5-bar strip ends here.
                FormulaData band21 = band20 - BandWidth;
                band21.Name = "band21";
                // 0 - 2 = -2, one slice below lowest. This gives the count-comparison strip room
                // beneath the twenty ratio strips.
                FormulaData band22 = band21 - BandWidth;
                band22.Name = "band22";
                // Edges of the 100-bar strip. track1 is the upper edge (40) while A20 is 1 and the
                // lower edge (38) while it is 0. Which line is on top reflects the flag.
                FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
                track1_AR20.Name = "track1_AR20";
                track1_AR20.SetAttrs("width2,ColorBlack");
                // Always takes the level track1 does not. The pair therefore spans the same
                // two-unit strip on every bar, whichever state the flag is in.
                FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
                track2_AR20.Name = "track2_AR20";
                track2_AR20.SetAttrs("width2,ColorBlack");
                // Filled between the two edges only on bars where A20 is 1, with the first brush
                // of this group.
                FormulaData band_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
                band_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
                // Complementary fill for bars where A20 is 0. A20 can only be 0 or 1, so each bar
                // of the strip gets exactly one of the two brushes.
                FormulaData band2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
                band2_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");
                // Same pattern one strip lower for the 95-bar flag, between levels 38 and 36. Each
                // shorter lookback moves down by one band, so the strips read from 100 bars at the
                // top to 5 bars at the bottom.
                FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
                track1_AR19.Name = "track1_AR19";
                track1_AR19.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
                track2_AR19.Name = "track2_AR19";
                track2_AR19.SetAttrs("width2,ColorBlack");
                FormulaData band_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
                band_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData band2_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
                band2_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
                track1_AR18.Name = "track1_AR18";
                track1_AR18.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
                track2_AR18.Name = "track2_AR18";
                track2_AR18.SetAttrs("width2,ColorBlack");
                FormulaData band_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
                band_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData band2_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
                band2_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
                track1_AR17.Name = "track1_AR17";
                track1_AR17.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
                track2_AR17.Name = "track2_AR17";
                track2_AR17.SetAttrs("width2,ColorBlack");
                FormulaData band_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
                band_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData band2_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
                band2_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
                track1_AR16.Name = "track1_AR16";
                track1_AR16.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
                track2_AR16.Name = "track2_AR16";
                track2_AR16.SetAttrs("width2,ColorBlack");
                FormulaData band_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
                band_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData band2_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
                band2_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
                track1_AR15.Name = "track1_AR15";
                track1_AR15.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
                track2_AR15.Name = "track2_AR15";
                track2_AR15.SetAttrs("width2,ColorBlack");
                FormulaData band_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
                band_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData band2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
                band2_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
                track1_AR14.Name = "track1_AR14";
                track1_AR14.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
                track2_AR14.Name = "track2_AR14";
                track2_AR14.SetAttrs("width2,ColorBlack");
                FormulaData band_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
                band_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData band2_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
                band2_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
                track1_AR13.Name = "track1_AR13";
                track1_AR13.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
                track2_AR13.Name = "track2_AR13";
                track2_AR13.SetAttrs("width2,ColorBlack");
                FormulaData band_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
                band_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData band2_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
                band2_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");
                FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
                track1_AR12.Name = "track1_AR12";
                track1_AR12.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
                track2_AR12.Name = "track2_AR12";
                track2_AR12.SetAttrs("width2,ColorBlack");
                FormulaData band_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
                band_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData band2_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
                band2_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");
                // The 55-bar strip, between 22 and 20, is the last one using the first brush pair.
                FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
                track1_AR11.Name = "track1_AR11";
                track1_AR11.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
                track2_AR11.Name = "track2_AR11";
                track2_AR11.SetAttrs("width2,ColorBlack");
                FormulaData band_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
                band_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
                FormulaData band2_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
                band2_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");
                // The 50-bar strip, between 20 and 18. From here down to the 5-bar strip, both
                // fills switch to the second brush pair, splitting the chart into two colour
                // groups of ten strips.
                FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
                track1_AR10.Name = "track1_AR10";
                track1_AR10.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
                track2_AR10.Name = "track2_AR10";
                track2_AR10.SetAttrs("width2,ColorBlack");
                FormulaData band_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
                // Fill for A10 equal to 1. It uses the same brush as every strip from A1 to A10
                // when their flag is set.
                band_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData band2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
                band2_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
                track1_AR9.Name = "track1_AR9";
                track1_AR9.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
                track2_AR9.Name = "track2_AR9";
                track2_AR9.SetAttrs("width2,ColorBlack");
                FormulaData band_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
                band_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData band2_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
                band2_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
                track1_AR8.Name = "track1_AR8";
                track1_AR8.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
                track2_AR8.Name = "track2_AR8";
                track2_AR8.SetAttrs("width2,ColorBlack");
                FormulaData band_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
                band_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData band2_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
                band2_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
                track1_AR7.Name = "track1_AR7";
                track1_AR7.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
                track2_AR7.Name = "track2_AR7";
                track2_AR7.SetAttrs("width2,ColorBlack");
                FormulaData band_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
                band_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData band2_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
                band2_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
                track1_AR6.Name = "track1_AR6";
                track1_AR6.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
                track2_AR6.Name = "track2_AR6";
                track2_AR6.SetAttrs("width2,ColorBlack");
                FormulaData band_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
                band_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData band2_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
                band2_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
                track1_AR5.Name = "track1_AR5";
                track1_AR5.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
                track2_AR5.Name = "track2_AR5";
                track2_AR5.SetAttrs("width2,ColorBlack");
                FormulaData band_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
                band_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData band2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
                band2_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
                track1_AR4.Name = "track1_AR4";
                track1_AR4.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
                track2_AR4.Name = "track2_AR4";
                track2_AR4.SetAttrs("width2,ColorBlack");
                FormulaData band_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
                band_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData band2_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
                band2_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
                track1_AR3.Name = "track1_AR3";
                track1_AR3.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
                track2_AR3.Name = "track2_AR3";
                track2_AR3.SetAttrs("width2,ColorBlack");
                FormulaData band_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
                band_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData band2_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
                band2_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");
                FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
                track1_AR2.Name = "track1_AR2";
                track1_AR2.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
                track2_AR2.Name = "track2_AR2";
                track2_AR2.SetAttrs("width2,ColorBlack");
                FormulaData band_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
                band_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData band2_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
                band2_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");
                // The 5-bar strip, between levels 2 and 0. It is the lowest of the twenty ratio
                // strips.
                FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
                track1_AR1.Name = "track1_AR1";
                track1_AR1.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
                track2_AR1.Name = "track2_AR1";
                track2_AR1.SetAttrs("width2,ColorBlack");
                FormulaData band_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
                band_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
                FormulaData band2_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
                band2_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
                // Bottom strip, between 0 and -2. It is keyed to whether Total is at least its
                // previous bar's value rather than to a single flag. For example, Total going from
                // 12 to 12 or from 12 to 14 puts band21 on top, while 12 to 11 puts band22 on top.
                FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
                track1_AR0.Name = "track1_AR0";
                track1_AR0.SetAttrs("width2,ColorBlack");
                FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
                track2_AR0.Name = "track2_AR0";
                track2_AR0.SetAttrs("width2,ColorBlack");
                // Filled when the count held or rose since the previous bar.
                FormulaData bgLong = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
                bgLong.SetAttrs("ExtendLR,Brush#FF00FF00");
                // Strict less-than, the exact complement of the test above, so a bar with an
                // unchanged count is filled only by bgLong.
                FormulaData bgShort = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
                bgShort.SetAttrs("ExtendLR,Brush#FF800000");
                // Text visibility is switched off for all forty-two track series, two per strip
                // for the twenty ratio strips and the count strip. The fills returned alongside
                // them are not passed to this call.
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
                // Returns 84 series: for each strip in turn, its two edges and its two fills. The
                // strips run from the 100-bar strip down through the 5-bar strip, followed by the
                // count strip. The series computed earlier but not listed here are not part of the
                // package.
                return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] {track1_AR20, track2_AR20, band_AR20, band2_AR20,
                                                                                      track1_AR19, track2_AR19, band_AR19, band2_AR19,
                                                                                      track1_AR18, track2_AR18, band_AR18, band2_AR18,
                                                                                      track1_AR17, track2_AR17, band_AR17, band2_AR17,
                                                                                      track1_AR16, track2_AR16, band_AR16, band2_AR16,
                                                                                      track1_AR15, track2_AR15, band_AR15, band2_AR15,
                                                                                      track1_AR14, track2_AR14, band_AR14, band2_AR14,
                                                                                      track1_AR13, track2_AR13, band_AR13, band2_AR13,
                                                                                      track1_AR12, track2_AR12, band_AR12, band2_AR12,
                                                                                      track1_AR11, track2_AR11, band_AR11, band2_AR11,
                                                                                      track1_AR10, track2_AR10, band_AR10, band2_AR10,
                                                                                      track1_AR9, track2_AR9, band_AR9, band2_AR9,
                                                                                      track1_AR8, track2_AR8, band_AR8, band2_AR8,
                                                                                      track1_AR7, track2_AR7, band_AR7, band2_AR7,
                                                                                      track1_AR6, track2_AR6, band_AR6, band2_AR6,
                                                                                      track1_AR5, track2_AR5, band_AR5, band2_AR5,
                                                                                      track1_AR4, track2_AR4, band_AR4, band2_AR4,
                                                                                      track1_AR3, track2_AR3, band_AR3, band2_AR3,
                                                                                      track1_AR2, track2_AR2, band_AR2, band2_AR2,
                                                                                      track1_AR1, track2_AR1, band_AR1, band2_AR1,
                                                                                      track1_AR0, track2_AR0, bgLong, bgShort }, "");
            }

            /// <summary>
            /// Name the host shows for this formula.
            /// </summary>
            public override string LongName
            {
                get
                {
                    return "Bands";
                }
            }
            /// <summary>
            /// Returns an empty description.
            /// </summary>
            public override string Description
            {
                get
                {
                    return "";
                }
            }
        }
    }
}
