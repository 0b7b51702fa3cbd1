/*
 * Builds a chart indicator from ten yes/no readings of whether the average of close minus open is
 * at least zero, over windows of 3, 6, ... 30 bars. Run first fixes eleven horizontal levels from
 * 100 down to 0. It then turns each reading into a 0/1 flag and sums the flags into a 0 to 100
 * score with a 3-bar average. Each flag also gets a shaded strip between two adjacent levels, with
 * one brush while the flag is 1 and another while it is 0. The strips stack from the 30-bar flag
 * at the top to the 3-bar flag at the bottom, and every series is built inside one call to Run and
 * returned together.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using FormulaBase = JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class keeps no fields of its own; all work happens in Run, which takes a data provider
    /// and returns the series to plot.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Qstick_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// Empty constructor; every series is set up in Run instead.
        /// </summary>
        public HK_Oracle_Bands_Qstick_3_Thru_30()
        {
        }
        /// <summary>
        /// Builds every series from scratch on each call, so nothing carries over between runs; the
        /// order of the returned array sets the output order.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored first, before any series below is derived from C and O.
            DataProvider = DP;
            // Constants are wrapped as FormulaData so they can enter series arithmetic; the names
            // only label them.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            // With these values the step is (110 - 0) / 11 = 10, so the eleven bands land at 100,
            // 90, ... 10, 0; changing width, lowest or highest moves every band and therefore
            // every strip.
            FormulaData bandwidth = (highest - lowest) / width;
            bandwidth.Name = "BandWidth";

            //-------------
            FormulaData band1 = highest - bandwidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            // Each band sits one step below the one before, so bandN equals highest - N *
            // bandwidth; band5 is 110 - 50 = 60.
            FormulaData band2 = band1 - bandwidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - bandwidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - bandwidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - bandwidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - bandwidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - bandwidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - bandwidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - bandwidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - bandwidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // With the current values band11 comes out at exactly lowest (110 - 11 * 10 = 0),
            // since width counts the steps from highest down.
            FormulaData band11 = band10 - bandwidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            //A5----------------------------------------
            FormulaData A5 = IF(MA(C - O, 3) >= 0, 1, 0);
            A5.Name = "A5";
            // Each flag is 1 when the mean of close minus open over its window is at least zero
            // and 0 otherwise; windows grow by 3 bars, from A5 (3 bars) to A50 (30 bars). A zero
            // mean counts as 1: over three bars with C - O of +2, -1, -1 the mean is 0, so A5 is
            // 1.
            FormulaData A10 = IF(MA(C - O, 6) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(MA(C - O, 9) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(MA(C - O, 12) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(MA(C - O, 15) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(MA(C - O, 18) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(MA(C - O, 21) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(MA(C - O, 24) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(MA(C - O, 27) >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(MA(C - O, 30) >= 0, 1, 0);
            A50.Name = "A50";
            // Ten flags times 10 give a score from 0 to 100 in steps of 10, on the same scale as
            // the bands; seven flags at 1 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar average of Total, so it lags the score and can fall between its steps;
            // scores of 70, 80, 90 average to 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            //AR20----------------------------------------
            FormulaData track1_AR20 = IF(A50 == 1, band1, band2);
            // The displayed name follows the flag label (A50 here), not the variable suffix; the
            // same holds for every strip below.
            track1_AR20.Name = "track1_AR50";
            track1_AR20.SetAttrs("width2,ColorBlack");

            // The two tracks swap bands on the flag: with A50 at 1, track1 is on band1 (100) and
            // track2 on band2 (90), and at 0 they trade places. Either way the pair spans the same
            // strip, and each track jumps between the two levels where the flag changes.
            FormulaData track2_AR20 = IF(A50 == 1, band2, band1);
            track2_AR20.Name = "track2_AR50";
            track2_AR20.SetAttrs("width2,ColorBlack");

            // Two fills over the same pair of tracks with opposite conditions, which exclude each
            // other: long shades the strip while the flag is 1, short while it is 0.
            FormulaData long_AR20 = FILLRGN(A50 == 1, track1_AR20, track2_AR20);
            long_AR20.SetAttrs("Brush#70008000");
            FormulaData short_AR20 = FILLRGN(A50 == 0, track1_AR20, track2_AR20);
            short_AR20.SetAttrs("Brush#70800000");
            //------------------------------------------

            //AR15----------------------------------------
            FormulaData track1_AR15 = IF(A45 == 1, band2, band3);
            // The same pattern repeats one band lower per flag: A45 fills 90 to 80, A40 fills 80
            // to 70, and so on down.
            track1_AR15.Name = "track1_AR45";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A45 == 1, band3, band2);
            track2_AR15.Name = "track2_AR45";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData long_AR15 = FILLRGN(A45 == 1, track1_AR15, track2_AR15);
            long_AR15.SetAttrs("Brush#70008000");
            FormulaData short_AR15 = FILLRGN(A45 == 0, track1_AR15, track2_AR15);
            short_AR15.SetAttrs("Brush#70800000");
            //------------------------------------------

            //AR10----------------------------------------
            FormulaData track1_AR10 = IF(A40 == 1, band3, band4);
            track1_AR10.Name = "track1_AR40";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A40 == 1, band4, band3);
            track2_AR10.Name = "track2_AR40";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData long_AR10 = FILLRGN(A40 == 1, track1_AR10, track2_AR10);
            long_AR10.SetAttrs("Brush#70008000");
            FormulaData short_AR10 = FILLRGN(A40 == 0, track1_AR10, track2_AR10);
            short_AR10.SetAttrs("Brush#70800000");
            //-----------------------------------------

            //AR5-----------------------------------------
            FormulaData track1_AR5 = IF(A35 == 1, band4, band5);
            track1_AR5.Name = "track1_AR35";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A35 == 1, band5, band4);
            track2_AR5.Name = "track2_AR35";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData long_AR5 = FILLRGN(A35 == 1, track1_AR5, track2_AR5);
            long_AR5.SetAttrs("Brush#70008000");
            FormulaData short_AR5 = FILLRGN(A35 == 0, track1_AR5, track2_AR5);
            short_AR5.SetAttrs("Brush#70800000");
            //--------------------------------------

            //AR51=================================
            FormulaData track1_AR51 = IF(A30 == 1, band5, band6);
            // A30 takes the middle strip, between band5 (60) and band6 (50).
            track1_AR51.Name = "track1_AR30";
            track1_AR51.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR51 = IF(A30 == 1, band6, band5);
            track2_AR51.Name = "track2_AR30";
            track2_AR51.SetAttrs("width2,ColorBlack");

            FormulaData long_AR51 = FILLRGN(A30 == 1, track1_AR51, track2_AR51);
            long_AR51.SetAttrs("Brush#70008000");
            FormulaData short_AR51 = FILLRGN(A30 == 0, track1_AR51, track2_AR51);
            short_AR51.SetAttrs("Brush#70800000");
            //=============================

            //AR61---------------------------------
            FormulaData track1_AR61 = IF(A25 == 1, band6, band7);
            track1_AR61.Name = "track1_AR25";
            track1_AR61.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR61 = IF(A25 == 1, band7, band6);
            track2_AR61.Name = "track2_AR25";
            track2_AR61.SetAttrs("width2,ColorBlack");

            FormulaData long_AR61 = FILLRGN(A25 == 1, track1_AR61, track2_AR61);
            long_AR61.SetAttrs("Brush#70008000");
            FormulaData short_AR61 = FILLRGN(A25 == 0, track1_AR61, track2_AR61);
            short_AR61.SetAttrs("Brush#70800000");
            //-----------------------------------

            //AR71----------------------------------------
            FormulaData track1_AR71 = IF(A20 == 1, band7, band8);
            track1_AR71.Name = "track1_AR20";
            track1_AR71.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR71 = IF(A20 == 1, band8, band7);
            track2_AR71.Name = "track2_AR20";
            track2_AR71.SetAttrs("width2,ColorBlack");

            // A20 fills the strip from band7 (40) to band8 (30).
            FormulaData long_AR71 = FILLRGN(A20 == 1, track1_AR71, track2_AR71);
            long_AR71.SetAttrs("Brush#70008000");
            FormulaData short_AR71 = FILLRGN(A20 == 0, track1_AR71, track2_AR71);
            short_AR71.SetAttrs("Brush#70800000");
            //----------------------------------------

            //AR81===================================================================
            FormulaData track1_AR81 = IF(A15 == 1, band8, band9);
            track1_AR81.Name = "track1_AR15";
            track1_AR81.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR81 = IF(A15 == 1, band9, band8);
            track2_AR81.Name = "track2_AR15";
            track2_AR81.SetAttrs("width2,ColorBlack");

            FormulaData long_AR81 = FILLRGN(A15 == 1, track1_AR81, track2_AR81);
            long_AR81.SetAttrs("Brush#70008000");
            FormulaData short_AR81 = FILLRGN(A15 == 0, track1_AR81, track2_AR81);
            short_AR81.SetAttrs("Brush#70800000");
            //=========================================================================

            //AR91------------------------------------
            FormulaData track1_AR91 = IF(A10 == 1, band9, band10);
            track1_AR91.Name = "track1_AR10";
            track1_AR91.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR91 = IF(A10 == 1, band10, band9);
            track2_AR91.Name = "track2_AR10";
            track2_AR91.SetAttrs("width2,ColorBlack");

            FormulaData long_AR91 = FILLRGN(A10 == 1, track1_AR91, track2_AR91);
            long_AR91.SetAttrs("Brush#70008000");
            FormulaData short_AR91 = FILLRGN(A10 == 0, track1_AR91, track2_AR91);
            short_AR91.SetAttrs("Brush#70800000");
            //------------------------------------

            //AR101------------------------------
            FormulaData track1_AR101 = IF(A5 == 1, band10, band11);
            // The shortest window, A5, takes the bottom strip between band10 (10) and band11 (0),
            // below all the others.
            track1_AR101.Name = "track1_AR5";
            track1_AR101.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR101 = IF(A5 == 1, band11, band10);
            track2_AR101.Name = "track2_AR5";
            track2_AR101.SetAttrs("width2,ColorBlack");

            FormulaData long_AR101 = FILLRGN(A5 == 1, track1_AR101, track2_AR101);
            long_AR101.SetAttrs("Brush#70008000");
            FormulaData short_AR101 = FILLRGN(A5 == 0, track1_AR101, track2_AR101);
            short_AR101.SetAttrs("Brush#70800000");
            //---------------------------------
            SETTEXTVISIBLE(track1_AR101, false);
            // Turns text display off for all twenty track series; Total, TotalA and the fills are
            // not touched here.
            SETTEXTVISIBLE(track2_AR101, false);
            SETTEXTVISIBLE(track1_AR91, false);
            SETTEXTVISIBLE(track2_AR91, false);
            SETTEXTVISIBLE(track1_AR81, false);
            SETTEXTVISIBLE(track2_AR81, false);
            SETTEXTVISIBLE(track1_AR71, false);
            SETTEXTVISIBLE(track2_AR71, false);
            SETTEXTVISIBLE(track1_AR61, false);
            SETTEXTVISIBLE(track2_AR61, false);
            SETTEXTVISIBLE(track1_AR51, false);
            SETTEXTVISIBLE(track2_AR51, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);

            // Output order is Total, TotalA, then four series per strip from the top strip (A50)
            // down to the bottom strip (A5), each as track1, track2, long fill, short fill.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR20, track2_AR20, long_AR20, short_AR20, track1_AR15, track2_AR15, long_AR15, short_AR15, track1_AR10, track2_AR10, long_AR10, short_AR10, track1_AR5, track2_AR5, long_AR5, short_AR5, track1_AR51, track2_AR51, long_AR51, short_AR51, track1_AR61, track2_AR61, long_AR61, short_AR61, track1_AR71, track2_AR71, long_AR71, short_AR71, track1_AR81, track2_AR81, long_AR81, short_AR81, track1_AR91, track2_AR91, long_AR91, short_AR91, track1_AR101, track2_AR101, long_AR101, short_AR101 }, "");
        }

        /// <summary>
        /// Short display name for the indicator; Description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";

    }
}
