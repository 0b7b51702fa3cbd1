/*
 * Builds a chart study from ten pairs of RWI_H and RWI_L series, each pair computed with a short
 * and a long length running from (3, 7) to (35, 70). Each pair becomes a 0/1 flag. The flags sum
 * into a 0 to 100 score with a 3-bar average. Each flag also drives one horizontal strip of a
 * fixed 0 to 110 grid, so the chart shows ten stacked rows whose fill switches with the flag. All
 * work happens in Run, which assigns DataProvider before building any series and returns the score
 * lines first, then the strips from top to bottom.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RWI_7_Thru_70 : FormulaBase
    {
        /// <summary>
        /// Needs no setup, since every input reaches the formula through the provider passed to
        /// Run.
        /// </summary>
        public HK_Oracle_Bands_RWI_7_Thru_70()
        {

        }

        /// <summary>
        /// Builds every series on each call, in a fixed order: raw pairs, grid lines, flags, score,
        /// then strips. Each later stage reads only values built above it, so moving a block upward
        /// would reference undeclared variables.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that the RWI, price and MA calls below read
            // bars from the provider given here.
            DataProvider = DP;
            // The suffix in each name is a row label running from 5 to 50 in steps of 5, and is
            // not an argument. The second argument rises by 7 per row (7, 14 … 70), and the first
            // is half of it rounded down, e.g. 21 / 2 = 10.5 gives 10 for row 15. The H and L
            // series of a row always share the same two arguments.
            FormulaData RWIH5 = RWI_H(3, 7); RWIH5.Name = "RWIH5"; RWIH5.SetAttrs("colorblue");
            FormulaData RWIL5 = RWI_L(3, 7); RWIL5.Name = "RWIL5"; RWIL5.SetAttrs("colorred");
            FormulaData RWIH10 = RWI_H(7, 14); RWIH10.Name = "RWIH10"; RWIH10.SetAttrs("colorblue");
            FormulaData RWIL10 = RWI_L(7, 14); RWIL10.Name = "RWIL10"; RWIL10.SetAttrs("colorred");
            FormulaData RWIH15 = RWI_H(10, 21); RWIH15.Name = "RWIH15"; RWIH15.SetAttrs("colorblue");
            FormulaData RWIL15 = RWI_L(10, 21); RWIL15.Name = "RWIL15"; RWIL15.SetAttrs("colorred");
            FormulaData RWIH20 = RWI_H(14, 28); RWIH20.Name = "RWIH20"; RWIH20.SetAttrs("colorblue");
            FormulaData RWIL20 = RWI_L(14, 28); RWIL20.Name = "RWIL20"; RWIL20.SetAttrs("colorred");
            FormulaData RWIH25 = RWI_H(17, 35); RWIH25.Name = "RWIH25"; RWIH25.SetAttrs("colorblue");
            FormulaData RWIL25 = RWI_L(17, 35); RWIL25.Name = "RWIL25"; RWIL25.SetAttrs("colorred");
            FormulaData RWIH30 = RWI_H(21, 42); RWIH30.Name = "RWIH30"; RWIH30.SetAttrs("colorblue");
            FormulaData RWIL30 = RWI_L(21, 42); RWIL30.Name = "RWIL30"; RWIL30.SetAttrs("colorred");
            FormulaData RWIH35 = RWI_H(24, 49); RWIH35.Name = "RWIH35"; RWIH35.SetAttrs("colorblue");
            FormulaData RWIL35 = RWI_L(24, 49); RWIL35.Name = "RWIL35"; RWIL35.SetAttrs("colorred");
            FormulaData RWIH40 = RWI_H(28, 56); RWIH40.Name = "RWIH40"; RWIH40.SetAttrs("colorblue");
            FormulaData RWIL40 = RWI_L(28, 56); RWIL40.Name = "RWIL40"; RWIL40.SetAttrs("colorred");
            FormulaData RWIH45 = RWI_H(31, 63); RWIH45.Name = "RWIH45"; RWIH45.SetAttrs("colorblue");
            FormulaData RWIL45 = RWI_L(31, 63); RWIL45.Name = "RWIL45"; RWIL45.SetAttrs("colorred");
            FormulaData RWIH50 = RWI_H(35, 70); RWIH50.Name = "RWIH50"; RWIH50.SetAttrs("colorblue");
            FormulaData RWIL50 = RWI_L(35, 70); RWIL50.Name = "RWIL50"; RWIL50.SetAttrs("colorred");

            // Defines the grid: (110 - 0) / 11 gives a BandWidth of 10. Changing highest, lowest
            // or width moves every band line and every strip drawn from them.
            FormulaData width = 11.0; width.Name = "width";
            FormulaData lowest = 0.0; lowest.Name = "lowest";
            FormulaData highest = 110.0; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each line sits one BandWidth below the previous one, so band1 through band11 are
            // 100, 90 … 10, 0. These eleven lines bound the ten strips used further down.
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

            FormulaData TYP = (HIGH + LOW + CLOSE) / 3.0; TYP.Name = "TYP";

            // Each flag is exactly 1.0 when the row's H value is at least its L value, with a tie
            // counting as 1, and 0.0 otherwise. Because only these two values occur, the == 1.0
            // and == 0.0 tests below are exact.
            FormulaData A5 = IF(RWIH5 >= RWIL5, 1.0, 0.0); A5.Name = "A5";
            FormulaData A10 = IF(RWIH10 >= RWIL10, 1.0, 0.0); A10.Name = "A10";
            FormulaData A15 = IF(RWIH15 >= RWIL15, 1.0, 0.0); A15.Name = "A15";
            FormulaData A20 = IF(RWIH20 >= RWIL20, 1.0, 0.0); A20.Name = "A20";
            FormulaData A25 = IF(RWIH25 >= RWIL25, 1.0, 0.0); A25.Name = "A25";
            FormulaData A30 = IF(RWIH30 >= RWIL30, 1.0, 0.0); A30.Name = "A30";
            FormulaData A35 = IF(RWIH35 >= RWIL35, 1.0, 0.0); A35.Name = "A35";
            FormulaData A40 = IF(RWIH40 >= RWIL40, 1.0, 0.0); A40.Name = "A40";
            FormulaData A45 = IF(RWIH45 >= RWIL45, 1.0, 0.0); A45.Name = "A45";
            FormulaData A50 = IF(RWIH50 >= RWIL50, 1.0, 0.0); A50.Name = "A50";

            // Each set flag adds 10, so the score steps through 0, 10 … 100. For example, seven of
            // the ten rows with H >= L gives 7 * 10 = 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A 3-bar moving average of the score. For example, scores of 60, 70 and 80 on the
            // last three bars give 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Rows map to strips with the longest lengths on top: row 50 uses band1 and band2 (100
            // to 90), and row 5 uses band10 and band11 (10 to 0). The flag only swaps which track
            // holds the upper line, so in either state the pair spans the same 10-unit strip.
            FormulaData track1_AR50 = IF(A50 == 1.0, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1.0, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions on the same pair of tracks. On any bar,
            // therefore, exactly one of the two brushes covers the strip, and the visible brush
            // tracks the flag bar by bar.
            FormulaData AR50B = FILLRGN(A50 == 1.0, track1_AR50, track2_AR50); AR50B.SetAttrs("Brush#70008000");
            FormulaData AR50R = FILLRGN(A50 == 0.0, track1_AR50, track2_AR50); AR50R.SetAttrs("Brush#70800000");

            // Same pattern one strip lower, between band2 and band3 (90 to 80), driven by the
            // row-45 flag.
            FormulaData track1_AR45 = IF(A45 == 1.0, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1.0, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45B = FILLRGN(A45 == 1.0, track1_AR45, track2_AR45); AR45B.SetAttrs("Brush#70008000");
            FormulaData AR45R = FILLRGN(A45 == 0.0, track1_AR45, track2_AR45); AR45R.SetAttrs("Brush#70800000");

            // Strip between 80 and 70, driven by the row-40 flag.
            FormulaData track1_AR40 = IF(A40 == 1.0, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1.0, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40B = FILLRGN(A40 == 1.0, track1_AR40, track2_AR40); AR40B.SetAttrs("Brush#70008000");
            FormulaData AR40R = FILLRGN(A40 == 0.0, track1_AR40, track2_AR40); AR40R.SetAttrs("Brush#70800000");

            // Strip between 70 and 60, driven by the row-35 flag.
            FormulaData track1_AR35 = IF(A35 == 1.0, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1.0, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35B = FILLRGN(A35 == 1.0, track1_AR35, track2_AR35); AR35B.SetAttrs("Brush#70008000");
            FormulaData AR35R = FILLRGN(A35 == 0.0, track1_AR35, track2_AR35); AR35R.SetAttrs("Brush#70800000");

            // Strip between 60 and 50, driven by the row-30 flag.
            FormulaData track1_AR30 = IF(A30 == 1.0, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1.0, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30B = FILLRGN(A30 == 1.0, track1_AR30, track2_AR30); AR30B.SetAttrs("Brush#70008000");
            FormulaData AR30R = FILLRGN(A30 == 0.0, track1_AR30, track2_AR30); AR30R.SetAttrs("Brush#70800000");

            // Strip between 50 and 40, driven by the row-25 flag.
            FormulaData track1_AR25 = IF(A25 == 1.0, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1.0, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25B = FILLRGN(A25 == 1.0, track1_AR25, track2_AR25); AR25B.SetAttrs("Brush#70008000");
            FormulaData AR25R = FILLRGN(A25 == 0.0, track1_AR25, track2_AR25); AR25R.SetAttrs("Brush#70800000");

            // Strip between 40 and 30, driven by the row-20 flag.
            FormulaData track1_AR20 = IF(A20 == 1.0, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1.0, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20B = FILLRGN(A20 == 1.0, track1_AR20, track2_AR20); AR20B.SetAttrs("Brush#70008000");
            FormulaData AR20R = FILLRGN(A20 == 0.0, track1_AR20, track2_AR20); AR20R.SetAttrs("Brush#70800000");

            // Strip between 30 and 20, driven by the row-15 flag.
            FormulaData track1_AR15 = IF(A15 == 1.0, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1.0, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15B = FILLRGN(A15 == 1.0, track1_AR15, track2_AR15); AR15B.SetAttrs("Brush#70008000");
            FormulaData AR15R = FILLRGN(A15 == 0.0, track1_AR15, track2_AR15); AR15R.SetAttrs("Brush#70800000");

            // Strip between 20 and 10, driven by the row-10 flag.
            FormulaData track1_AR10 = IF(A10 == 1.0, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1.0, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10B = FILLRGN(A10 == 1.0, track1_AR10, track2_AR10); AR10B.SetAttrs("Brush#70008000");
            FormulaData AR10R = FILLRGN(A10 == 0.0, track1_AR10, track2_AR10); AR10R.SetAttrs("Brush#70800000");

            // Bottom strip, between band10 and band11 (10 to 0), driven by the row-5 flag from the
            // shortest lengths.
            FormulaData track1_AR5 = IF(A5 == 1.0, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1.0, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5B = FILLRGN(A5 == 1.0, track1_AR5, track2_AR5); AR5B.SetAttrs("Brush#70008000");
            FormulaData AR5R = FILLRGN(A5 == 0.0, track1_AR5, track2_AR5); AR5R.SetAttrs("Brush#70800000");


            // Hides the value text of all twenty track series while their lines stay in the
            // package. Total and TotalA are not passed here and keep their text.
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

            // Order in the array is the output order: Total and TotalA first, then groups of four
            // (two tracks and two fills) from the top strip to the bottom. The raw RWI series, the
            // flags and the band lines are not listed, so they reach the output only through the
            // tracks built from them. The second argument is an empty string.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,
                track1_AR50, track2_AR50, AR50B, AR50R,
                track1_AR45, track2_AR45, AR45B, AR45R,
                track1_AR40, track2_AR40, AR40B, AR40R,
                track1_AR35, track2_AR35, AR35B, AR35R,
                track1_AR30, track2_AR30, AR30B, AR30R,
                track1_AR25, track2_AR25, AR25B, AR25R,
                track1_AR20, track2_AR20, AR20B, AR20R,
                track1_AR15, track2_AR15, AR15B, AR15R,
                track1_AR10, track2_AR10, AR10B, AR10R,
                track1_AR5, track2_AR5, AR5B, AR5R,
            }, "");
        }

        /// <summary>
        /// Display name of the study; it is fixed and does not reflect any of the lengths or grid
        /// settings used in Run.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty string, so the study carries no descriptive text.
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
