/*
 * Builds a chart indicator that asks, for ten lookback lengths from 7 to 70 bars in steps of 7,
 * whether the average close is at or above the average open. The answer is drawn in two ways.
 * First, the ten yes/no flags are added up into a score from 0 to 100, along with a smoothed copy
 * of that score. Second, each flag colours one of ten stacked horizontal strips that sit between
 * fixed levels on the same 0–100 scale. Run does everything in one pass, in this order: levels,
 * flags, score, strip boundary lines and fills, hiding the boundary labels, and packaging the
 * outputs.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OC_v2_7_Thru_70 : FormulaBase
    {
        public HK_Oracle_Bands_OC_v2_7_Thru_70()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // Step between levels: (110 - 0) / 11 = 10. Changing width, lowest or highest moves
            // every band and strip below, because all of them derive from this value.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the previous one. With the values above, band1 is
            // 100, band2 is 90, and so on down to band11 at 0. These eleven levels bound ten
            // strips of height 10, one strip per flag.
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

            // Flags are 1 when the n-bar moving average of close is greater than or equal to that
            // of open, otherwise 0, so a tie counts as 1. The periods run 7, 14, …, 70 (multiples
            // of 7), while the suffixes run 5 to 50. Each flag pairs a name with the period on its
            // own line.
            FormulaData A5 = IF((MA(C, 7) >= MA(O, 7)), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF((MA(C, 14) >= MA(O, 14)), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF((MA(C, 21) >= MA(O, 21)), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF((MA(C, 28) >= MA(O, 28)), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF((MA(C, 35) >= MA(O, 35)), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF((MA(C, 42) >= MA(O, 42)), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF((MA(C, 49) >= MA(O, 49)), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF((MA(C, 56) >= MA(O, 56)), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF((MA(C, 63) >= MA(O, 63)), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF((MA(C, 70) >= MA(O, 70)), 1, 0); A50.Name = "A50";

            // Counts the set flags and scales by 10, so the score is always a multiple of 10 from
            // 0 to 100. For example, 6 of 10 flags set gives 60. This is the same range as band11
            // to band1, so the score line can be read against the strips.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // A three-bar average of the score. For example, scores of 60, 70 and 80 on
            // consecutive bars give 70 on the third bar.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Track trends A50 - A5
            //   Bull - track1 = upper band, track2 = lower band, green fill
            //   Bear - track1 = lower band, track2 = upper band, red fill
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            // Whichever way the flag sets the two lines, they span the same strip, 100 to 90. Only
            // which line is the upper and which is the lower changes.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // A50 is only ever 0 or 1, so the two conditions A50 == 1 and A50 == 0 never overlap.
            // On any bar where the flag is set, just one of this pair of fills covers the strip.
            FormulaData AR_fillrgn50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR_fillrgn50.SetAttrs("Brush#70008000");
            // The down fill uses the same two track lines as the up fill, so a strip changes
            // colour in place without moving.
            FormulaData AR_fillrgn50_DN = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR_fillrgn50_DN.SetAttrs("Brush#70800000");

            // The same four-part pattern repeats one strip lower (90 to 80), driven by the 63-bar
            // flag. Each block below steps down one band pair and one flag in lockstep, and the
            // pairing must stay aligned for the strips to stack without gaps or overlap.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR_fillrgn45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR_fillrgn45.SetAttrs("Brush#70008000");
            FormulaData AR_fillrgn45_DN = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR_fillrgn45_DN.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR_fillrgn40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR_fillrgn40.SetAttrs("Brush#70008000");
            FormulaData AR_fillrgn40_DN = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR_fillrgn40_DN.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR_fillrgn35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR_fillrgn35.SetAttrs("Brush#70008000");
            FormulaData AR_fillrgn35_DN = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR_fillrgn35_DN.SetAttrs("Brush#70800000");

            // The 42-bar flag drives the middle strip, 60 to 50, which lies between band5 and
            // band6.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR_fillrgn30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR_fillrgn30.SetAttrs("Brush#70008000");
            FormulaData AR_fillrgn30_DN = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR_fillrgn30_DN.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR_fillrgn25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR_fillrgn25.SetAttrs("Brush#70008000");
            FormulaData AR_fillrgn25_DN = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR_fillrgn25_DN.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR_fillrgn20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR_fillrgn20.SetAttrs("Brush#70008000");
            FormulaData AR_fillrgn20_DN = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR_fillrgn20_DN.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR_fillrgn15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR_fillrgn15.SetAttrs("Brush#70008000");
            FormulaData AR_fillrgn15_DN = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR_fillrgn15_DN.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR_fillrgn10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR_fillrgn10.SetAttrs("Brush#70008000");
            FormulaData AR_fillrgn10_DN = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR_fillrgn10_DN.SetAttrs("Brush#70800000");

            // The bottom strip, 10 to 0, uses band10 and band11 and is driven by the shortest
            // lookback, 7 bars. Every period of 7 bars or longer therefore has its own strip, and
            // the shortest one sits at the base.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR_fillrgn5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR_fillrgn5.SetAttrs("Brush#70008000");
            FormulaData AR_fillrgn5_DN = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR_fillrgn5_DN.SetAttrs("Brush#70800000");

            // mark all track lines NO TEXT
            SETTEXTVISIBLE(track1_AR5, false);
            // Each of the twenty boundary lines is passed here one at a time, grouped by strip
            // from the 7-bar flag up to the 70-bar flag. This differs from the top-down order used
            // when they were built.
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

            // The output list is Total and TotalA, then, strip by strip from A50 down to A5, the
            // two boundary lines followed by the up fill and the down fill. The band levels,
            // BandWidth and the A flags feed these results but are not themselves in the list.
            // Adding a strip means extending both the computation above and this array.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR_fillrgn50, AR_fillrgn50_DN, track1_AR45, track2_AR45, AR_fillrgn45, AR_fillrgn45_DN, track1_AR40, track2_AR40, AR_fillrgn40, AR_fillrgn40_DN, track1_AR35, track2_AR35, AR_fillrgn35, AR_fillrgn35_DN, track1_AR30, track2_AR30, AR_fillrgn30, AR_fillrgn30_DN, track1_AR25, track2_AR25, AR_fillrgn25, AR_fillrgn25_DN, track1_AR20, track2_AR20, AR_fillrgn20, AR_fillrgn20_DN, track1_AR15, track2_AR15, AR_fillrgn15, AR_fillrgn15_DN, track1_AR10, track2_AR10, AR_fillrgn10, AR_fillrgn10_DN, track1_AR5, track2_AR5, AR_fillrgn5, AR_fillrgn5_DN}, "");
        }

        public override string LongName
        {
            // Display name, independent of the class name.
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
