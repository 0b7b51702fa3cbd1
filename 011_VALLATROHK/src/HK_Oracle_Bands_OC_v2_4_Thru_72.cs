/*
 * Builds a chart indicator that checks ten moving-average periods, from 4 to 72 bars, for whether
 * the average close is at or above the average open. Each result is drawn as a coloured horizontal
 * strip on a fixed 0 to 100 scale. Run first computes eleven evenly spaced levels and one 0/1 flag
 * per period. It then builds a Total score that counts the set flags in steps of ten, and for each
 * period a pair of boundary lines with two conditional fills between them. Everything is returned
 * as one FormulaPackage in draw order, with Total first.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_OC_v2_4_Thru_72 : FormulaBase
    {
        public HK_Oracle_Bands_OC_v2_4_Thru_72()
        {
        }

        /// <summary>
        /// Run builds every series anew from the provider on each call and stores nothing in fields
        /// of this class.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // BandWidth = (110 - 0) / 11 = 10, so each strip is 10 units tall. Total below is
            // always scaled by a literal 10, so it only lines up with the strip levels while
            // BandWidth stays 10.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Levels step down from highest: band1 = 100, band2 = 90, down to band11 = 0. That
            // gives eleven lines bounding ten strips; the value 110 itself is never drawn.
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

            // Each flag is 1 when the N-bar average of close is greater than or equal to the N-bar
            // average of open, otherwise 0, so a tie counts as 1. The number in a flag's name is
            // not its period: A5 uses 4 bars, each next flag adds 8, and A50 uses 72.
            FormulaData A5 = IF(MA(C, 4) >= MA(O, 4), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(MA(C, 8) >= MA(O, 8), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(MA(C, 16) >= MA(O, 16), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(MA(C, 24) >= MA(O, 24), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(MA(C, 32) >= MA(O, 32), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(MA(C, 40) >= MA(O, 40), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(MA(C, 48) >= MA(O, 48), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(MA(C, 56) >= MA(O, 56), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(MA(C, 64) >= MA(O, 64), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(MA(C, 72) >= MA(O, 72), 1, 0); A50.Name = "A50";
             
            // Total counts the flags that are 1 and multiplies by 10, so it runs from 0 to 100 in
            // steps of 10. For example, seven set flags give 70, which sits exactly on the band4
            // level.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            // The top strip, between band1 (100) and band2 (90), shows the 72-bar flag. Both
            // tracks always trace the same two levels, and the flag only swaps which one is
            // track1. The lines therefore look the same either way, and the fill conditions below
            // decide the colour.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // A50 is only ever 0 or 1, so on each bar exactly one of done1 and donered1 has a true
            // condition. Each bar of the strip gets one of the two brushes and never both.
            FormulaData done1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); done1.SetAttrs("Brush#70008000");
            FormulaData donered1 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); donered1.SetAttrs("Brush#70800000");

            // Every later block repeats the same pattern one strip lower, pairing the next shorter
            // period with the next pair of levels. Here A45 (64 bars) fills 90 to 80.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData done2 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); done2.SetAttrs("Brush#70008000");
            FormulaData donered2 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); donered2.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData done3 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); done3.SetAttrs("Brush#70008000");
            FormulaData donered3 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); donered3.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData done4 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); done4.SetAttrs("Brush#70008000");
            FormulaData donered4 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); donered4.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData done5 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); done5.SetAttrs("Brush#70008000");
            FormulaData donered5 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); donered5.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData done6 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); done6.SetAttrs("Brush#70008000");
            FormulaData donered6 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); donered6.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData done7 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); done7.SetAttrs("Brush#70008000");
            FormulaData donered7 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); donered7.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData done8 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); done8.SetAttrs("Brush#70008000");
            FormulaData donered8 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); donered8.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData done9 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); done9.SetAttrs("Brush#70008000");
            FormulaData donered9 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); donered9.SetAttrs("Brush#70800000");

            // The last block puts the 4-bar flag A5 in the bottom strip, band10 (10) to band11
            // (0). Periods therefore shorten from the top strip to the bottom one.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData done10 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); done10.SetAttrs("Brush#70008000");
            FormulaData donered10 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); donered10.SetAttrs("Brush#70800000");

            // Text display is switched off for all twenty track lines. Total and the twenty fills
            // are not passed here.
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

            // The array order is the package's output order: Total first, then each strip from top
            // to bottom with its two tracks and its two fills. The flags, the eleven levels and
            // BandWidth are left out, so they serve only as intermediates and are not output
            // themselves.
            return new FormulaPackage(new[]  {
				Total, track1_AR50, track2_AR50, done1, donered1, track1_AR45, track2_AR45, done2, donered2, track1_AR40, track2_AR40, done3, donered3, track1_AR35, track2_AR35, done4, donered4, track1_AR30, track2_AR30, done5, donered5, track1_AR25, track2_AR25, done6, donered6, track1_AR20, track2_AR20, done7, donered7, track1_AR15, track2_AR15, done8, donered8, track1_AR10, track2_AR10, done9, donered9, track1_AR5, track2_AR5, done10, donered10
			}, "");

        }

        public override string LongName { get { return @"Bands"; } }

        public override string Description { get { return @""; } }

    }
}
