/*
 * Builds a chart study of twenty-one horizontal strips, each two units tall, and sets each strip's
 * fill on every bar from the direction of one series derived from the close. Twenty exponential
 * averages of C, with periods 5 to 100 in steps of 5, are each reduced to a 0/1 flag by the sign
 * of ROR over 2 bars, and the flags are summed into Total. A fixed ladder of 22 levels, from 40
 * down to -2, gives the strip edges. The longest average is on top and a strip for the direction
 * of Total is at the bottom. Each strip becomes two track lines whose order flips with its flag,
 * plus two FILLRGN fills with complementary conditions, so on any bar exactly one of a strip's
 * fill conditions holds. All of this is built in one pass inside Run and returned as a single
 * FormulaPackage.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// The LANDERA category groups this formula with the others under the same label.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_20_MINOZO_Slope_5_Thru_100_Bands : FormulaBase
    {
        /// <summary>
        /// Returns a fixed label, and nothing in Run depends on it.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Apart from setting DataProvider, Run keeps no state of its own between calls, so each
        /// call rebuilds all 84 returned series from the provider it is given.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Must stay ahead of the first use of C: the close series and the indicator calls
            // below come from the base class, and this assignment is where it receives the data
            // for this run.
            DataProvider = DP;

            // Each of the twenty blocks pairs an EMA of C with ROR of that EMA over 2 bars.
            // Periods rise by 5 per block, so block k uses period 5k: block 1 uses 5 and block 20
            // uses 100. Only the sign of each ROR result is used later, in A1 to A20, so its size
            // never reaches the chart.
            FormulaData EMA1 = EMA(C, 5);
            // The Name set here and on the other averages, slopes, flags, bands and tracks labels
            // each series. The fill series further down are given attributes but no Name.
            EMA1.Name = "EMA1";
            // SLOPE1 is only compared with zero in A1, and a value of exactly 0 counts on the
            // rising side.
            FormulaData SLOPE1 = ROR(EMA1, 2);
            SLOPE1.Name = "SLOPE1";

            FormulaData EMA2 = EMA(C, 10);
            EMA2.Name = "EMA2";
            FormulaData SLOPE2 = ROR(EMA2, 2);
            SLOPE2.Name = "SLOPE2";

            FormulaData EMA3 = EMA(C, 15);
            EMA3.Name = "EMA3";
            FormulaData SLOPE3 = ROR(EMA3, 2);
            SLOPE3.Name = "SLOPE3";

            FormulaData EMA4 = EMA(C, 20);
            EMA4.Name = "EMA4";
            FormulaData SLOPE4 = ROR(EMA4, 2);
            SLOPE4.Name = "SLOPE4";

            FormulaData EMA5 = EMA(C, 25);
            EMA5.Name = "EMA5";
            FormulaData SLOPE5 = ROR(EMA5, 2);
            SLOPE5.Name = "SLOPE5";

            FormulaData EMA6 = EMA(C, 30);
            EMA6.Name = "EMA6";
            FormulaData SLOPE6 = ROR(EMA6, 2);
            SLOPE6.Name = "SLOPE6";

            FormulaData EMA7 = EMA(C, 35);
            EMA7.Name = "EMA7";
            FormulaData SLOPE7 = ROR(EMA7, 2);
            SLOPE7.Name = "SLOPE7";

            FormulaData EMA8 = EMA(C, 40);
            EMA8.Name = "EMA8";
            FormulaData SLOPE8 = ROR(EMA8, 2);
            SLOPE8.Name = "SLOPE8";

            FormulaData EMA9 = EMA(C, 45);
            EMA9.Name = "EMA9";
            FormulaData SLOPE9 = ROR(EMA9, 2);
            SLOPE9.Name = "SLOPE9";

            FormulaData EMA10 = EMA(C, 50);
            EMA10.Name = "EMA10";
            FormulaData SLOPE10 = ROR(EMA10, 2);
            SLOPE10.Name = "SLOPE10";

            FormulaData EMA11 = EMA(C, 55);
            EMA11.Name = "EMA11";
            FormulaData SLOPE11 = ROR(EMA11, 2);
            SLOPE11.Name = "SLOPE11";

            FormulaData EMA12 = EMA(C, 60);
            EMA12.Name = "EMA12";
            FormulaData SLOPE12 = ROR(EMA12, 2);
            SLOPE12.Name = "SLOPE12";

            FormulaData EMA13 = EMA(C, 65);
            EMA13.Name = "EMA13";
            FormulaData SLOPE13 = ROR(EMA13, 2);
            SLOPE13.Name = "SLOPE13";

            FormulaData EMA14 = EMA(C, 70);
            EMA14.Name = "EMA14";
            FormulaData SLOPE14 = ROR(EMA14, 2);
            SLOPE14.Name = "SLOPE14";

            FormulaData EMA15 = EMA(C, 75);
            EMA15.Name = "EMA15";
            FormulaData SLOPE15 = ROR(EMA15, 2);
            SLOPE15.Name = "SLOPE15";

            FormulaData EMA16 = EMA(C, 80);
            EMA16.Name = "EMA16";
            FormulaData SLOPE16 = ROR(EMA16, 2);
            SLOPE16.Name = "SLOPE16";

            FormulaData EMA17 = EMA(C, 85);
            EMA17.Name = "EMA17";
            FormulaData SLOPE17 = ROR(EMA17, 2);
            SLOPE17.Name = "SLOPE17";

            FormulaData EMA18 = EMA(C, 90);
            EMA18.Name = "EMA18";
            FormulaData SLOPE18 = ROR(EMA18, 2);
            SLOPE18.Name = "SLOPE18";

            FormulaData EMA19 = EMA(C, 95);
            EMA19.Name = "EMA19";
            FormulaData SLOPE19 = ROR(EMA19, 2);
            SLOPE19.Name = "SLOPE19";

            // The longest average, period 100, drives A20, which is drawn in the top strip between
            // band1 and band2.
            FormulaData EMA20 = EMA(C, 100);
            EMA20.Name = "EMA20";
            FormulaData SLOPE20 = ROR(EMA20, 2);
            SLOPE20.Name = "SLOPE20";

            // Each flag is 1 when its slope is zero or positive and 0 otherwise. The later tests A
            // == 1 and A == 0 therefore split every bar between the two fills of a strip with no
            // overlap and no gap.
            FormulaData A1 = IF((SLOPE1 >= 0), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF((SLOPE2 >= 0), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((SLOPE3 >= 0), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((SLOPE4 >= 0), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((SLOPE5 >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((SLOPE6 >= 0), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((SLOPE7 >= 0), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((SLOPE8 >= 0), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((SLOPE9 >= 0), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((SLOPE10 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF((SLOPE11 >= 0), 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF((SLOPE12 >= 0), 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF((SLOPE13 >= 0), 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF((SLOPE14 >= 0), 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF((SLOPE15 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF((SLOPE16 >= 0), 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF((SLOPE17 >= 0), 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF((SLOPE18 >= 0), 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF((SLOPE19 >= 0), 1, 0);
            A19.Name = "A19";
            // A20 comes from the period-100 average and sits in the top strip, so flag numbers run
            // opposite to band numbers: a higher flag number means a higher strip.
            FormulaData A20 = IF((SLOPE20 >= 0), 1, 0);
            A20.Name = "A20";

            // Counts how many of the twenty slopes are non-negative, from 0 when all are falling
            // to 20 when all are rising or flat. For example, if the ten shortest averages rise
            // and the ten longest fall, Total is 10. Only its change from the previous bar is
            // drawn, in the bottom strip.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // width, lowest and highest fix the ladder of strip edges. They are constant series,
            // so the bands do not move with price. width is the number of steps between highest
            // and lowest, which puts band21 exactly on lowest.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 42;
            highest.Name = "highest";

            // With these values, BandWidth = (42 - 0) / 21 = 2, so every strip is 2 units tall.
            // Changing width to 42 would give BandWidth 1 and band22 = 42 - 22 = 20, which
            // squeezes all strips into the top half of the range.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band is the previous one minus BandWidth, so bandk = highest - k * BandWidth.
            // That gives band1 = 40, band2 = 38, band10 = 22 and band20 = 2.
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
            // band21 = 42 - 21 * 2 = 0, equal to lowest. band22 = -2 lies one step below lowest
            // and serves only as the lower edge of the Total strip.
            FormulaData band21 = band20 - BandWidth;
            band21.Name = "band21";
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";

            // The A20 strip spans band1 (40) and band2 (38). When A20 is 1, track1 takes the upper
            // edge and track2 the lower; when A20 is 0 they trade values. Both lines therefore
            // always sit on 40 and 38, and only their order carries the flag.
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            // Built as the mirror of track1 with the same test, so on every bar the pair holds
            // both edges of the strip once each.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // The two FILLRGN calls of a strip test the same flag in complementary ways, so on any
            // bar exactly one of them holds. The first brush marks a non-negative slope and the
            // second a negative one. Both fills carry ExtendLR in their attributes.
            FormulaData color_of_region_AR20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            color_of_region_AR20_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData color_of_region_AR20_0 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            color_of_region_AR20_0.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Every following strip repeats the A20 pattern one band lower: A19 uses band2 and
            // band3, A18 uses band3 and band4, down to A1 on band20 and band21. The strip for flag
            // Ak spans band(21-k) and band(22-k), so adding an average would need a new band and a
            // shift of this mapping.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR19_1 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);
            color_of_region_AR19_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData color_of_region_AR19_0 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);
            color_of_region_AR19_0.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR18_1 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);
            color_of_region_AR18_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData color_of_region_AR18_0 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);
            color_of_region_AR18_0.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR17_1 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);
            color_of_region_AR17_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData color_of_region_AR17_0 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);
            color_of_region_AR17_0.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR16_1 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);
            color_of_region_AR16_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData color_of_region_AR16_0 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);
            color_of_region_AR16_0.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            color_of_region_AR15_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData color_of_region_AR15_0 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            color_of_region_AR15_0.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR14_1 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);
            color_of_region_AR14_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData color_of_region_AR14_0 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);
            color_of_region_AR14_0.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR13_1 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            color_of_region_AR13_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData color_of_region_AR13_0 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            color_of_region_AR13_0.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR12_1 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);
            color_of_region_AR12_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData color_of_region_AR12_0 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);
            color_of_region_AR12_0.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR11_1 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);
            color_of_region_AR11_1.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData color_of_region_AR11_0 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);
            color_of_region_AR11_0.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            // From the A10 strip down, the two fill brushes change to a second pair. Strips for
            // periods 5 to 50 are therefore coloured differently from those for periods 55 to 100,
            // while the track logic stays the same.
            color_of_region_AR10_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData color_of_region_AR10_0 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            color_of_region_AR10_0.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR9_1 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);
            color_of_region_AR9_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData color_of_region_AR9_0 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);
            color_of_region_AR9_0.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR8_1 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            color_of_region_AR8_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData color_of_region_AR8_0 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            color_of_region_AR8_0.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR7_1 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);
            color_of_region_AR7_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData color_of_region_AR7_0 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);
            color_of_region_AR7_0.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR6_1 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);
            color_of_region_AR6_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData color_of_region_AR6_0 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);
            color_of_region_AR6_0.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            color_of_region_AR5_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData color_of_region_AR5_0 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            color_of_region_AR5_0.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR4_1 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);
            color_of_region_AR4_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData color_of_region_AR4_0 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);
            color_of_region_AR4_0.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR3_1 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            color_of_region_AR3_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData color_of_region_AR3_0 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            color_of_region_AR3_0.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR2_1 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);
            color_of_region_AR2_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData color_of_region_AR2_0 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);
            color_of_region_AR2_0.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The strip for A1, the period-5 average, sits between band20 (2) and band21 (0),
            // directly above the Total strip.
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData color_of_region_AR1_1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);
            color_of_region_AR1_1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData color_of_region_AR1_0 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);
            color_of_region_AR1_0.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom strip, between band21 (0) and band22 (-2), is driven by Total rather than
            // by a single flag. The tracks take the upper-first order when Total is at or above
            // its value one bar earlier, so a tie counts as the rising side; for example, Total 12
            // after 12 gives the upper-first order.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            // The same comparison as track1_AR0 with the bands swapped, so the two tracks again
            // always hold 0 and -2 between them.
            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            // The fill tests are >= and <, so, as with the other strips, each bar satisfies
            // exactly one of them, and this strip has its own pair of brushes. The test against
            // REF(Total, 1) is written out in the two tracks and both fills, so changing it means
            // changing all four to keep the tracks and fills in step.
            FormulaData color_of_region_AR0_1 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
            color_of_region_AR0_1.SetAttrs("ExtendLR,Brush#FF00FF00");
            FormulaData color_of_region_AR0_0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);
            color_of_region_AR0_0.SetAttrs("ExtendLR,Brush#FF800000");

            // Text display is turned off for all 42 track lines, two for each of the 21 strips.
            // The fill series are not passed here.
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
            // The Total strip's tracks get the same setting as the flag strips, so a new strip
            // needs its own pair of calls here too.
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);

            // The package holds 84 series, four per strip in the order track1, track2, first fill,
            // second fill, running from the top strip (A20) down to the Total strip. The averages,
            // slopes, flags, Total and the bands are not in the array; they only feed the returned
            // series. A new strip must add its four series here as well as its text settings
            // above.
            return new FormulaPackage(new FormulaData[] { track1_AR20, track2_AR20, color_of_region_AR20_1, color_of_region_AR20_0, track1_AR19, track2_AR19, color_of_region_AR19_1, color_of_region_AR19_0, track1_AR18, track2_AR18, color_of_region_AR18_1, color_of_region_AR18_0, track1_AR17, track2_AR17, color_of_region_AR17_1, color_of_region_AR17_0, track1_AR16, track2_AR16, color_of_region_AR16_1, color_of_region_AR16_0, track1_AR15, track2_AR15, color_of_region_AR15_1, color_of_region_AR15_0, track1_AR14, track2_AR14, color_of_region_AR14_1, color_of_region_AR14_0, track1_AR13, track2_AR13, color_of_region_AR13_1, color_of_region_AR13_0, track1_AR12, track2_AR12, color_of_region_AR12_1, color_of_region_AR12_0, track1_AR11, track2_AR11, color_of_region_AR11_1, color_of_region_AR11_0, track1_AR10, track2_AR10, color_of_region_AR10_1, color_of_region_AR10_0, track1_AR9, track2_AR9, color_of_region_AR9_1, color_of_region_AR9_0, track1_AR8, track2_AR8, color_of_region_AR8_1, color_of_region_AR8_0, track1_AR7, track2_AR7, color_of_region_AR7_1, color_of_region_AR7_0, track1_AR6, track2_AR6, color_of_region_AR6_1, color_of_region_AR6_0, track1_AR5, track2_AR5, color_of_region_AR5_1, color_of_region_AR5_0, track1_AR4, track2_AR4, color_of_region_AR4_1, color_of_region_AR4_0, track1_AR3, track2_AR3, color_of_region_AR3_1, color_of_region_AR3_0, track1_AR2, track2_AR2, color_of_region_AR2_1, color_of_region_AR2_0, track1_AR1, track2_AR1, color_of_region_AR1_1, color_of_region_AR1_0, track1_AR0, track2_AR0, color_of_region_AR0_1, color_of_region_AR0_0 }, "");
        }
    }
}
