/*
 * Builds a chart panel from ten HK_PctB "[B]" series, with first arguments 4 through 40 in steps
 * of 4 and a fixed second argument of 2. Each series becomes a 0/1 flag that is 1 when its value
 * is at least 0.5. The flags are summed into a 0–100 score (Total) and a 3-bar average of it
 * (TotalA). Each flag also drives one stripe of a ten-row strip drawn on the same 0–100 scale. All
 * work happens in one pass through Run, and the statement order only follows the dependencies
 * between the series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator listed under the "HK" category; it has no fields, so each call to Run builds every
    /// output from the provider it receives.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_B_4_Thru_40 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_B_4_Thru_40()
        {
        }

        /// <summary>
        /// Returns 42 series: Total, TotalA, and for each of the ten flags two boundary tracks plus
        /// an up fill and a down fill.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // B1..B10 are numbered by position: B1 uses first argument 4 and B10 uses 40, and
            // every one takes the "[B]" output with second argument 2.
            FormulaData B1 = FML(DP, "HK.HK_PctB(4,2)[B]"); B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(8,2)[B]"); B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(12,2)[B]"); B3.Name = "B3";
            FormulaData B4 = FML(DP, "HK.HK_PctB(16,2)[B]"); B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(20,2)[B]"); B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(24,2)[B]"); B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(28,2)[B]"); B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(32,2)[B]"); B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(36,2)[B]"); B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(40,2)[B]"); B10.Name = "B10";

            // Each flag is 1 where its series is >= 0.5 and 0 otherwise, so a value of exactly 0.5
            // counts as 1. The A-numbers are labels only: A5 reads B1 (argument 4) and A50 reads
            // B10 (argument 40).
            FormulaData A5 = IF(B1 >= (FormulaData)0.5, (FormulaData)1d, (FormulaData)0d); A5.Name = "A5";
            FormulaData A10 = IF(B2 >= (FormulaData)0.5, (FormulaData)1d, (FormulaData)0d); A10.Name = "A10";
            FormulaData A15 = IF(B3 >= (FormulaData)0.5, (FormulaData)1d, (FormulaData)0d); A15.Name = "A15";
            FormulaData A20 = IF(B4 >= (FormulaData)0.5, (FormulaData)1d, (FormulaData)0d); A20.Name = "A20";
            FormulaData A25 = IF(B5 >= (FormulaData)0.5, (FormulaData)1d, (FormulaData)0d); A25.Name = "A25";
            FormulaData A30 = IF(B6 >= (FormulaData)0.5, (FormulaData)1d, (FormulaData)0d); A30.Name = "A30";
            FormulaData A35 = IF(B7 >= (FormulaData)0.5, (FormulaData)1d, (FormulaData)0d); A35.Name = "A35";
            FormulaData A40 = IF(B8 >= (FormulaData)0.5, (FormulaData)1d, (FormulaData)0d); A40.Name = "A40";
            FormulaData A45 = IF(B9 >= (FormulaData)0.5, (FormulaData)1d, (FormulaData)0d); A45.Name = "A45";
            FormulaData A50 = IF(B10 >= (FormulaData)0.5, (FormulaData)1d, (FormulaData)0d); A50.Name = "A50";

            // Ten flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
            // flags set on a bar give 70, none give 0 and all ten give 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10d;
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // The 3-bar moving average of the score is drawn in red next to the black Total line.
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The grid is fixed: (110 - 0) / 11 = 10 per row, so band1 is 100 and each following
            // band is 10 lower, down to band11 at 0. Changing width, lowest or highest moves every
            // stripe. Only 11 rows starting at 110 make band11 land exactly on lowest.
            FormulaData width = (FormulaData)11d; width.Name = "width";
            FormulaData lowest = (FormulaData)0d; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110d; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // The eleven constant band levels bound ten stripes of height 10, so the stripes cover
            // the same 0–100 range as Total.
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

            // The top stripe, from band1 (100) to band2 (90), shows A50. Where the flag is 1,
            // track1 is the upper edge and track2 the lower; where it is 0, the two edges swap.
            // The two FILLRGN calls fill between the tracks with the up brush on bars where the
            // flag is 1 and with the down brush where it is 0. Because the flag is only ever 0 or
            // 1, each bar of the stripe gets exactly one fill.
            FormulaData track1_AR50 = IF(A50 == (FormulaData)1d, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == (FormulaData)1d, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            FormulaData ar50Up = FILLRGN(A50 == (FormulaData)1d, track1_AR50, track2_AR50); ar50Up.SetAttrs("Brush#70008000");
            FormulaData ar50Down = FILLRGN(A50 == (FormulaData)0d, track1_AR50, track2_AR50); ar50Down.SetAttrs("Brush#70800000");

            // Same pattern one row lower: A45 fills 90 to 80. Each later block steps down one
            // band, so flags from larger first arguments sit higher on the strip.
            FormulaData track1_AR45 = IF(A45 == (FormulaData)1d, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == (FormulaData)1d, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData ar45Up = FILLRGN(A45 == (FormulaData)1d, track1_AR45, track2_AR45); ar45Up.SetAttrs("Brush#70008000");
            FormulaData ar45Down = FILLRGN(A45 == (FormulaData)0d, track1_AR45, track2_AR45); ar45Down.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == (FormulaData)1d, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == (FormulaData)1d, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData ar40Up = FILLRGN(A40 == (FormulaData)1d, track1_AR40, track2_AR40); ar40Up.SetAttrs("Brush#70008000");
            FormulaData ar40Down = FILLRGN(A40 == (FormulaData)0d, track1_AR40, track2_AR40); ar40Down.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == (FormulaData)1d, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == (FormulaData)1d, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData ar35Up = FILLRGN(A35 == (FormulaData)1d, track1_AR35, track2_AR35); ar35Up.SetAttrs("Brush#70008000");
            FormulaData ar35Down = FILLRGN(A35 == (FormulaData)0d, track1_AR35, track2_AR35); ar35Down.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == (FormulaData)1d, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == (FormulaData)1d, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData ar30Up = FILLRGN(A30 == (FormulaData)1d, track1_AR30, track2_AR30); ar30Up.SetAttrs("Brush#70008000");
            FormulaData ar30Down = FILLRGN(A30 == (FormulaData)0d, track1_AR30, track2_AR30); ar30Down.SetAttrs("Brush#70800000");

            // A25 occupies the sixth row, from band6 (50) to band7 (40).
            FormulaData track1_AR25 = IF(A25 == (FormulaData)1d, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == (FormulaData)1d, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData ar25Up = FILLRGN(A25 == (FormulaData)1d, track1_AR25, track2_AR25); ar25Up.SetAttrs("Brush#70008000");
            FormulaData ar25Down = FILLRGN(A25 == (FormulaData)0d, track1_AR25, track2_AR25); ar25Down.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == (FormulaData)1d, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == (FormulaData)1d, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData ar20Up = FILLRGN(A20 == (FormulaData)1d, track1_AR20, track2_AR20); ar20Up.SetAttrs("Brush#70008000");
            FormulaData ar20Down = FILLRGN(A20 == (FormulaData)0d, track1_AR20, track2_AR20); ar20Down.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == (FormulaData)1d, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == (FormulaData)1d, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData ar15Up = FILLRGN(A15 == (FormulaData)1d, track1_AR15, track2_AR15); ar15Up.SetAttrs("Brush#70008000");
            FormulaData ar15Down = FILLRGN(A15 == (FormulaData)0d, track1_AR15, track2_AR15); ar15Down.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == (FormulaData)1d, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == (FormulaData)1d, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData ar10Up = FILLRGN(A10 == (FormulaData)1d, track1_AR10, track2_AR10); ar10Up.SetAttrs("Brush#70008000");
            FormulaData ar10Down = FILLRGN(A10 == (FormulaData)0d, track1_AR10, track2_AR10); ar10Down.SetAttrs("Brush#70800000");

            // The bottom stripe, from band10 (10) to band11 (0), shows A5, which comes from the
            // argument-4 series. To add an eleventh stripe, the grid's width and highest would
            // both have to grow by one row.
            FormulaData track1_AR5 = IF(A5 == (FormulaData)1d, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == (FormulaData)1d, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData ar5Up = FILLRGN(A5 == (FormulaData)1d, track1_AR5, track2_AR5); ar5Up.SetAttrs("Brush#70008000");
            FormulaData ar5Down = FILLRGN(A5 == (FormulaData)0d, track1_AR5, track2_AR5); ar5Down.SetAttrs("Brush#70800000");

            // Text display is switched off for all twenty track series; Total, TotalA and the fill
            // series are not changed here.
            SETTEXTVISIBLE(track1_AR5, false); SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false); SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false); SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false); SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR25, false); SETTEXTVISIBLE(track2_AR25, false);
            SETTEXTVISIBLE(track1_AR30, false); SETTEXTVISIBLE(track2_AR30, false);
            SETTEXTVISIBLE(track1_AR35, false); SETTEXTVISIBLE(track2_AR35, false);
            SETTEXTVISIBLE(track1_AR40, false); SETTEXTVISIBLE(track2_AR40, false);
            SETTEXTVISIBLE(track1_AR45, false); SETTEXTVISIBLE(track2_AR45, false);
            SETTEXTVISIBLE(track1_AR50, false); SETTEXTVISIBLE(track2_AR50, false);

            // Output order is Total and TotalA first, then each stripe from top to bottom as
            // track1, track2, up fill, down fill. The fill series are returned without a Name set,
            // and the package name is the empty string.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA, track1_AR50, track2_AR50, ar50Up, ar50Down, track1_AR45, track2_AR45, ar45Up, ar45Down,
                track1_AR40, track2_AR40, ar40Up, ar40Down, track1_AR35, track2_AR35, ar35Up, ar35Down, track1_AR30, track2_AR30, ar30Up, ar30Down,
                track1_AR25, track2_AR25, ar25Up, ar25Down, track1_AR20, track2_AR20, ar20Up, ar20Down, track1_AR15, track2_AR15, ar15Up, ar15Down, track1_AR10, track2_AR10, ar10Up, ar10Down,
                track1_AR5, track2_AR5, ar5Up, ar5Down
            }, "");
        }

        /// <summary>
        /// Display name shown for this indicator; the description is left empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
