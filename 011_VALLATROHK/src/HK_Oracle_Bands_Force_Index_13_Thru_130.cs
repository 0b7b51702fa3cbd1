/*
 * Builds a ten-row chart indicator from a volume-weighted price change. The bar-to-bar change in
 * close is multiplied by volume and smoothed by exponential averages of 13 to 130 bars, in steps
 * of 13. Each average becomes a flag: 1 when it is zero or above, 0 when below. The ten flags are
 * summed into a 0–100 score with a 3-bar average line. Each flag also drives one horizontal strip
 * on a fixed 0–100 grid, filled with one of two brushes depending on its value. All the work
 * happens in Run, which returns every plotted series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    // ReSharper disable once InconsistentNaming
    public class HK_Oracle_Bands_Force_Index_13_Thru_130 : FormulaBase
    {
        public HK_Oracle_Bands_Force_Index_13_Thru_130()
        {
        }

        /// <summary>
        /// Computes everything in a single pass over whole series. Every value below is derived
        /// from the provider passed in, and nothing else is stored on the instance.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, ahead of every calculation below that reads V or C.
            DataProvider = DP;

            // Raw force per bar is volume times the change in close from the previous bar.
            // Example: a close of 50 after 48 on volume 1,000 gives 2,000, and a fall to 46 on the
            // same volume gives -2,000.
            var RAW = V * (C - REF(C, 1));
            RAW.Name = "RAW";

            // Each flag is 1 when the smoothed force is zero or positive and 0 otherwise, so an
            // average of exactly 0 counts as 1. The periods run 13, 26, 39 and so on up to 130,
            // each 13 more than the last.
            var A5 = IF(EMA(RAW, 13) >= 0, 1, 0);
            A5.Name = "A5";

            var A10 = IF(EMA(RAW, 26) >= 0, 1, 0);
            A10.Name = "A10";

            var A15 = IF(EMA(RAW, 39) >= 0, 1, 0);
            A15.Name = "A15";

            var A20 = IF(EMA(RAW, 52) >= 0, 1, 0);
            A20.Name = "A20";

            var A25 = IF(EMA(RAW, 65) >= 0, 1, 0);
            A25.Name = "A25";

            var A30 = IF(EMA(RAW, 78) >= 0, 1, 0);
            A30.Name = "A30";

            var A35 = IF(EMA(RAW, 91) >= 0, 1, 0);
            A35.Name = "A35";

            var A40 = IF(EMA(RAW, 104) >= 0, 1, 0);
            A40.Name = "A40";

            var A45 = IF(EMA(RAW, 117) >= 0, 1, 0);
            A45.Name = "A45";

            var A50 = IF(EMA(RAW, 130) >= 0, 1, 0);
            A50.Name = "A50";

            // The score runs from 0 to 100 in steps of 10, and each nonnegative average adds 10.
            // Example: seven flags at 1 and three at 0 give 7 * 10 = 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Three-bar simple average of the score, so it lags Total and can fall between the
            // steps of 10. Example: 60, 70, 70 gives about 66.67.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // These grid constants are fixed, not taken from the data. Eleven steps across 0 to
            // 110 give BandWidth = (110 - 0) / 11 = 10.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";
            
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // The bands step down by 10 from 100: band1 = 100, band2 = 90, down to band10 = 10 and
            // band11 = 0. Each adjacent pair bounds one strip, and each strip is assigned to
            // exactly one flag below. Total's 0–100 range therefore lies across the whole stack of
            // strips.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            
            // This is the strip for the 130-bar flag, the top row from 100 to 90. When the flag is
            // 1, track1 is the upper band and track2 the lower. When it is 0 they swap, so the
            // pair always spans the same strip and only which line is which changes.
            var track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            
            var track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            
            // Both fills use the same two tracks but opposite conditions. Since the flag is only
            // ever 1 or 0, each bar gets exactly one brush for this strip: the first when the flag
            // is 1, the second when it is 0.
            var LongFillAR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            LongFillAR50.SetAttrs("Brush#70008000");

            var ShortFillAR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            ShortFillAR50.SetAttrs("Brush#70800000");
            
            // The same pattern repeats one row lower for each shorter period. The 117-bar flag
            // fills 90 to 80, and so on, so longer averages sit higher on the chart. Changing a
            // band pairing here moves a flag to a different row.
            var track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            
            var track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            
            var LongFillAR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            LongFillAR45.SetAttrs("Brush#70008000");

            var ShortFillAR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            ShortFillAR45.SetAttrs("Brush#70800000");
            
            var track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            
            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            
            var LongFillAR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            LongFillAR40.SetAttrs("Brush#70008000");

            var ShortFillAR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            ShortFillAR40.SetAttrs("Brush#70800000");
            
            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            
            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            
            var LongFillAR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            LongFillAR35.SetAttrs("Brush#70008000");

            var ShortFillAR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            ShortFillAR35.SetAttrs("Brush#70800000");
            
            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            
            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            
            var LongFillAR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            LongFillAR30.SetAttrs("Brush#70008000");

            var ShortFillAR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            ShortFillAR30.SetAttrs("Brush#70800000");
            
            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            
            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            
            var LongFillAR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            LongFillAR25.SetAttrs("Brush#70008000");

            var ShortFillAR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            ShortFillAR25.SetAttrs("Brush#70800000");
            
            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            
            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            
            var LongFillAR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            LongFillAR20.SetAttrs("Brush#70008000");

            var ShortFillAR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            ShortFillAR20.SetAttrs("Brush#70800000");
            
            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            
            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            
            var LongFillAR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            LongFillAR15.SetAttrs("Brush#70008000");

            var ShortFillAR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            ShortFillAR15.SetAttrs("Brush#70800000");
            
            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            
            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            
            var LongFillAR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            LongFillAR10.SetAttrs("Brush#70008000");

            var ShortFillAR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            ShortFillAR10.SetAttrs("Brush#70800000");
            
            // This is the bottom row, from 10 to 0, driven by the shortest 13-bar average. band11
            // is used only here.
            var track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            
            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            
            var LongFillAR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            LongFillAR5.SetAttrs("Brush#70008000");

            var ShortFillAR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            ShortFillAR5.SetAttrs("Brush#70800000");
            


            // Text display is turned off for all twenty track lines. The fills and the two score
            // lines are not passed to this call.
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

            // The package lists the two score lines first. Then come the rows from the top
            // (130-bar) strip down to the bottom (13-bar) strip, each as its two tracks followed
            // by its two fills. Only Total and TotalA carry the score; the tracks and fills hold
            // grid positions, not data values.
            return new FormulaPackage(new FormulaData[] {
                    Total, TotalA,
                    track1_AR50, track2_AR50, LongFillAR50, ShortFillAR50,
                    track1_AR45, track2_AR45, LongFillAR45, ShortFillAR45,
                    track1_AR40, track2_AR40, LongFillAR40, ShortFillAR40,
                    track1_AR35, track2_AR35, LongFillAR35, ShortFillAR35,
                    track1_AR30, track2_AR30, LongFillAR30, ShortFillAR30,
                    track1_AR25, track2_AR25, LongFillAR25, ShortFillAR25,
                    track1_AR20, track2_AR20, LongFillAR20, ShortFillAR20,
                    track1_AR15, track2_AR15, LongFillAR15, ShortFillAR15,
                    track1_AR10, track2_AR10, LongFillAR10, ShortFillAR10,
                    track1_AR5, track2_AR5, LongFillAR5, ShortFillAR5}, "");
        }

        /// <summary>
        /// Display name returned to the host, much shorter than the class name; Description below
        /// is left empty.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
