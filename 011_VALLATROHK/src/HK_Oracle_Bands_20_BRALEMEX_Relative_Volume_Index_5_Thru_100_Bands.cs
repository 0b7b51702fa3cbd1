/*
 * Builds a chart study of 21 stacked horizontal strips, each filled according to a volume-weighted
 * close-direction reading. For each lookback k from 5 to 100 in steps of 5, a B series averages,
 * over k bars, a close-direction sign times volume relative to its k-bar average. An A series then
 * turns B into a flag of 1 or 0. Total counts the twenty flags on each bar, so it runs from 0 to
 * 20. Fixed levels 2 units apart, from 40 down to -2, give each flag its own strip and put a strip
 * for the bar-to-bar move of Total beneath them. Each strip is drawn as two track lines plus two
 * conditional fills, and only those series go into the returned package.
 */
namespace VALLATRO.HK {
    #region


    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;



    #endregion

    /// <summary>
    /// The attribute files this study under the HK user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_BRALEMEX_Relative_Volume_Index_5_Thru_100_Bands : FormulaBase {

        /// <summary>
        /// No setup is done here, because Run builds every series as a local on each call.
        /// </summary>
        public HK_Oracle_Bands_20_BRALEMEX_Relative_Volume_Index_5_Thru_100_Bands() {

        }

        /// <summary>
        /// Every line below combines whole FormulaData series, so each assignment defines a value
        /// for every bar of the history, not just the latest one. The result is a package of 84
        /// series, four for each of 21 strips.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // The provider is stored ahead of the first expression that reads C or V.
            DataProvider = DP;
            // Worked case for k = 5: a close of 105 against 100 five bars back gives +1. Volume of
            // 3000 over a 5-bar volume average of 2000 gives 1.5, so this bar contributes +1.5. B1
            // is the mean of the last five such products. An unchanged close counts as -1, because
            // the test is strictly greater than.
            FormulaData B1 = MA(IF(C>REF(C,5),1,-1)*(V/MA(V,5)),5);
            B1.Name = "B1";

            // Each later B repeats the same formula with the lookback, the volume average and the
            // smoothing length all set to the same k, stepping by 5. Because of that shared k, a
            // longer lookback is also smoothed over more bars and reacts more slowly.
            FormulaData B2 = MA(IF(C>REF(C,10),1,-1)*(V/MA(V,10)),10);
            B2.Name = "B2";

            FormulaData B3 = MA(IF(C>REF(C,15),1,-1)*(V/MA(V,15)),15);
            B3.Name = "B3";

            FormulaData B4 = MA(IF(C>REF(C,20),1,-1)*(V/MA(V,20)),20);
            B4.Name = "B4";

            FormulaData B5 = MA(IF(C>REF(C,25),1,-1)*(V/MA(V,25)),25);
            B5.Name = "B5";

            FormulaData B6 = MA(IF(C>REF(C,30),1,-1)*(V/MA(V,30)),30);
            B6.Name = "B6";

            FormulaData B7 = MA(IF(C>REF(C,35),1,-1)*(V/MA(V,35)),35);
            B7.Name = "B7";

            FormulaData B8 = MA(IF(C>REF(C,40),1,-1)*(V/MA(V,40)),40);
            B8.Name = "B8";

            FormulaData B9 = MA(IF(C>REF(C,45),1,-1)*(V/MA(V,45)),45);
            B9.Name = "B9";

            FormulaData B10 = MA(IF(C>REF(C,50),1,-1)*(V/MA(V,50)),50);
            B10.Name = "B10";

            FormulaData B11 = MA(IF(C>REF(C,55),1,-1)*(V/MA(V,55)),55);
            B11.Name = "B11";

            FormulaData B12 = MA(IF(C>REF(C,60),1,-1)*(V/MA(V,60)),60);
            B12.Name = "B12";

            FormulaData B13 = MA(IF(C>REF(C,65),1,-1)*(V/MA(V,65)),65);
            B13.Name = "B13";

            FormulaData B14 = MA(IF(C>REF(C,70),1,-1)*(V/MA(V,70)),70);
            B14.Name = "B14";

            FormulaData B15 = MA(IF(C>REF(C,75),1,-1)*(V/MA(V,75)),75);
            B15.Name = "B15";

            FormulaData B16 = MA(IF(C>REF(C,80),1,-1)*(V/MA(V,80)),80);
            B16.Name = "B16";

            FormulaData B17 = MA(IF(C>REF(C,85),1,-1)*(V/MA(V,85)),85);
            B17.Name = "B17";

            FormulaData B18 = MA(IF(C>REF(C,90),1,-1)*(V/MA(V,90)),90);
            B18.Name = "B18";

            FormulaData B19 = MA(IF(C>REF(C,95),1,-1)*(V/MA(V,95)),95);
            B19.Name = "B19";

            // B20 uses 100 bars for all three windows, making it the slowest of the twenty
            // readings. It drives the top strip.
            FormulaData B20 = MA(IF(C>REF(C,100),1,-1)*(V/MA(V,100)),100);
            B20.Name = "B20";

            // A B of exactly zero maps to 1 here, because the test is >=. Every A series therefore
            // holds only 0 or 1, which the strip conditions below rely on.
            FormulaData A1 = IF(B1>=0,1,0);
            A1.Name = "A1";

            FormulaData A2 = IF(B2>=0,1,0);
            A2.Name = "A2";

            FormulaData A3 = IF(B3>=0,1,0);
            A3.Name = "A3";

            FormulaData A4 = IF(B4>=0,1,0);
            A4.Name = "A4";

            FormulaData A5 = IF(B5>=0,1,0);
            A5.Name = "A5";

            FormulaData A6 = IF(B6>=0,1,0);
            A6.Name = "A6";

            FormulaData A7 = IF(B7>=0,1,0);
            A7.Name = "A7";

            FormulaData A8 = IF(B8>=0,1,0);
            A8.Name = "A8";

            FormulaData A9 = IF(B9>=0,1,0);
            A9.Name = "A9";

            FormulaData A10 = IF(B10>=0,1,0);
            A10.Name = "A10";

            FormulaData A11 = IF(B11>=0,1,0);
            A11.Name = "A11";

            FormulaData A12 = IF(B12>=0,1,0);
            A12.Name = "A12";

            FormulaData A13 = IF(B13>=0,1,0);
            A13.Name = "A13";

            FormulaData A14 = IF(B14>=0,1,0);
            A14.Name = "A14";

            FormulaData A15 = IF(B15>=0,1,0);
            A15.Name = "A15";

            FormulaData A16 = IF(B16>=0,1,0);
            A16.Name = "A16";

            FormulaData A17 = IF(B17>=0,1,0);
            A17.Name = "A17";

            FormulaData A18 = IF(B18>=0,1,0);
            A18.Name = "A18";

            FormulaData A19 = IF(B19>=0,1,0);
            A19.Name = "A19";

            FormulaData A20 = IF(B20>=0,1,0);
            A20.Name = "A20";

            // Summing the twenty flags counts how many lookbacks read zero or above on each bar.
            // The count runs from 0 when all B values are negative to 20 when none are; for
            // example, 13 of the twenty at or above zero gives 13.
            FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total,5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // lowest, highest and width fix the vertical layout. Every band level below is derived
            // from these three, so changing one moves all strips together.
            FormulaData width = 21;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 42;
            highest.Name = "highest";

            // With the values above, (42 - 0) / 21 = 2, so every strip is 2 units tall.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Levels step down from the top by BandWidth: band1 = 42 - 2 = 40, band2 = 38, and in
            // general band n = 42 - 2n. Each level depends on the one before, so they must be
            // built in this order.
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

            // band21 = 42 - 2 * 21 = 0, landing exactly on lowest.
            FormulaData band21 = band20 - BandWidth;
            band21.Name = "band21";

            // band22 = -2 sits one step below lowest. It gives the Total strip room beneath the
            // twenty flag strips.
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";

            // A20, the 100-bar flag, gets the top strip between band1 (40) and band2 (38). The
            // blocks below walk downward, so the flag for lookback k ends up in the strip from
            // band(21 - k/5) to band(22 - k/5).
            FormulaData track1_AR20 = IF(A20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            // Every track line gets this same style string, so strip edges look alike whichever
            // way the flag points.
            track1_AR20.SetAttrs("width2,ColorBlack");

            // track2 always takes the edge that track1 does not. When A20 is 1, track1 is the
            // upper edge 40 and track2 the lower edge 38; when A20 is 0 the two swap. Both lines
            // stay on the strip's two edges either way, and only which series holds which edge
            // changes.
            FormulaData track2_AR20 = IF(A20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            // The fill between the two tracks is drawn on bars where A20 is 1. Since A20 holds
            // only 0 or 1, this condition and the one on the loss fill never overlap.
            FormulaData gap_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);

            FormulaData loss_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);

            // The strips for the ten longest lookbacks share this gap and loss brush pair. These
            // are A11 through A20, occupying the range 40 down to 20.
            gap_AR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            loss_AR20.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Same pattern as AR20, one strip lower: A19, the 95-bar flag, spans band2 (38) to
            // band3 (36). Each following block moves down one more level.
            FormulaData track1_AR19 = IF(A19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR19 = IF(A19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR19 = FILLRGN(A19 == 1, track1_AR19, track2_AR19);

            FormulaData loss_AR19 = FILLRGN(A19 == 0, track1_AR19, track2_AR19);

            gap_AR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            loss_AR19.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A18 spans band3 (36) to band4 (34). Only the flag and the two band levels differ
            // from the block above.
            FormulaData track1_AR18 = IF(A18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR18 = IF(A18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR18 = FILLRGN(A18 == 1, track1_AR18, track2_AR18);

            FormulaData loss_AR18 = FILLRGN(A18 == 0, track1_AR18, track2_AR18);

            gap_AR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            loss_AR18.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(A17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR17 = IF(A17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR17 = FILLRGN(A17 == 1, track1_AR17, track2_AR17);

            FormulaData loss_AR17 = FILLRGN(A17 == 0, track1_AR17, track2_AR17);

            gap_AR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            loss_AR17.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR16 = IF(A16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR16 = IF(A16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR16 = FILLRGN(A16 == 1, track1_AR16, track2_AR16);

            FormulaData loss_AR16 = FILLRGN(A16 == 0, track1_AR16, track2_AR16);

            gap_AR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            loss_AR16.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR15 = IF(A15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);

            FormulaData loss_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);

            gap_AR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            loss_AR15.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR14 = IF(A14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR14 = IF(A14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR14 = FILLRGN(A14 == 1, track1_AR14, track2_AR14);

            FormulaData loss_AR14 = FILLRGN(A14 == 0, track1_AR14, track2_AR14);

            gap_AR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            loss_AR14.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR13 = IF(A13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR13 = IF(A13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);

            FormulaData loss_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);

            gap_AR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            loss_AR13.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = IF(A12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR12 = IF(A12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR12 = FILLRGN(A12 == 1, track1_AR12, track2_AR12);

            FormulaData loss_AR12 = FILLRGN(A12 == 0, track1_AR12, track2_AR12);

            gap_AR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            loss_AR12.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR11 = IF(A11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR11 = IF(A11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR11 = FILLRGN(A11 == 1, track1_AR11, track2_AR11);

            FormulaData loss_AR11 = FILLRGN(A11 == 0, track1_AR11, track2_AR11);

            gap_AR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            loss_AR11.SetAttrs("ExtendLR,Brush#FFFF0000");

            // A10, the 50-bar flag, spans band11 (20) to band12 (18). This is the first strip
            // below the midpoint of the 0 to 40 flag range.
            FormulaData track1_AR10 = IF(A10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);

            FormulaData loss_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);

            // From A10 downward the gap and loss brushes change to a second pair. The ten shorter
            // lookbacks, occupying 20 down to 0, therefore read as a separate group from the ten
            // longer ones above.
            gap_AR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            loss_AR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR9 = IF(A9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR9 = IF(A9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR9 = FILLRGN(A9 == 1, track1_AR9, track2_AR9);

            FormulaData loss_AR9 = FILLRGN(A9 == 0, track1_AR9, track2_AR9);

            gap_AR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            loss_AR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8 = IF(A8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR8 = IF(A8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);

            FormulaData loss_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);

            gap_AR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            loss_AR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = IF(A7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR7 = IF(A7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR7 = FILLRGN(A7 == 1, track1_AR7, track2_AR7);

            FormulaData loss_AR7 = FILLRGN(A7 == 0, track1_AR7, track2_AR7);

            gap_AR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            loss_AR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6 = IF(A6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR6 = IF(A6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR6 = FILLRGN(A6 == 1, track1_AR6, track2_AR6);

            FormulaData loss_AR6 = FILLRGN(A6 == 0, track1_AR6, track2_AR6);

            gap_AR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            loss_AR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A5, the 25-bar flag, spans band16 (10) to band17 (8).
            FormulaData track1_AR5 = IF(A5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);

            FormulaData loss_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);

            gap_AR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            loss_AR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4 = IF(A4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR4 = IF(A4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR4 = FILLRGN(A4 == 1, track1_AR4, track2_AR4);

            FormulaData loss_AR4 = FILLRGN(A4 == 0, track1_AR4, track2_AR4);

            gap_AR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            loss_AR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR3 = IF(A3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR3 = IF(A3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);

            FormulaData loss_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);

            gap_AR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            loss_AR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2 = IF(A2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR2 = IF(A2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR2 = FILLRGN(A2 == 1, track1_AR2, track2_AR2);

            FormulaData loss_AR2 = FILLRGN(A2 == 0, track1_AR2, track2_AR2);

            gap_AR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            loss_AR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // A1, the 5-bar flag, fills the last flag strip from band20 (2) to band21 (0),
            // directly above the Total strip.
            FormulaData track1_AR1 = IF(A1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR1 = IF(A1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");

            FormulaData gap_AR1 = FILLRGN(A1 == 1, track1_AR1, track2_AR1);

            FormulaData loss_AR1 = FILLRGN(A1 == 0, track1_AR1, track2_AR1);

            gap_AR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            loss_AR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // The bottom strip, from band21 (0) to band22 (-2), follows the change in Total rather
            // than a single flag. track1 sits on the upper edge when Total is equal to or higher
            // than on the previous bar. For example, Total moving from 12 to 12 or to 13 takes the
            // first branch, while 12 to 11 takes the second.
            FormulaData track1_AR0 = IF(Total >= REF(Total, 1), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR0 = IF(Total >= REF(Total, 1), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");

            // The two conditions are written as >= and <, so they do not overlap. A bar whose
            // Total equals the previous bar's goes to the gap fill.
            FormulaData gap_AR0 = FILLRGN(Total >= REF(Total, 1), track1_AR0, track2_AR0);
            FormulaData loss_AR0 = FILLRGN(Total < REF(Total, 1), track1_AR0, track2_AR0);

            // This strip uses a third brush pair, distinct from both flag groups, so it is not
            // confused with them.
            gap_AR0.SetAttrs("ExtendLR,Brush#FF00FF00");
            loss_AR0.SetAttrs("ExtendLR,Brush#FF800000");

            // Text display is switched off for all 42 track lines. These are both edges of each of
            // the twenty flag strips and of the Total strip.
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

            // The package lists the strips from the top (AR20) down to the Total strip (AR0). Each
            // strip contributes four series in the order track1, track2, gap, loss, giving 84
            // series in all. The B, A, Total and band series reach the chart only through these.
            return new FormulaPackage(new FormulaData[] {track1_AR20, track2_AR20, gap_AR20, loss_AR20, track1_AR19, track2_AR19,
                gap_AR19, loss_AR19, track1_AR18, track2_AR18, gap_AR18, loss_AR18, track1_AR17, track2_AR17,
                gap_AR17, loss_AR17, track1_AR16, track2_AR16, gap_AR16, loss_AR16, track1_AR15, track2_AR15,
                gap_AR15, loss_AR15, track1_AR14, track2_AR14, gap_AR14, loss_AR14, track1_AR13, track2_AR13,
                gap_AR13, loss_AR13, track1_AR12, track2_AR12, gap_AR12, loss_AR12, track1_AR11, track2_AR11,
                gap_AR11, loss_AR11, track1_AR10, track2_AR10, gap_AR10, loss_AR10, track1_AR9, track2_AR9,
                gap_AR9, loss_AR9, track1_AR8, track2_AR8, gap_AR8, loss_AR8, track1_AR7, track2_AR7,
                gap_AR7, loss_AR7, track1_AR6, track2_AR6, gap_AR6, loss_AR6, track1_AR5, track2_AR5,
                gap_AR5, loss_AR5, track1_AR4, track2_AR4, gap_AR4, loss_AR4, track1_AR3, track2_AR3,
                gap_AR3, loss_AR3, track1_AR2, track2_AR2, gap_AR2, loss_AR2, track1_AR1, track2_AR1,
                gap_AR1, loss_AR1, track1_AR0, track2_AR0, gap_AR0, loss_AR0}, "");


        }

        /// <summary>
        /// Returns the short name shown for the study, which is much shorter than the class name.
        /// </summary>
        public override string LongName {
            get { return "Bands"; }
        }

        public override string Description {
            get { return ""; }
        }

    }
}
