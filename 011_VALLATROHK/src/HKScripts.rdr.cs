/*
 * Builds a chart indicator from ten blended scores of the series C, each the mean of an RSI of C,
 * an RSI of STREAK(C) and one shared PCTRANK of the one-bar percent change. Each score is compared
 * against 50 to make a flag series, A5 through A50. Total adds the ten flags and scales the sum by
 * 10, and TotalA passes Total to MA with 3. For display, eleven band levels bound ten strips of
 * height 10 between 100 and 0, one strip per flag, and each strip gets two track lines and two
 * fill regions keyed on that flag. All work happens in Run, which returns Total, TotalA and every
 * track and fill in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registered under the HK user category; the class keeps no fields, so every series is rebuilt
    /// on each call to Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Connors_RSI_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// Builds the series in dependency order: the RSI inputs, the shared PRANK, the ten scores,
        /// the flags, the band levels, and then the tracks and fills, which read both flags and
        /// bands. Only the series placed in the returned array are handed back; the RSI, score,
        /// flag and band series feed them but are not in the package themselves.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base class before the first series is built.
            DataProvider = DP;

            // Price RSIs use periods 3, 6, ... up to 30, in steps of 3. The numbers in the
            // variable names are labels, not periods: RSI5 has period 3 and RSI50 has period 30.
            FormulaData RSI5 = RSI(C, 3);
            RSI5.Name = "RSI5";

            // Streak RSIs take STREAK(C) as input instead of C, and each uses the period one step
            // behind its price partner. RSISTREAK3 (period 2) pairs with RSI5 (period 3) in
            // CONNORSRSI5, and RSISTREAK45 (period 27) pairs with RSI50 (period 30).
            FormulaData RSISTREAK3 = RSI(STREAK(C), 2);
            RSISTREAK3.Name = "RSISTREAK3";

            FormulaData RSI10 = RSI(C, 6);
            RSI10.Name = "RSI10";

            FormulaData RSISTREAK5 = RSI(STREAK(C), 3);
            RSISTREAK5.Name = "RSISTREAK5";

            FormulaData RSI15 = RSI(C, 9);
            RSI15.Name = "RSI15";

            FormulaData RSISTREAK10 = RSI(STREAK(C), 6);
            RSISTREAK10.Name = "RSISTREAK10";

            FormulaData RSI20 = RSI(C, 12);
            RSI20.Name = "RSI20";

            FormulaData RSISTREAK15 = RSI(STREAK(C), 9);
            RSISTREAK15.Name = "RSISTREAK15";

            FormulaData RSI25 = RSI(C, 15);
            RSI25.Name = "RSI25";

            FormulaData RSISTREAK20 = RSI(STREAK(C), 12);
            RSISTREAK20.Name = "RSISTREAK20";

            FormulaData RSI30 = RSI(C, 18);
            RSI30.Name = "RSI30";

            FormulaData RSISTREAK25 = RSI(STREAK(C), 15);
            RSISTREAK25.Name = "RSISTREAK25";

            FormulaData RSI35 = RSI(C, 21);
            RSI35.Name = "RSI35";

            FormulaData RSISTREAK30 = RSI(STREAK(C), 18);
            RSISTREAK30.Name = "RSISTREAK30";

            FormulaData RSI40 = RSI(C, 24);
            RSI40.Name = "RSI40";

            FormulaData RSISTREAK35 = RSI(STREAK(C), 21);
            RSISTREAK35.Name = "RSISTREAK35";

            FormulaData RSI45 = RSI(C, 27);
            RSI45.Name = "RSI45";

            FormulaData RSISTREAK40 = RSI(STREAK(C), 24);
            RSISTREAK40.Name = "RSISTREAK40";

            FormulaData RSI50 = RSI(C, 30);
            RSI50.Name = "RSI50";

            FormulaData RSISTREAK45 = RSI(STREAK(C), 27);
            RSISTREAK45.Name = "RSISTREAK45";

            // Percent change of C against its value one bar earlier; for example, 40 followed by
            // 50 gives 100 * (50 - 40) / 40 = 25.
            FormulaData PCTCHG = 100 * (C - REF(C, 1)) / REF(C, 1);
            PCTCHG.Name = "PCTCHG";

            // Computed once with argument 100 and reused by all ten scores, so changing it shifts
            // every score at once.
            FormulaData PRANK = PCTRANK(PCTCHG, 100);
            PRANK.Name = "PRANK";

            // Each score is the plain mean of three series; for example, RSI5 = 60, RSISTREAK3 =
            // 30 and PRANK = 75 give (60 + 30 + 75) / 3 = 55. The ten scores differ only in their
            // two RSI periods.
            FormulaData CONNORSRSI5 = (RSI5 + RSISTREAK3 + PRANK) / 3;
            CONNORSRSI5.Name = "CONNORSRSI5";

            FormulaData CONNORSRSI10 = (RSI10 + RSISTREAK5 + PRANK) / 3;
            CONNORSRSI10.Name = "CONNORSRSI10";

            FormulaData CONNORSRSI15 = (RSI15 + RSISTREAK10 + PRANK) / 3;
            CONNORSRSI15.Name = "CONNORSRSI15";

            FormulaData CONNORSRSI20 = (RSI20 + RSISTREAK15 + PRANK) / 3;
            CONNORSRSI20.Name = "CONNORSRSI20";

            FormulaData CONNORSRSI25 = (RSI25 + RSISTREAK20 + PRANK) / 3;
            CONNORSRSI25.Name = "CONNORSRSI25";

            FormulaData CONNORSRSI30 = (RSI30 + RSISTREAK25 + PRANK) / 3;
            CONNORSRSI30.Name = "CONNORSRSI30";

            FormulaData CONNORSRSI35 = (RSI35 + RSISTREAK30 + PRANK) / 3;
            CONNORSRSI35.Name = "CONNORSRSI35";

            FormulaData CONNORSRSI40 = (RSI40 + RSISTREAK35 + PRANK) / 3;
            CONNORSRSI40.Name = "CONNORSRSI40";

            FormulaData CONNORSRSI45 = (RSI45 + RSISTREAK40 + PRANK) / 3;
            CONNORSRSI45.Name = "CONNORSRSI45";

            FormulaData CONNORSRSI50 = (RSI50 + RSISTREAK45 + PRANK) / 3;
            CONNORSRSI50.Name = "CONNORSRSI50";

            // The comparison uses >=, so a score of exactly 50 meets the condition, just as 55
            // from the example above does. These flags are what Total sums and what each strip's
            // tracks and fills test.
            FormulaData A5 = IF(CONNORSRSI5 >= 50, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(CONNORSRSI10 >= 50, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(CONNORSRSI15 >= 50, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(CONNORSRSI20 >= 50, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(CONNORSRSI25 >= 50, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(CONNORSRSI30 >= 50, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(CONNORSRSI35 >= 50, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(CONNORSRSI40 >= 50, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(CONNORSRSI45 >= 50, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(CONNORSRSI50 >= 50, 1, 0);
            A50.Name = "A50";

            // With width 11, lowest 0 and highest 110, BandWidth is (110 - 0) / 11 = 10, so band1
            // through band11 step down 100, 90, ... 10, 0. Eleven levels bound the ten strips, one
            // per flag, and changing any of these three values moves every band.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band is the previous one minus BandWidth, so the chain has to be built in order
            // from band1 downward.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Adds the ten flags and scales the sum by 10. With seven flags at 1 and three at 0
            // the result is 70; all ten at 1 gives 100, the level of band1.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Drawn with a different color attribute from Total so the two lines can be told
            // apart.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // A50 gets the top strip, between band1 (100) and band2 (90). The two tracks take
            // band1 and band2 in opposite argument order depending on A50 == 1, so the pair always
            // spans the same strip and only which track holds which edge follows the flag.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fills share the same pair of tracks but test opposite conditions, A50 == 1
            // and A50 == 0, and use different brushes; on any bar where A50 is 0 or 1, exactly one
            // of the two conditions holds.
            FormulaData FillAR50_1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FillAR50_1.SetAttrs("Brush#70008000");

            FormulaData FillAR50_0 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FillAR50_0.SetAttrs("Brush#70800000");

            // Each lower strip repeats the same pattern one band further down: A45 uses band2 and
            // band3 (90 to 80), and so on down to A5.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData FillAR45_1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FillAR45_1.SetAttrs("Brush#70008000");

            FormulaData FillAR45_0 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FillAR45_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData FillAR40_1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FillAR40_1.SetAttrs("Brush#70008000");

            FormulaData FillAR40_0 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FillAR40_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData FillAR35_1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FillAR35_1.SetAttrs("Brush#70008000");

            FormulaData FillAR35_0 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FillAR35_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData FillAR30_1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FillAR30_1.SetAttrs("Brush#70008000");

            FormulaData FillAR30_0 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FillAR30_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData FillAR25_1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FillAR25_1.SetAttrs("Brush#70008000");

            FormulaData FillAR25_0 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FillAR25_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData FillAR20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FillAR20_1.SetAttrs("Brush#70008000");

            FormulaData FillAR20_0 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FillAR20_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData FillAR15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FillAR15_1.SetAttrs("Brush#70008000");

            FormulaData FillAR15_0 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FillAR15_0.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData FillAR10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FillAR10_1.SetAttrs("Brush#70008000");

            FormulaData FillAR10_0 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FillAR10_0.SetAttrs("Brush#70800000");

            // A5 gets the bottom strip, from band10 at 10 down to band11 at 0, which equals
            // lowest.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData FillAR5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FillAR5_1.SetAttrs("Brush#70008000");

            FormulaData FillAR5_0 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FillAR5_0.SetAttrs("Brush#70800000");


            // SETTEXTVISIBLE is given false for all twenty track series; the fills, Total and
            // TotalA are not passed to it.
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
            // The array starts with Total and TotalA, then for each strip from A50 down to A5 it
            // lists the two tracks followed by the ==1 fill and the ==0 fill. The band, score and
            // flag series are left out and reach the output only through the tracks, fills and
            // Total built from them.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FillAR50_1, FillAR50_0, track1_AR45, track2_AR45, FillAR45_1, FillAR45_0, track1_AR40, track2_AR40, FillAR40_1, FillAR40_0, track1_AR35, track2_AR35, FillAR35_1, FillAR35_0, track1_AR30, track2_AR30, FillAR30_1, FillAR30_0, track1_AR25, track2_AR25, FillAR25_1, FillAR25_0, track1_AR20, track2_AR20, FillAR20_1, FillAR20_0, track1_AR15, track2_AR15, FillAR15_1, FillAR15_0, track1_AR10, track2_AR10, FillAR10_1, FillAR10_0, track1_AR5, track2_AR5, FillAR5_1, FillAR5_0 }, "");
        }

        /// <summary>
        /// LongName is a fixed value and does not depend on any series computed in Run.
        /// </summary>
        public override string LongName => "Bands"; 
        public override string Description => "";

    }
}
