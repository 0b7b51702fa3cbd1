/*
 * Builds a chart indicator from ten detrended price oscillators. Each one subtracts a lagged
 * moving average of the close from the current close, with average lengths of 6 to 60 bars. Each
 * oscillator becomes a 0/1 flag, and the flags feed two outputs. The first is a 0–100 score line
 * (Total) with a smoothed copy (TotalA). The second is a stack of ten horizontal strips, each
 * filled by one of two brushes according to its flag. Run does all the work in one pass, and
 * LongName supplies the display name.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// The class holds no state of its own, so every value below is recomputed from the data
    /// provider on each Run call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60 : FormulaBase {

        public HK_Oracle_Bands_DeTrended_Price_Osc_6_Thru_60() {
        }

        /// <summary>
        /// Computes everything in dependency order (oscillators, then flags, then band levels, then
        /// score and strips) and returns only the score lines, track lines and fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Must come first, because C and CLOSE below read their series from this provider.
            DataProvider = DP;

            // Each lag is half the average length plus one. For example, 6/2+1 = 4 here, and
            // 60/2+1 = 31 for DPO50. The result is the close minus the 6-bar average as it stood 4
            // bars earlier.
            FormulaData DPO5 = C - REF(MA(CLOSE, 6), 4);
            DPO5.Name = "DPO5";
            FormulaData DPO10 = C - REF(MA(CLOSE, 12), 7);
            DPO10.Name = "DPO10";
            FormulaData DPO15 = C - REF(MA(CLOSE, 18), 10);
            DPO15.Name = "DPO15";
            FormulaData DPO20 = C - REF(MA(CLOSE, 24), 13);
            DPO20.Name = "DPO20";
            FormulaData DPO25 = C - REF(MA(CLOSE, 30), 16);
            DPO25.Name = "DPO25";
            FormulaData DPO30 = C - REF(MA(CLOSE, 36), 19);
            DPO30.Name = "DPO30";
            FormulaData DPO35 = C - REF(MA(CLOSE, 42), 22);
            DPO35.Name = "DPO35";
            FormulaData DPO40 = C - REF(MA(CLOSE, 48), 25);
            DPO40.Name = "DPO40";
            FormulaData DPO45 = C - REF(MA(CLOSE, 54), 28);
            DPO45.Name = "DPO45";
            // This is the longest lookback: a 60-bar average shifted back 31 bars, so this series
            // needs the most history before it has values.
            FormulaData DPO50 = C - REF(MA(CLOSE, 60), 31);
            DPO50.Name = "DPO50";

            // The test is >=, so an oscillator of exactly 0 counts as 1 (at or above its lagged
            // average). Each flag is therefore always 0 or 1, which the sum and fills below rely
            // on.
            FormulaData A5 = IF(DPO5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(DPO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(DPO15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(DPO20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(DPO25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(DPO30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(DPO35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(DPO40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(DPO45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(DPO50 >= 0, 1, 0);
            A50.Name = "A50";

            // With lowest 0 and highest 110, a width of 11 gives a step of (110 − 0) / 11 = 10.
            // The bands then land on round levels from 100 down to 0.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // The bands step down from 110: band1 = 100, band2 = 90, and so on to band11 = 0.
            // Changing width, lowest or highest moves every strip at once.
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

            // band11 works out to 0, the bottom edge of the lowest strip.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Counts how many of the ten flags are 1 and scales the count to 0–100. For example,
            // if 7 oscillators are non-negative, Total = 7 × 10 = 70. Because each flag is 0 or 1,
            // Total only takes multiples of 10.
            FormulaData Total =
            (A5 +
            A10 +
            A15 +
            A20 +
            A25 +
            A30 +
            A35 +
            A40 +
            A45 +
            A50) * 10;

            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // A 3-bar simple average of Total that smooths single-bar jumps. For example, values
            // 70, 80 and 90 give 80.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // The longest oscillator gets the top strip, band1 to band2 (100 to 90). Each shorter
            // one sits one strip lower, down to A5 at 10 to 0.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            // Mirrors track1. Both lines always cover the same two levels; only which series holds
            // the upper value flips with the flag.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // Because A50 is only ever 0 or 1, exactly one of this pair of fills has a true
            // condition on each bar. The strip therefore takes one of the two brushes, chosen by
            // the oscillator's sign.
            FormulaData AF_Color_Green_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            AF_Color_Green_AR50.SetAttrs("Brush#70008000");
            FormulaData AF_Color_Red_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            AF_Color_Red_AR50.SetAttrs("Brush#70800000");

            // Same pattern as the A50 block, shifted down one strip to band2–band3 (90 to 80).
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData AF_Color_Green_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AF_Color_Green_AR45.SetAttrs("Brush#70008000");
            FormulaData AF_Color_Red_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            AF_Color_Red_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData AF_Color_Green_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AF_Color_Green_AR40.SetAttrs("Brush#70008000");
            FormulaData AF_Color_Red_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            AF_Color_Red_AR40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData AF_Color_Green_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AF_Color_Green_AR35.SetAttrs("Brush#70008000");
            FormulaData AF_Color_Red_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            AF_Color_Red_AR35.SetAttrs("Brush#70800000");


            // Middle of the stack: band5–band6, 60 to 50.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData AF_Color_Green_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AF_Color_Green_AR30.SetAttrs("Brush#70008000");
            FormulaData AF_Color_Red_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            AF_Color_Red_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData AF_Color_Green_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AF_Color_Green_AR25.SetAttrs("Brush#70008000");
            FormulaData AF_Color_Red_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            AF_Color_Red_AR25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData AF_Color_Green_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AF_Color_Green_AR20.SetAttrs("Brush#70008000");
            FormulaData AF_Color_Red_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AF_Color_Red_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData AF_Color_Green_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AF_Color_Green_AR15.SetAttrs("Brush#70008000");
            FormulaData AF_Color_Red_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AF_Color_Red_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData AF_Color_Green_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AF_Color_Green_AR10.SetAttrs("Brush#70008000");
            FormulaData AF_Color_Red_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AF_Color_Red_AR10.SetAttrs("Brush#70800000");

            // The shortest oscillator occupies the bottom strip, band10–band11 (10 to 0).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            // Fills the bottom strip with the same two brushes as every strip above it, so colors
            // stay consistent across all ten rows.
            FormulaData AF_Color_Green_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AF_Color_Green_AR5.SetAttrs("Brush#70008000");
            FormulaData AF_Color_Red_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AF_Color_Red_AR5.SetAttrs("Brush#70800000");

            //cleanup labels!!
            SETTEXTVISIBLE(track1_AR5,false);
            // Every track line in the package gets this call, ten pairs in all, so none of their
            // text is shown.
            SETTEXTVISIBLE(track2_AR5,false);
            SETTEXTVISIBLE(track1_AR10,false);
            SETTEXTVISIBLE(track2_AR10,false);
            SETTEXTVISIBLE(track1_AR15,false);
            SETTEXTVISIBLE(track2_AR15,false);
            SETTEXTVISIBLE(track1_AR20,false);
            SETTEXTVISIBLE(track2_AR20,false);
            SETTEXTVISIBLE(track1_AR25,false);
            SETTEXTVISIBLE(track2_AR25,false);
            SETTEXTVISIBLE(track1_AR30,false);
            SETTEXTVISIBLE(track2_AR30,false);
            SETTEXTVISIBLE(track1_AR35,false);
            SETTEXTVISIBLE(track2_AR35,false);
            SETTEXTVISIBLE(track1_AR40,false);
            SETTEXTVISIBLE(track2_AR40,false);
            SETTEXTVISIBLE(track1_AR45,false);
            SETTEXTVISIBLE(track2_AR45,false);
            SETTEXTVISIBLE(track1_AR50,false);
            SETTEXTVISIBLE(track2_AR50,false);

            // The package holds 42 series: Total, TotalA, then four per oscillator (two tracks and
            // two fills) from A50 down to A5. The band levels, DPO series and flags are not
            // included; only the series built from them are output.
            return new FormulaPackage(new FormulaData[] {Total,TotalA,track1_AR50,track2_AR50,AF_Color_Green_AR50,AF_Color_Red_AR50,track1_AR45,track2_AR45,AF_Color_Green_AR45,AF_Color_Red_AR45,track1_AR40,track2_AR40,AF_Color_Green_AR40,AF_Color_Red_AR40,track1_AR35,track2_AR35,AF_Color_Green_AR35,AF_Color_Red_AR35,track1_AR30,track2_AR30,AF_Color_Green_AR30,AF_Color_Red_AR30,track1_AR25,track2_AR25,AF_Color_Green_AR25,AF_Color_Red_AR25,track1_AR20,track2_AR20,AF_Color_Green_AR20,AF_Color_Red_AR20,track1_AR15,track2_AR15,AF_Color_Green_AR15,AF_Color_Red_AR15,track1_AR10,track2_AR10,AF_Color_Green_AR10,AF_Color_Red_AR10,track1_AR5,track2_AR5,AF_Color_Green_AR5,AF_Color_Red_AR5}, "");
        }

        /// <summary>
        /// Name returned to the host for this formula.
        /// </summary>
        public override string LongName {
            get { return "Bands"; }
        }

        /// <summary>
        /// Returns an empty description string.
        /// </summary>
        public override string Description {
            get { return ""; }
        }
    }
}
