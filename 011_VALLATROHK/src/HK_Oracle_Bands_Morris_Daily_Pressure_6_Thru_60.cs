/*
 * Builds a chart indicator that turns one smoothed per-bar price ratio, taken over ten EMA lengths
 * from 6 to 60 bars, into ten on/off flags and draws them as stacked filled strips. Run first
 * fixes eleven evenly spaced levels from 100 down to 0. It then sets a flag for each EMA length
 * when the smoothed ratio is at least 50 percent. The flags feed two outputs: a Total line
 * counting the set flags, with a three-bar average, and, for each flag, two track lines plus two
 * fill regions over its own ten-point strip. All of these series go back to the caller in one
 * package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_6_Thru_60: FormulaBase

    {
        public HK_Oracle_Bands_Morris_Daily_Pressure_6_Thru_60()
        {
        }

        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Stored first, before any price series or indicator below is evaluated.
            DataProvider = DP;

            // The width, lowest and highest values fix the scale: (110 - 0) / 11 gives a BandWidth
            // of 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the one above it, so band1 through band11 fall at
            // 100, 90, ..., 10, 0. The top band is 110 - 10 = 100, not 110 itself.
            FormulaData band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // For each bar, ((H - O) + (C - L)) / (2H - 2L) lies in 0..1 whenever open and close
            // fall within the high and low. A bar with H == L would divide by zero, so it takes
            // the neutral 0.5 instead. Example: O 10, H 12, L 9, C 11 gives (2 + 2) / 6 = 0.667.
            // The ratio is EMA-smoothed and scaled to percent, and the flag is 1 when the result
            // is at least 50.
            FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / ((2 * H) - (2 * L))), 6) * 100 >= 50, 1, 0); A5.Name = "A5";
            // A10 through A50 repeat the same ratio and change only the EMA length, in steps of
            // six. The number in each name is not its length; for example, A50 uses 60.
            FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / ((2 * H) - (2 * L))), 12) * 100 >= 50, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / ((2 * H) - (2 * L))), 18) * 100 >= 50, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / ((2 * H) - (2 * L))), 24) * 100 >= 50, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / ((2 * H) - (2 * L))), 30) * 100 >= 50, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / ((2 * H) - (2 * L))), 36) * 100 >= 50, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / ((2 * H) - (2 * L))), 42) * 100 >= 50, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / ((2 * H) - (2 * L))), 48) * 100 >= 50, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / ((2 * H) - (2 * L))), 54) * 100 >= 50, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, ((H - O) + (C - L)) / ((2 * H) - (2 * L))), 60) * 100 >= 50, 1, 0); A50.Name = "A50";

            // Each set flag adds 10, so Total runs from 0 to 100 in steps of 10, on the same scale
            // as the bands. For example, seven set flags give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, plotted alongside it to soften its ten-point
            // jumps.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Each flag owns one ten-point strip, from A50 between band1 and band2 down to A5
            // between band10 and band11. Both tracks take only those two levels and swap which one
            // is track1 when the flag flips.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The flag is only ever 0 or 1, so exactly one of the two fills covers the strip on
            // any bar. The set-flag fill uses one brush and the clear-flag fill the other, over
            // the same two tracks.
            FormulaData top1_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); top1_AR50.SetAttrs("Brush#70008000");
            FormulaData bottom1_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); bottom1_AR50.SetAttrs("Brush#70800000");

            // Same pattern as the A50 strip, one BandWidth lower, between band2 and band3.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData top1_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); top1_AR45.SetAttrs("Brush#70008000");
            FormulaData bottom1_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); bottom1_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData top1_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); top1_AR40.SetAttrs("Brush#70008000");
            FormulaData bottom1_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); bottom1_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData top1_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); top1_AR35.SetAttrs("Brush#70008000");
            FormulaData bottom1_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); bottom1_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData top1_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); top1_AR30.SetAttrs("Brush#70008000");
            FormulaData bottom1_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); bottom1_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData top1_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); top1_AR25.SetAttrs("Brush#70008000");
            FormulaData bottom1_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); bottom1_AR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData top1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); top1_AR20.SetAttrs("Brush#70008000");
            FormulaData bottom1_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); bottom1_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData top1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); top1_AR15.SetAttrs("Brush#70008000");
            FormulaData bottom1_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); bottom1_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData top1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); top1_AR10.SetAttrs("Brush#70008000");
            FormulaData bottom1_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); bottom1_AR10.SetAttrs("Brush#70800000");

            // A5, built on the shortest EMA, takes the bottom strip, which ends at 0.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData top1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); top1_AR5.SetAttrs("Brush#70008000");
            FormulaData bottom1_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); bottom1_AR5.SetAttrs("Brush#70800000");

            // Turns off text display for all twenty track lines. Total and TotalA are not passed
            // here, so they keep theirs.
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

            // Output order is Total, TotalA, then four series per strip from A50 down to A5, 42 in
            // all. The bands and the ten flags are used only inside the computation and are not
            // returned.
            return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50, top1_AR50, bottom1_AR50, track1_AR45, track2_AR45, top1_AR45, bottom1_AR45, track1_AR40, track2_AR40, top1_AR40, bottom1_AR40, track1_AR35, track2_AR35, top1_AR35, bottom1_AR35, track1_AR30, track2_AR30, top1_AR30, bottom1_AR30, track1_AR25, track2_AR25, top1_AR25, bottom1_AR25, track1_AR20, track2_AR20, top1_AR20, bottom1_AR20, track1_AR15, track2_AR15, top1_AR15, bottom1_AR15, track1_AR10, track2_AR10, top1_AR10, bottom1_AR10, track1_AR5, track2_AR5, top1_AR5, bottom1_AR5}, "");
        }

        /// <summary>
        /// The name shown to users differs from the class name, and the description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
