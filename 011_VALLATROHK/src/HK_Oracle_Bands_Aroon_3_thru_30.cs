/*
 * Builds a chart indicator that tests ten Aroon periods, 3 through 30 in steps of 3, and draws
 * each period's direction as a filled horizontal strip. Run first lays out fixed band levels from
 * 100 down to 0. It then turns each period into a 1 or 0 flag by comparing its UP and DOWN lines,
 * and sums the flags into a Total scaled to 0–100 with a 3-bar average. Each flag also gets its
 * own strip, drawn as two tracks with two conditional fills. The only state it sets is
 * DataProvider, assigned at the start of Run.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tags the class with the "HK" user category, matching the namespace.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Aroon_3_thru_30 : FormulaBase
    {
        /// <summary>
        /// Does nothing; all series are built in Run, so a new instance has no setup to do.
        /// </summary>
        public HK_Oracle_Bands_Aroon_3_thru_30()
        {

        }

        /// <summary>
        /// Name shown for the indicator; Description below is left empty.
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

        /// <summary>
        /// Returns the Total and its average, a constant 50 line, and four series per Aroon period:
        /// two tracks and two fills. Everything is recomputed from the supplied provider on each
        /// call.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored first, ahead of every FML and MA call that follows, so those evaluations see
            // the provider passed to this call.
            this.DataProvider = DP;

            // Band geometry: the range 0 to 110 is split by 11, giving BandWidth 10. Subtracting
            // it repeatedly from highest places band1 at 100, band2 at 90, down to band11 at 0.
            // That makes ten 10-unit strips, matching the ten flags. Changing width, lowest or
            // highest moves every strip.
            FormulaData width = 11d; width.Name = "width";
            FormulaData lowest = 0d; lowest.Name = "lowest";
            FormulaData highest = 110d; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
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



            // Flag is 1 when Aroon UP is at least Aroon DOWN, ties included, and 0 otherwise. The
            // A-number in each name differs from its Aroon period (A5 uses period 3, A50 uses
            // period 30), so match flags by the period string, not the name.
            FormulaData A5 = FormulaBase.IF(this.FML("Aroon(3)[UP]") - this.FML("Aroon(3)[DOWN]") >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = FormulaBase.IF(this.FML("Aroon(6)[UP]") - this.FML("Aroon(6)[DOWN]") >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = FormulaBase.IF(this.FML("Aroon(9)[UP]") - this.FML("Aroon(9)[DOWN]") >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = FormulaBase.IF(this.FML("Aroon(12)[UP]") - this.FML("Aroon(12)[DOWN]") >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = FormulaBase.IF(this.FML("Aroon(15)[UP]") - this.FML("Aroon(15)[DOWN]") >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = FormulaBase.IF(this.FML("Aroon(18)[UP]") - this.FML("Aroon(18)[DOWN]") >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = FormulaBase.IF(this.FML("Aroon(21)[UP]") - this.FML("Aroon(21)[DOWN]") >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = FormulaBase.IF(this.FML("Aroon(24)[UP]") - this.FML("Aroon(24)[DOWN]") >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = FormulaBase.IF(this.FML("Aroon(27)[UP]") - this.FML("Aroon(27)[DOWN]") >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = FormulaBase.IF(this.FML("Aroon(30)[UP]") - this.FML("Aroon(30)[DOWN]") >= 0, 1, 0); A50.Name = "A50";

            // Ten 0/1 flags times 10 gives a score from 0 to 100 in steps of 10. For example,
            // seven periods with UP at or above DOWN give 7 × 10 = 70, which lines up with the
            // 0–100 band scale.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            // Three-bar moving average of Total. For example, Totals of 60, 70 and 80 on
            // consecutive bars give 70 on the third bar.
            FormulaData TotalA = FormulaBase.MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // Constant series at 50, the middle of the 0–100 scale. It is styled through its
            // attribute string and has no Name set.
            FormulaData label50 = 50; label50.SetAttrs(" Color#FF000000,Width2,Label50");
            // Longest period (30) takes the top strip between band1 (100) and band2 (90). The two
            // tracks always sit on opposite edges of that strip, and the flag only decides which
            // track is on which edge, so the area between them is always the same strip.
            FormulaData track1_AR50 = FormulaBase.IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = FormulaBase.IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Only one of the two fills has a true condition on any bar, since the flag is
            // strictly 1 or 0. That gives the strip one of the two brushes for bars where UP ≥
            // DOWN and the other for the rest.
            FormulaData AR50_fill1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50_fill1.SetAttrs("Brush#70008000");
            FormulaData AR50_fill2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50_fill2.SetAttrs("Brush#70800000");

            // Period 27 uses the next strip down, band2 to band3 (90 to 80). Each following block
            // shifts down by one band in the same pattern.
            FormulaData track1_AR45 = FormulaBase.IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = FormulaBase.IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45_fill1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45_fill1.SetAttrs("Brush#70008000");
            FormulaData AR45_fill2 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45_fill2.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = FormulaBase.IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = FormulaBase.IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40_fill1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40_fill1.SetAttrs("Brush#70008000");
            FormulaData AR40_fill2 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40_fill2.SetAttrs("Brush#70800000");

            // Period 21 covers band4 to band5 (70 to 60).
            FormulaData track1_AR35 = FormulaBase.IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = FormulaBase.IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35_fill1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35_fill1.SetAttrs("Brush#70008000");
            FormulaData AR35_fill2 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35_fill2.SetAttrs("Brush#70800000");


            // Period 18 covers band5 to band6 (60 to 50), the strip just above the label50 level.
            FormulaData track1_AR30 = FormulaBase.IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = FormulaBase.IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30_fill1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30_fill1.SetAttrs("Brush#70008000");
            FormulaData AR30_fill2 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30_fill2.SetAttrs("Brush#70800000");


            // Period 15 covers band6 to band7 (50 to 40).
            FormulaData track1_AR25 = FormulaBase.IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = FormulaBase.IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25_fill1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25_fill1.SetAttrs("Brush#70008000");
            FormulaData AR25_fill2 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25_fill2.SetAttrs("Brush#70800000");


            // Period 12 covers band7 to band8 (40 to 30).
            FormulaData track1_AR20 = FormulaBase.IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = FormulaBase.IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20_fill1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20_fill1.SetAttrs("Brush#70008000");
            FormulaData AR20_fill2 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20_fill2.SetAttrs("Brush#70800000");


            // Period 9 covers band8 to band9 (30 to 20).
            FormulaData track1_AR15 = FormulaBase.IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = FormulaBase.IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15_fill1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15_fill1.SetAttrs("Brush#70008000");
            FormulaData AR15_fill2 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15_fill2.SetAttrs("Brush#70800000");


            // Period 6 covers band9 to band10 (20 to 10).
            FormulaData track1_AR10 = FormulaBase.IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = FormulaBase.IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10_fill1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10_fill1.SetAttrs("Brush#70008000");
            FormulaData AR10_fill2 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10_fill2.SetAttrs("Brush#70800000");

            // Shortest period (3) takes the bottom strip, band10 to band11 (10 to 0). So strips
            // are ordered from longest period at the top to shortest at the bottom.
            FormulaData track1_AR5 = FormulaBase.IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = FormulaBase.IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5_fill1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5_fill1.SetAttrs("Brush#70008000");
            FormulaData AR5_fill2 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5_fill2.SetAttrs("Brush#70800000");

            // Turns off the text for each of the 20 track series, so the tracks draw only their
            // lines and fills.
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

            // Output order is Total, TotalA and label50, followed by one track-and-fill group per
            // period from period 30 down to period 3. The fills come after the tracks they are
            // drawn between. The band levels and the A-flags are not in the list; they exist only
            // as inputs to these series.
            return new FormulaPackage(new FormulaData[] { Total, TotalA,
                                                          label50, 
                                                          track1_AR50, track2_AR50, AR50_fill1, AR50_fill2, 
                                                          track1_AR45, track2_AR45, AR45_fill1, AR45_fill2,
                                                          track1_AR40, track2_AR40, AR40_fill1, AR40_fill2,
                                                          track1_AR35, track2_AR35, AR35_fill1, AR35_fill2,
                                                          track1_AR30, track2_AR30, AR30_fill1, AR30_fill2,
                                                          track1_AR25, track2_AR25, AR25_fill1, AR25_fill2,
                                                          track1_AR20, track2_AR20, AR20_fill1, AR20_fill2,
                                                          track1_AR15, track2_AR15, AR15_fill1, AR15_fill2,
                                                          track1_AR10, track2_AR10, AR10_fill1, AR10_fill2,
                                                          track1_AR5, track2_AR5, AR5_fill1, AR5_fill2,
                                                        }, "");
        }
    }
}
