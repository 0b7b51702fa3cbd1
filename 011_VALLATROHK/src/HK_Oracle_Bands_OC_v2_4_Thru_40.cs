/*
 * Builds a chart formula from fixed numbers and from the series C and O. Run first splits the span
 * from lowest to highest into eleven equal levels, then forms ten A series by comparing MA over C
 * with MA over O at windows from 4 to 40. It sums the A series into Total and TotalA, and gives
 * each A a strip between two neighbouring levels whose two edges are ordered by that A's test. All
 * work happens inside Run, which returns one FormulaPackage; the class declares no fields of its
 * own, and LongName and Description return literal text.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// This class is listed under the LANDERA category in the platform's formula picker.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OC_v2_4_Thru_40 : FormulaBase
    {
        /// <summary>
        /// With no fields to set up, the constructor does nothing, and each call to Run rebuilds
        /// every series from its inputs.
        /// </summary>
        public HK_Oracle_Bands_OC_v2_4_Thru_40() { }
        
        /// <summary>
        /// Returns forty-two series in a fixed order: Total, TotalA, and four series for each of
        /// the ten A series; the array order below is the order they reach the package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set on the base before any series is built, so the provider is in place before C or
            // O is first read below.
            this.DataProvider = DP;
            // width, lowest and highest are constants turned into series; only highest minus
            // lowest and its ratio to width are used, so changing any one of them rescales all
            // eleven levels.
            FormulaData width = (FormulaData)11d;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0d;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110d;
            highest.Name = "highest";
            // With these values BandWidth is (110 - 0) / 11 = 10; width is the divisor here, so it
            // must not be zero.
            FormulaData BandWidth = ((highest - lowest) / width);
            BandWidth.Name = "BandWidth";
            // Each level is one BandWidth below the one before: band1 = 110 - 10 = 100, band2 =
            // 90, and so on to band11 = 100 - 10 * 10 = 0, which equals lowest; band k therefore
            // sits exactly BandWidth above band k+1.
            FormulaData band1 = (highest - BandWidth);
            band1.Name = "band1";
            // Every level gets the same attribute string, but the levels only feed the track
            // series below; none of band1 to band11 is placed in the returned package.
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth);
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth);
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth);
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth);
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth);
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth);
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth);
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth);
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth);
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth);
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each A series passes IF the test MA(C, n) >= MA(O, n) with the constants 1 and 0;
            // equality meets the test just as greater does. The window n grows by 4 from one
            // series to the next: A5 uses 4, A10 uses 8, and so on up to A50 with 40.
            FormulaData A5 = IF(MA(C, 4d) >= MA(O, 4d), (FormulaData)1d, (FormulaData)0d);
            A5.Name = "A5";
            FormulaData A10 = IF(MA(C, 8d) >= MA(O, 8d), (FormulaData)1d, (FormulaData)0d);
            A10.Name = "A10";
            FormulaData A15 = IF(MA(C, 12d) >= MA(O, 12d), (FormulaData)1d, (FormulaData)0d);
            A15.Name = "A15";
            FormulaData A20 = IF(MA(C, 16d) >= MA(O, 16d), (FormulaData)1d, (FormulaData)0d);
            A20.Name = "A20";
            FormulaData A25 = IF(MA(C, 20d) >= MA(O, 20d), (FormulaData)1d, (FormulaData)0d);
            A25.Name = "A25";
            FormulaData A30 = IF(MA(C, 24d) >= MA(O, 24d), (FormulaData)1d, (FormulaData)0d);
            A30.Name = "A30";
            FormulaData A35 = IF(MA(C, 28d) >= MA(O, 28d), (FormulaData)1d, (FormulaData)0d);
            A35.Name = "A35";
            FormulaData A40 = IF(MA(C, 32d) >= MA(O, 32d), (FormulaData)1d, (FormulaData)0d);
            A40.Name = "A40";
            FormulaData A45 = IF(MA(C, 36d) >= MA(O, 36d), (FormulaData)1d, (FormulaData)0d);
            A45.Name = "A45";
            FormulaData A50 = IF(MA(C, 40d) >= MA(O, 40d), (FormulaData)1d, (FormulaData)0d);
            A50.Name = "A50";
            // Total is ten times the sum of the ten A series: if every A is 1 the sum is 10 and
            // Total is 100, if every A is 0 Total is 0, and each A that moves between 0 and 1
            // shifts Total by 10.
            FormulaData Total = ((((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50
                        ) * (FormulaData)10d);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA passes Total to MA with the value 3 and carries ColorRed where Total carries
            // ColorBlack, so the two have different attribute strings.
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // A50 owns the top strip, between band1 (100) and band2 (90): track1 passes IF the
            // test A50 == 1 with band1 then band2, and track2 passes the same test with the two
            // levels in the opposite order, so both tracks only ever draw on these two levels.
            FormulaData track1_AR50 = IF((A50 == (FormulaData)1d), band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF((A50 == (FormulaData)1d), band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two FILLRGN calls take the same pair of tracks and differ only in their test,
            // A50 == 1 against A50 == 0, and in their brush string; a value of A50 that is neither
            // 0 nor 1 would meet neither test.
            FormulaData PinkGreen50 = FILLRGN((A50 == (FormulaData)1d), track1_AR50, track2_AR50);
            PinkGreen50.SetAttrs("Brush#70008000");
            FormulaData PinkGreen50B = FILLRGN((A50 == (FormulaData)0d), track1_AR50, track2_AR50);
            PinkGreen50B.SetAttrs("Brush#70800000");
            // Each later block repeats the A50 pattern one strip lower: A45 uses band2 and band3
            // (90 and 80), A40 uses band3 and band4, and so on, so strip k lies between band k and
            // band k+1 and neighbouring strips share one edge without overlapping.
            FormulaData track1_AR45 = IF((A45 == (FormulaData)1d), band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF((A45 == (FormulaData)1d), band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData PinkGreen45 = FILLRGN((A45 == (FormulaData)1d), track1_AR45, track2_AR45);
            PinkGreen45.SetAttrs("Brush#70008000");
            FormulaData PinkGreen45B = FILLRGN((A45 == (FormulaData)0d), track1_AR45, track2_AR45);
            PinkGreen45B.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF((A40 == (FormulaData)1d), band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF((A40 == (FormulaData)1d), band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData PinkGreen40 = FILLRGN((A40 == (FormulaData)1d), track1_AR40, track2_AR40);
            PinkGreen40.SetAttrs("Brush#70008000");
            FormulaData PinkGreen40B = FILLRGN((A40 == (FormulaData)0d), track1_AR40, track2_AR40);
            PinkGreen40B.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF((A35 == (FormulaData)1d), band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF((A35 == (FormulaData)1d), band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData PinkGreen35 = FILLRGN((A35 == (FormulaData)1d), track1_AR35, track2_AR35);
            PinkGreen35.SetAttrs("Brush#70008000");
            FormulaData PinkGreen35B = FILLRGN((A35 == (FormulaData)0d), track1_AR35, track2_AR35);
            PinkGreen35B.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF((A30 == (FormulaData)1d), band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF((A30 == (FormulaData)1d), band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData PinkGreen30 = FILLRGN((A30 == (FormulaData)1d), track1_AR30, track2_AR30);
            PinkGreen30.SetAttrs("Brush#70008000");
            FormulaData PinkGreen30B = FILLRGN((A30 == (FormulaData)0d), track1_AR30, track2_AR30);
            PinkGreen30B.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF((A25 == (FormulaData)1d), band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF((A25 == (FormulaData)1d), band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData PinkGreen25 = FILLRGN((A25 == (FormulaData)1d), track1_AR25, track2_AR25);
            PinkGreen25.SetAttrs("Brush#70008000");
            FormulaData PinkGreen25B = FILLRGN((A25 == (FormulaData)0d), track1_AR25, track2_AR25);
            PinkGreen25B.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF((A20 == (FormulaData)1d), band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF((A20 == (FormulaData)1d), band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData PinkGreen20 = FILLRGN((A20 == (FormulaData)1d), track1_AR20, track2_AR20);
            PinkGreen20.SetAttrs("Brush#70008000");
            FormulaData PinkGreen20B = FILLRGN((A20 == (FormulaData)0d), track1_AR20, track2_AR20);
            PinkGreen20B.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF((A15 == (FormulaData)1d), band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == (FormulaData)1d), band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData PinkGreen15 = FILLRGN((A15 == (FormulaData)1d), track1_AR15, track2_AR15);
            PinkGreen15.SetAttrs("Brush#70008000");
            FormulaData PinkGreen15B = FILLRGN((A15 == (FormulaData)0d), track1_AR15, track2_AR15);
            PinkGreen15B.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF((A10 == (FormulaData)1d), band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == (FormulaData)1d), band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData PinkGreen10 = FILLRGN((A10 == (FormulaData)1d), track1_AR10, track2_AR10);
            PinkGreen10.SetAttrs("Brush#70008000");
            FormulaData PinkGreen10B = FILLRGN((A10 == (FormulaData)0d), track1_AR10, track2_AR10);
            PinkGreen10B.SetAttrs("Brush#70800000");
            // A5 owns the bottom strip, whose lower edge is band11, the level equal to lowest (0).
            FormulaData track1_AR5 = IF((A5 == (FormulaData)1d), band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == (FormulaData)1d), band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData PinkGreen5 = FILLRGN((A5 == (FormulaData)1d), track1_AR5, track2_AR5);
            PinkGreen5.SetAttrs("Brush#70008000");
            FormulaData PinkGreen5B = FILLRGN((A5 == (FormulaData)0d), track1_AR5, track2_AR5);
            PinkGreen5B.SetAttrs("Brush#70800000");
            // Each of the twenty track series is passed to SETTEXTVISIBLE with false; Total,
            // TotalA and the fill series are not passed here.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);
            // Total and TotalA come first, then for each A from A50 down to A5 its two tracks
            // followed by its two fills; the levels, the A series and BandWidth are not included.
            return new FormulaPackage(new FormulaData[] {
                            Total,
                            TotalA,
                            track1_AR50,
                            track2_AR50,
                            PinkGreen50,
                            PinkGreen50B,
                            track1_AR45,
                            track2_AR45,
                            PinkGreen45,
                            PinkGreen45B,
                            track1_AR40,
                            track2_AR40,
                            PinkGreen40,
                            PinkGreen40B,
                            track1_AR35,
                            track2_AR35,
                            PinkGreen35,
                            PinkGreen35B,
                            track1_AR30,
                            track2_AR30,
                            PinkGreen30,
                            PinkGreen30B,
                            track1_AR25,
                            track2_AR25,
                            PinkGreen25,
                            PinkGreen25B,
                            track1_AR20,
                            track2_AR20,
                            PinkGreen20,
                            PinkGreen20B,
                            track1_AR15,
                            track2_AR15,
                            PinkGreen15,
                            PinkGreen15B,
                            track1_AR10,
                            track2_AR10,
                            PinkGreen10,
                            PinkGreen10B,
                            track1_AR5,
                            track2_AR5,
                            PinkGreen5,
                            PinkGreen5B}, "");
        }
        
        /// <summary>
        /// A literal name, independent of the provider and of every series computed in Run.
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
