/*
 * Builds a stacked band chart from a per-bar ratio computed on the H, L, O and C series. Run
 * computes PB and passes it to MA twenty times, with periods from 5 to 100. It tests each result
 * against 50 to get a 0 or 1 flag and adds the twenty flags into Total. Fixed levels from 40 down
 * to -2, two units apart, define twenty-one rows. In each row a pair of tracks spans two adjacent
 * levels, and two FILLRGN series shade the row depending on that row's flag, or for the lowest row
 * on how Total compares with REF(Total, 1). Everything is built in one pass inside Run after
 * DataProvider is set, and the returned package lists the rows from top to bottom.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the "HK" category through UserCategory. The class declares no
    /// fields, so each call to Run rebuilds every series from the provider it is handed and nothing
    /// carries over between calls.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_PctB_Barics_5_Thru_100_Bands : FormulaBase
    {
        /// <summary>
        /// Only forwards to the FormulaBase constructor; all series are created later in Run, not
        /// here.
        /// </summary>
        public HK_Oracle_Bands_20_PctB_Barics_5_Thru_100_Bands() : base() {}

        /// <summary>
        /// Returns 84 series: 21 rows, each with two tracks and two fills. The intermediate series
        /// (PB, the MA results, the Cum flags and Total) feed those rows but are not themselves
        /// placed in the package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; //imperative to provide this before proceeding!

            // When H > L, PB is 100 times the first inner expression divided by the sum of both
            // inner expressions. With O between L and H, that sum is 2 * (H - L) whichever
            // branches are taken, and both parts are non-negative while C is also in that range,
            // so PB stays within 0 to 100. Example: H = 12, L = 10, O = 11, C = 11.5 gives 1 + 1.5
            // = 2.5 and 1 + 0.5 = 1.5, so PB = 100 * 2.5 / 4 = 62.5. Bars where H is not above L
            // get 50 instead, because for a flat bar that sum would be zero.
            FormulaData PB = IF(H > L, 100 * (IF((H> O), H - O + C - L, C - L) / (IF((H> O), H - O + C - L, C - L) + IF((O>
                                         L), O - L + H - C, H - C))), 50);
            PB.Name = "PB";
            // PB1 through PB20 pass the same PB series to MA with periods 5, 10, 15 and so on up
            // to 100, so PBn uses period 5 * n. Adding or removing a period here also means
            // adjusting the flags, Total and the row ladder below, which all assume twenty of
            // them.
            FormulaData PB1 = MA(PB,5);
            PB1.Name = "PB1";
            FormulaData PB2 = MA(PB,10);
            PB2.Name = "PB2";
            FormulaData PB3 = MA(PB,15);
            PB3.Name = "PB3";
            FormulaData PB4 = MA(PB,20);
            PB4.Name = "PB4";
            FormulaData PB5 = MA(PB,25);
            PB5.Name = "PB5";
            FormulaData PB6 = MA(PB,30);
            PB6.Name = "PB6";
            FormulaData PB7 = MA(PB,35);
            PB7.Name = "PB7";
            FormulaData PB8 = MA(PB,40);
            PB8.Name = "PB8";
            FormulaData PB9 = MA(PB,45);
            PB9.Name = "PB9";
            FormulaData PB10 = MA(PB,50);
            PB10.Name = "PB10";
            FormulaData PB11 = MA(PB,55);
            PB11.Name = "PB11";
            FormulaData PB12 = MA(PB,60);
            PB12.Name = "PB12";
            FormulaData PB13 = MA(PB,65);
            PB13.Name = "PB13";
            FormulaData PB14 = MA(PB,70);
            PB14.Name = "PB14";
            FormulaData PB15 = MA(PB,75);
            PB15.Name = "PB15";
            FormulaData PB16 = MA(PB,80);
            PB16.Name = "PB16";
            FormulaData PB17 = MA(PB,85);
            PB17.Name = "PB17";
            FormulaData PB18 = MA(PB,90);
            PB18.Name = "PB18";
            FormulaData PB19 = MA(PB,95);
            PB19.Name = "PB19";
            FormulaData PB20 = MA(PB,100);
            PB20.Name = "PB20";

            // Cum1 is 1 where PB1 is at least 50 and 0 elsewhere, and the other Cum series do the
            // same for their own PBn. A value of exactly 50 counts as 1, which is also what PB
            // itself yields on bars where H is not above L.
            FormulaData Cum1 = IF((PB1 >= 50), 1, 0);
            // The display names A1 to A20 differ from the variable names Cum1 to Cum20, but the
            // numeric suffix still identifies the same period.
            Cum1.Name = "A1";
            FormulaData Cum2 = IF((PB2 >= 50), 1, 0);
            Cum2.Name = "A2";
            FormulaData Cum3 = IF((PB3 >= 50), 1, 0);
            Cum3.Name = "A3";
            FormulaData Cum4 = IF((PB4 >= 50), 1, 0);
            Cum4.Name = "A4";
            FormulaData Cum5 = IF((PB5 >= 50), 1, 0);
            Cum5.Name = "A5";
            FormulaData Cum6 = IF((PB6 >= 50), 1, 0);
            Cum6.Name = "A6";
            FormulaData Cum7 = IF((PB7 >= 50), 1, 0);
            Cum7.Name = "A7";
            FormulaData Cum8 = IF((PB8 >= 50), 1, 0);
            Cum8.Name = "A8";
            FormulaData Cum9 = IF((PB9 >= 50), 1, 0);
            Cum9.Name = "A9";
            FormulaData Cum10 = IF((PB10 >= 50), 1, 0);
            Cum10.Name = "A10";
            FormulaData Cum11 = IF((PB11 >= 50), 1, 0);
            Cum11.Name = "A11";
            FormulaData Cum12 = IF((PB12 >= 50), 1, 0);
            Cum12.Name = "A12";
            FormulaData Cum13 = IF((PB13 >= 50), 1, 0);
            Cum13.Name = "A13";
            FormulaData Cum14 = IF((PB14 >= 50), 1, 0);
            Cum14.Name = "A14";
            FormulaData Cum15 = IF((PB15 >= 50), 1, 0);
            Cum15.Name = "A15";
            FormulaData Cum16 = IF((PB16 >= 50), 1, 0);
            Cum16.Name = "A16";
            FormulaData Cum17 = IF((PB17 >= 50), 1, 0);
            Cum17.Name = "A17";
            FormulaData Cum18 = IF((PB18 >= 50), 1, 0);
            Cum18.Name = "A18";
            FormulaData Cum19 = IF((PB19 >= 50), 1, 0);
            Cum19.Name = "A19";
            // Cum20 comes from the period-100 series and drives the top row AR20. Throughout the
            // file, the index of a flag and the index of the row it drives are the same.
            FormulaData Cum20 = IF((PB20 >= 50), 1, 0);
            Cum20.Name = "A20";

            // Total counts how many of the twenty flags are 1 on a bar, so it ranges from 0 to 20.
            // For example, if PB1 through PB7 are at or above 50 and the rest below, Total is 7.
            // Its only role in the returned rows is the comparison with REF(Total, 1) that shades
            // the lowest row.
            FormulaData Total = (Cum1 + Cum2 + Cum3 + Cum4 + Cum5 + Cum6 + Cum7 + Cum8 + Cum9 + Cum10 + Cum11 + Cum12 + Cum13 + Cum14 + Cum15 + Cum16 + Cum17 + Cum18 + Cum19 + Cum20);
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            FormulaData TotalA = MA(Total,5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // width, lowest and highest are constant series that fix the whole ladder of levels.
            // Every band below is derived from the one above it, so changing any of these three
            // shifts all twenty-two levels together.
            FormulaData width = 21;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 42;
            highest.Name = "highest";
            // (42 - 0) / 21 gives a spacing of 2. Because width is 21, stepping down from highest
            // reaches lowest exactly at band21, which leaves band22 one step below lowest.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each bandk equals highest - k * BandWidth: band1 = 40, band2 = 38, band20 = 2,
            // band21 = 0 and band22 = -2. highest itself (42) is never used as a row edge.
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
            // band22 = -2 is used only by the lowest row, AR0, which spans 0 to -2.
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22";

            // Row AR20 sits between band1 (40) and band2 (38). When Cum20 is 1, track1 takes the
            // upper level and track2 the lower; when Cum20 is 0 they swap. The pair therefore
            // covers the same span on every bar, and only the assignment of levels to tracks
            // changes with the flag.
            FormulaData track1_AR20 = IF(Cum20 == 1, band1, band2);
            track1_AR20.Name = "track1_AR20";
            // All 42 track series get the same width2,ColorBlack attribute string, so the rows can
            // be told apart only by their position and their fills.
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(Cum20 == 1, band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            // The Up and Dn fills take complementary conditions on the same two tracks. Since
            // Cum20 is 0 or 1, exactly one of the two conditions is true on any bar. Their brush
            // strings differ, and that difference is what makes the flag's state visible in the
            // row.
            FormulaData UpAR20 = FILLRGN((Cum20 == 1), track1_AR20, track2_AR20);
            UpAR20.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DnAR20 = FILLRGN((Cum20 == 0), track1_AR20, track2_AR20);
            DnAR20.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each following row moves one level down: AR19 spans band2 and band3, AR18 spans
            // band3 and band4, and so on. In general, row ARn lies between band(21 - n) and
            // band(22 - n). This puts the period-100 flag at the top and the period-5 flag just
            // above the Total row.
            FormulaData track1_AR19 = IF(Cum19 == 1, band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR19 = IF(Cum19 == 1, band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs("width2,ColorBlack");
            FormulaData UpAR19 = FILLRGN((Cum19 == 1), track1_AR19, track2_AR19);
            UpAR19.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DnAR19 = FILLRGN((Cum19 == 0), track1_AR19, track2_AR19);
            DnAR19.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR18 = IF(Cum18 == 1, band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR18 = IF(Cum18 == 1, band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            FormulaData UpAR18 = FILLRGN((Cum18 == 1), track1_AR18, track2_AR18);
            UpAR18.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DnAR18 = FILLRGN((Cum18 == 0), track1_AR18, track2_AR18);
            DnAR18.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR17 = IF(Cum17 == 1, band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(Cum17 == 1, band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData UpAR17 = FILLRGN((Cum17 == 1), track1_AR17, track2_AR17);
            UpAR17.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DnAR17 = FILLRGN((Cum17 == 0), track1_AR17, track2_AR17);
            DnAR17.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR16 = IF(Cum16 == 1, band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(Cum16 == 1, band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData UpAR16 = FILLRGN((Cum16 == 1), track1_AR16, track2_AR16);
            UpAR16.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DnAR16 = FILLRGN((Cum16 == 0), track1_AR16, track2_AR16);
            DnAR16.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR15 = IF(Cum15 == 1, band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(Cum15 == 1, band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData UpAR15 = FILLRGN((Cum15 == 1), track1_AR15, track2_AR15);
            UpAR15.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DnAR15 = FILLRGN((Cum15 == 0), track1_AR15, track2_AR15);
            DnAR15.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR14 = IF(Cum14 == 1, band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(Cum14 == 1, band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData UpAR14 = FILLRGN((Cum14 == 1), track1_AR14, track2_AR14);
            UpAR14.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DnAR14 = FILLRGN((Cum14 == 0), track1_AR14, track2_AR14);
            DnAR14.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR13 = IF(Cum13 == 1, band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(Cum13 == 1, band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData UpAR13 = FILLRGN((Cum13 == 1), track1_AR13, track2_AR13);
            UpAR13.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DnAR13 = FILLRGN((Cum13 == 0), track1_AR13, track2_AR13);
            DnAR13.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR12 = IF(Cum12 == 1, band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(Cum12 == 1, band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData UpAR12 = FILLRGN((Cum12 == 1), track1_AR12, track2_AR12);
            UpAR12.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DnAR12 = FILLRGN((Cum12 == 0), track1_AR12, track2_AR12);
            DnAR12.SetAttrs("ExtendLR,Brush#FFFF0000");

            FormulaData track1_AR11 = IF(Cum11 == 1, band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(Cum11 == 1, band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData UpAR11 = FILLRGN((Cum11 == 1), track1_AR11, track2_AR11);
            UpAR11.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData DnAR11 = FILLRGN((Cum11 == 0), track1_AR11, track2_AR11);
            DnAR11.SetAttrs("ExtendLR,Brush#FFFF0000");

            // AR10 spans band11 (20) and band12 (18), the midpoint of the twenty flag rows.
            FormulaData track1_AR10 = IF(Cum10 == 1, band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(Cum10 == 1, band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData UpAR10 = FILLRGN((Cum10 == 1), track1_AR10, track2_AR10);
            // From AR10 down to AR1 the Up and Dn brush strings change to a second pair. This
            // shades the ten shorter periods differently from the ten longer ones in rows AR20 to
            // AR11.
            UpAR10.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DnAR10 = FILLRGN((Cum10 == 0), track1_AR10, track2_AR10);
            DnAR10.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR9 = IF(Cum9 == 1, band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(Cum9 == 1, band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData UpAR9 = FILLRGN((Cum9 == 1), track1_AR9, track2_AR9);
            UpAR9.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DnAR9 = FILLRGN((Cum9 == 0), track1_AR9, track2_AR9);
            DnAR9.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR8 = IF(Cum8 == 1, band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(Cum8 == 1, band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData UpAR8 = FILLRGN((Cum8 == 1), track1_AR8, track2_AR8);
            UpAR8.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DnAR8 = FILLRGN((Cum8 == 0), track1_AR8, track2_AR8);
            DnAR8.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR7 = IF(Cum7 == 1, band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(Cum7 == 1, band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData UpAR7 = FILLRGN((Cum7 == 1), track1_AR7, track2_AR7);
            UpAR7.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DnAR7 = FILLRGN((Cum7 == 0), track1_AR7, track2_AR7);
            DnAR7.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR6 = IF(Cum6 == 1, band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(Cum6 == 1, band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData UpAR6 = FILLRGN((Cum6 == 1), track1_AR6, track2_AR6);
            UpAR6.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DnAR6 = FILLRGN((Cum6 == 0), track1_AR6, track2_AR6);
            DnAR6.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR5 = IF(Cum5 == 1, band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(Cum5 == 1, band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData UpAR5 = FILLRGN((Cum5 == 1), track1_AR5, track2_AR5);
            UpAR5.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DnAR5 = FILLRGN((Cum5 == 0), track1_AR5, track2_AR5);
            DnAR5.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR4 = IF(Cum4 == 1, band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(Cum4 == 1, band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData UpAR4 = FILLRGN((Cum4 == 1), track1_AR4, track2_AR4);
            UpAR4.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DnAR4 = FILLRGN((Cum4 == 0), track1_AR4, track2_AR4);
            DnAR4.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR3 = IF(Cum3 == 1, band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(Cum3 == 1, band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData UpAR3 = FILLRGN((Cum3 == 1), track1_AR3, track2_AR3);
            UpAR3.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DnAR3 = FILLRGN((Cum3 == 0), track1_AR3, track2_AR3);
            DnAR3.SetAttrs("ExtendLR,Brush#FFFF00FF");

            FormulaData track1_AR2 = IF(Cum2 == 1, band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(Cum2 == 1, band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData UpAR2 = FILLRGN((Cum2 == 1), track1_AR2, track2_AR2);
            UpAR2.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DnAR2 = FILLRGN((Cum2 == 0), track1_AR2, track2_AR2);
            DnAR2.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // AR1, driven by the period-5 flag, is the last flag row and spans band20 (2) and
            // band21 (0).
            FormulaData track1_AR1 = IF(Cum1 == 1, band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(Cum1 == 1, band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData UpAR1 = FILLRGN((Cum1 == 1), track1_AR1, track2_AR1);
            UpAR1.SetAttrs("ExtendLR,Brush#FF00FFFF");
            FormulaData DnAR1 = FILLRGN((Cum1 == 0), track1_AR1, track2_AR1);
            DnAR1.SetAttrs("ExtendLR,Brush#FFFF00FF");

            // Row AR0 spans band21 (0) and band22 (-2) and is keyed to Total >= REF(Total, 1)
            // instead of a flag. The same comparison is written out in both tracks and in the Up
            // fill, so any change to it has to be made in all three places.
            FormulaData track1_AR0 = IF((Total >= REF(Total, 1)), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF((Total >= REF(Total, 1)), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs("width2,ColorBlack");
            FormulaData UpTotalA = FILLRGN((Total >= REF(Total, 1)), track1_AR0, track2_AR0);
            UpTotalA.SetAttrs("ExtendLR,Brush#FF00FF00");
            // Total < REF(Total, 1) is the exact complement of the >= test above, so only one of
            // the two fills in this row has a true condition on a bar. Both brush strings here
            // differ from the two pairs used in the flag rows.
            FormulaData DnTotalA = FILLRGN((Total < REF(Total, 1)), track1_AR0, track2_AR0);
            DnTotalA.SetAttrs("ExtendLR,Brush#FF800000");


            // SETTEXTVISIBLE is called with false for each of the 42 track series, rows AR1
            // through AR20 and then AR0. The fill series are never passed to it. A new row needs
            // its two tracks added to this list as well as to the package.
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

            // The two tracks of the Total row are the last pair passed to SETTEXTVISIBLE, matching
            // their place at the end of the package.
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);

            // The package runs from row AR20 at the top level down to AR0. Each row contributes
            // four series in the order track1, track2, Up fill, Dn fill, giving 84 in all. The
            // second argument is an empty string.
            return new FormulaPackage(new[] {track1_AR20, track2_AR20, UpAR20, DnAR20, track1_AR19, track2_AR19, UpAR19, DnAR19, track1_AR18, track2_AR18, UpAR18, DnAR18, track1_AR17, track2_AR17, UpAR17, DnAR17, track1_AR16, track2_AR16, UpAR16, DnAR16, track1_AR15, track2_AR15, UpAR15, DnAR15, track1_AR14, track2_AR14, UpAR14, DnAR14, track1_AR13, track2_AR13, UpAR13, DnAR13, track1_AR12, track2_AR12, UpAR12, DnAR12, track1_AR11, track2_AR11, UpAR11, DnAR11, track1_AR10, track2_AR10, UpAR10, DnAR10, track1_AR9, track2_AR9, UpAR9, DnAR9, track1_AR8, track2_AR8, UpAR8, DnAR8, track1_AR7, track2_AR7, UpAR7, DnAR7, track1_AR6, track2_AR6, UpAR6, DnAR6, track1_AR5, track2_AR5, UpAR5, DnAR5, track1_AR4, track2_AR4, UpAR4, DnAR4, track1_AR3, track2_AR3, UpAR3, DnAR3, track1_AR2, track2_AR2, UpAR2, DnAR2, track1_AR1, track2_AR1, UpAR1, DnAR1, track1_AR0, track2_AR0, UpTotalA, DnTotalA}, "");
        }

        /// <summary>
        /// LongName is a fixed string, much shorter than the class name, and does not depend on the
        /// data handed to Run.
        /// </summary>
        public override string LongName => "Bands";

        /// <summary>
        /// Description is a fixed empty string, so no text is supplied alongside LongName.
        /// </summary>
        public override string Description => "";
    }
}
