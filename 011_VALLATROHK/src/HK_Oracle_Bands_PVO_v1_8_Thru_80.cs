/*
 * Builds a stacked volume-oscillator chart. Ten percentage gaps between exponential moving
 * averages of volume, with periods stepping by 8 from 8 up to 88, are each reduced to a 0/1 flag.
 * The flags are summed into a score from 0 to 100 with a 3-bar average. Each flag also drives one
 * 10-unit strip on the same 0–100 scale, filled with one of two brushes depending on the flag. Run
 * must receive the data provider before any series is built, and every output goes back in one
 * FormulaPackage.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Formula class whose work all happens in Run, which rebuilds every series on each call; the
    /// only state it sets is the DataProvider on the base.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PVO_v1_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_PVO_v1_8_Thru_80() { }

        /// <summary>
        /// Builds the oscillators first, then the flags, score and band levels, then the strip
        /// tracks and fills. The later steps depend only on earlier ones, so they can be reordered
        /// only along that chain.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before any series is built; V and the EMA, MA, IF and FILLRGN
            // helpers below come from FormulaBase and run after this assignment.
            this.DataProvider = DP;

            // Each PVO series is the gap between a shorter and a longer volume EMA, as a
            // percentage of the shorter one. The ten pairs share endpoints (8/16, 16/24, ...
            // 80/88), so consecutive series overlap by one period. Example: EMA8 = 1200 and EMA16
            // = 1000 gives (1200 - 1000) / 1200 * 100 ≈ 16.7. Only the sign of each series is used
            // further down.
            FormulaData PVO5 = (EMA(V, 8) - EMA(V, 16)) / EMA(V, 8) * 100; PVO5.Name = "PVO5";
            FormulaData PVO10 = (EMA(V, 16) - EMA(V, 24)) / EMA(V, 16) * 100; PVO10.Name = "PVO10";
            FormulaData PVO15 = (EMA(V, 24) - EMA(V, 32)) / EMA(V, 24) * 100; PVO15.Name = "PVO15";
            FormulaData PVO20 = (EMA(V, 32) - EMA(V, 40)) / EMA(V, 32) * 100; PVO20.Name = "PVO20";
            FormulaData PVO25 = (EMA(V, 40) - EMA(V, 48)) / EMA(V, 40) * 100; PVO25.Name = "PVO25";
            FormulaData PVO30 = (EMA(V, 48) - EMA(V, 56)) / EMA(V, 48) * 100; PVO30.Name = "PVO30";
            FormulaData PVO35 = (EMA(V, 56) - EMA(V, 64)) / EMA(V, 56) * 100; PVO35.Name = "PVO35";
            FormulaData PVO40 = (EMA(V, 64) - EMA(V, 72)) / EMA(V, 64) * 100; PVO40.Name = "PVO40";
            FormulaData PVO45 = (EMA(V, 72) - EMA(V, 80)) / EMA(V, 72) * 100; PVO45.Name = "PVO45";
            FormulaData PVO50 = (EMA(V, 80) - EMA(V, 88)) / EMA(V, 80) * 100; PVO50.Name = "PVO50";

            // These constants are single-value series; width is the number of band steps, not a
            // line width.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";    // FOR ALL BANDS
            FormulaData highest = 110; highest.Name = "highest";    // FOR ALL BANDS

            // BandWidth = (110 - 0) / 11 = 10, the height of each strip.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Levels step down from highest: band1 = 100, band2 = 90, ... band11 = 0, so eleven
            // levels bound ten strips of 10 each covering 0–100. Changing width, lowest or highest
            // moves all strips together, but the top level starts at highest - BandWidth, not at
            // highest.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // A5 is 1 when PVO5 is negative (shorter EMA below the longer) and 0 otherwise,
            // including at exactly zero; A10 through A50 follow the same rule.
            FormulaData A5 = IF(PVO5 >= 0, 0, 1); A5.Name = "A5";

            FormulaData A10 = IF(PVO10 >= 0, 0, 1); A10.Name = "A10";

            FormulaData A15 = IF(PVO15 >= 0, 0, 1); A15.Name = "A15";

            FormulaData A20 = IF(PVO20 >= 0, 0, 1); A20.Name = "A20";

            FormulaData A25 = IF(PVO25 >= 0, 0, 1); A25.Name = "A25";

            FormulaData A30 = IF(PVO30 >= 0, 0, 1); A30.Name = "A30";

            FormulaData A35 = IF(PVO35 >= 0, 0, 1); A35.Name = "A35";

            FormulaData A40 = IF(PVO40 >= 0, 0, 1); A40.Name = "A40";

            FormulaData A45 = IF(PVO45 >= 0, 0, 1); A45.Name = "A45";

            FormulaData A50 = IF(PVO50 >= 0, 0, 1); A50.Name = "A50";

            // Ten 0/1 flags times 10 give a score in steps of 10 from 0 to 100; for example, four
            // negative oscillators give 40. The score shares the 0–100 scale of the strips.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // 3-bar simple average of Total; Total values of 40, 50 and 60 give 50.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Each strip's two tracks always hold the same pair of levels and only swap which one
            // is track1. A50 = 1 puts track1 at band1 (100) and track2 at band2 (90); A50 = 0
            // gives the reverse. The longest-period flag gets the top strip and each shorter one
            // the strip below, down to A5 on 0–10.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills cover the same 90–100 strip with complementary conditions. Since A50
            // is only 0 or 1, each bar meets exactly one of them: the Long brush where A50 = 1,
            // the Short brush where A50 = 0.
            FormulaData auraBand_AR50_Long = FILLRGN(A50 == 1, track1_AR50, track2_AR50); auraBand_AR50_Long.SetAttrs("Brush#70008000");
            FormulaData auraBand_AR50_Short = FILLRGN(A50 == 0, track1_AR50, track2_AR50); auraBand_AR50_Short.SetAttrs("Brush#70800000");

            // Same pattern one strip lower, 80–90, driven by the 72/80 pair.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData auraBand_AR45_Long = FILLRGN(A45 == 1, track1_AR45, track2_AR45); auraBand_AR45_Long.SetAttrs("Brush#70008000");
            FormulaData auraBand_AR45_Short = FILLRGN(A45 == 0, track1_AR45, track2_AR45); auraBand_AR45_Short.SetAttrs("Brush#70800000");

            // Strip 70–80, driven by the 64/72 pair.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData auraBand_AR40_Long = FILLRGN(A40 == 1, track1_AR40, track2_AR40); auraBand_AR40_Long.SetAttrs("Brush#70008000");
            FormulaData auraBand_AR40_Short = FILLRGN(A40 == 0, track1_AR40, track2_AR40); auraBand_AR40_Short.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData auraBand_AR35_Long = FILLRGN(A35 == 1, track1_AR35, track2_AR35); auraBand_AR35_Long.SetAttrs("Brush#70008000");
            FormulaData auraBand_AR35_Short = FILLRGN(A35 == 0, track1_AR35, track2_AR35); auraBand_AR35_Short.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData auraBand_AR30_Long = FILLRGN(A30 == 1, track1_AR30, track2_AR30); auraBand_AR30_Long.SetAttrs("Brush#70008000");
            FormulaData auraBand_AR30_Short = FILLRGN(A30 == 0, track1_AR30, track2_AR30); auraBand_AR30_Short.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData auraBand_AR25_Long = FILLRGN(A25 == 1, track1_AR25, track2_AR25); auraBand_AR25_Long.SetAttrs("Brush#70008000");
            FormulaData auraBand_AR25_Short = FILLRGN(A25 == 0, track1_AR25, track2_AR25); auraBand_AR25_Short.SetAttrs("Brush#70800000");

            // Strip 30–40, driven by the 32/40 pair.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData auraBand_AR20_Long = FILLRGN(A20 == 1, track1_AR20, track2_AR20); auraBand_AR20_Long.SetAttrs("Brush#70008000");
            FormulaData auraBand_AR20_Short = FILLRGN(A20 == 0, track1_AR20, track2_AR20); auraBand_AR20_Short.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData auraBand_AR15_Long = FILLRGN(A15 == 1, track1_AR15, track2_AR15); auraBand_AR15_Long.SetAttrs("Brush#70008000");
            FormulaData auraBand_AR15_Short = FILLRGN(A15 == 0, track1_AR15, track2_AR15); auraBand_AR15_Short.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData auraBand_AR10_Long = FILLRGN(A10 == 1, track1_AR10, track2_AR10); auraBand_AR10_Long.SetAttrs("Brush#70008000");
            FormulaData auraBand_AR10_Short = FILLRGN(A10 == 0, track1_AR10, track2_AR10); auraBand_AR10_Short.SetAttrs("Brush#70800000");

            // Bottom strip, 0–10, driven by the 8/16 pair.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData auraBand_AR5_Long = FILLRGN(A5 == 1, track1_AR5, track2_AR5); auraBand_AR5_Long.SetAttrs("Brush#70008000");
            FormulaData auraBand_AR5_Short = FILLRGN(A5 == 0, track1_AR5, track2_AR5); auraBand_AR5_Short.SetAttrs("Brush#70800000");

            // Hides the value text of all twenty tracks; Total and TotalA keep theirs.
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

            // Output order is Total and TotalA first, then each strip from top (AR50) to bottom
            // (AR5) with its two tracks and two fills, 42 series in all. The PVO, flag and band
            // series are built in Run but are not listed here, so they are not returned.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, auraBand_AR50_Long, auraBand_AR50_Short, track1_AR45, track2_AR45,
                auraBand_AR45_Long, auraBand_AR45_Short, track1_AR40, track2_AR40, auraBand_AR40_Long, auraBand_AR40_Short, track1_AR35, track2_AR35,
                auraBand_AR35_Long, auraBand_AR35_Short, track1_AR30, track2_AR30, auraBand_AR30_Long, auraBand_AR30_Short, track1_AR25, track2_AR25,
                auraBand_AR25_Long, auraBand_AR25_Short, track1_AR20, track2_AR20, auraBand_AR20_Long, auraBand_AR20_Short, track1_AR15, track2_AR15,
                auraBand_AR15_Long, auraBand_AR15_Short, track1_AR10, track2_AR10, auraBand_AR10_Long, auraBand_AR10_Short, track1_AR5, track2_AR5,
                auraBand_AR5_Long, auraBand_AR5_Short }, "");
        }

        /// <summary>
        /// Display name returned to the platform.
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
