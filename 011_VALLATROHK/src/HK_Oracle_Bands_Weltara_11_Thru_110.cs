/*
 * Draws a ten-strip chart from one price and volume measure: each bar's close-to-close change is
 * scaled by its two-bar high-low range and weighted by average volume. That measure is smoothed
 * with exponential averages of 11, 22, … 110 bars, and each average gives a 1 when it is at or
 * above zero. The flags are summed into a 0–100 score (Total) and a 3-bar average of it. Each flag
 * also picks the fill brush of its own 10-unit strip. Strips are stacked from 0 to 100, with the
 * 110-bar flag at the top.
 */
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class whose only work is in Run; every series is rebuilt on each call from the
    /// provider passed in, and no state is kept between calls.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_11_Thru_110 : JalveVel.Edge.Scripting.FormulaBase
    {

        public HK_Oracle_Bands_Weltara_11_Thru_110()
        {
        }

        /// <summary>
        /// Builds all series in one pass, in dependency order: band levels, raw measure A, the ten
        /// flags, the score and its average, then each flag's two track lines and two fill regions.
        /// Returns them in a FormulaPackage.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stores the provider on the base before any base series (H, L, C, V) is read below.
            base.DataProvider = DP;
            JalveVel.Edge.Scripting.FormulaData width = 11; width.Name = "width";
            JalveVel.Edge.Scripting.FormulaData lowest = 0; lowest.Name = "lowest";
            JalveVel.Edge.Scripting.FormulaData highest = 110; highest.Name = "highest";
            // With the values above, BandWidth = (110 - 0) / 11 = 10, so the eleven band lines
            // fall 10 apart.
            JalveVel.Edge.Scripting.FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // band1 = 110 - 10 = 100. Each following band is 10 lower, down to band11 = 0. The
            // value 110 itself is never a band line, so the strips span 0 to 100.
            JalveVel.Edge.Scripting.FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            // Divides the one-bar change in close by the range from the higher of the two latest
            // highs to the lower of the two latest lows. It then multiplies by the average of the
            // two latest volumes. Example: close 105 after 100, two-bar high 106 and low 98 (range
            // 8), volumes 2000 and 1000 give 5 / 8 * 1500 = 937.5. A zero range yields 0 instead
            // of a division by zero.
            JalveVel.Edge.Scripting.FormulaData A = JalveVel.Edge.Scripting.FormulaBase.IF((JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 2) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 2)) == 0, 0, (base.C - JalveVel.Edge.Scripting.FormulaBase.REF(base.C, 1)) / (JalveVel.Edge.Scripting.FormulaBase.HHV(base.H, 2) - JalveVel.Edge.Scripting.FormulaBase.LLV(base.L, 2)) * (base.V + JalveVel.Edge.Scripting.FormulaBase.REF(base.V, 1)) / 2); A.Name = "A";
            // Flag is 1 when the 11-bar EMA of A is zero or positive, else 0; only the sign
            // matters, not the size.
            JalveVel.Edge.Scripting.FormulaData A5 = JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.EMA(A, 11) >= 0, 1, 0); A5.Name = "A5";
            // The remaining flags repeat this with EMA lengths of 22, 33, … 110 bars, stepping by
            // 11.
            JalveVel.Edge.Scripting.FormulaData A10 = JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.EMA(A, 22) >= 0, 1, 0); A10.Name = "A10";
            JalveVel.Edge.Scripting.FormulaData A15 = JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.EMA(A, 33) >= 0, 1, 0); A15.Name = "A15";
            JalveVel.Edge.Scripting.FormulaData A20 = JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.EMA(A, 44) >= 0, 1, 0); A20.Name = "A20";
            JalveVel.Edge.Scripting.FormulaData A25 = JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.EMA(A, 55) >= 0, 1, 0); A25.Name = "A25";
            JalveVel.Edge.Scripting.FormulaData A30 = JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.EMA(A, 66) >= 0, 1, 0); A30.Name = "A30";
            JalveVel.Edge.Scripting.FormulaData A35 = JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.EMA(A, 77) >= 0, 1, 0); A35.Name = "A35";
            JalveVel.Edge.Scripting.FormulaData A40 = JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.EMA(A, 88) >= 0, 1, 0); A40.Name = "A40";
            JalveVel.Edge.Scripting.FormulaData A45 = JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.EMA(A, 99) >= 0, 1, 0); A45.Name = "A45";
            JalveVel.Edge.Scripting.FormulaData A50 = JalveVel.Edge.Scripting.FormulaBase.IF(JalveVel.Edge.Scripting.FormulaBase.EMA(A, 110) >= 0, 1, 0); A50.Name = "A50";
            // Each flag adds 10, so Total runs from 0 to 100 in steps of 10. Example: six flags at
            // 1 give 60.
            JalveVel.Edge.Scripting.FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Averages the latest three Total values, e.g. 60, 70 and 80 give 70.
            JalveVel.Edge.Scripting.FormulaData TotalA = JalveVel.Edge.Scripting.FormulaBase.MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The 110-bar flag owns the top strip between band1 (100) and band2 (90). This line
            // holds band1 when the flag is 1 and band2 when it is 0.
            JalveVel.Edge.Scripting.FormulaData track1_AR50 = JalveVel.Edge.Scripting.FormulaBase.IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // Holds the opposite band from track1, so on every bar the two tracks together cover
            // the same strip, only in swapped order.
            JalveVel.Edge.Scripting.FormulaData track2_AR50 = JalveVel.Edge.Scripting.FormulaBase.IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills the strip between the two tracks on bars where A50 is 1, using the first
            // brush.
            JalveVel.Edge.Scripting.FormulaData region_AR50 = base.FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            region_AR50.SetAttrs("Brush#70008000");
            // Fills the same strip on bars where A50 is 0, using the second brush. Because A50 is
            // only ever 0 or 1, exactly one of the two regions applies on each bar.
            JalveVel.Edge.Scripting.FormulaData region_R50 = base.FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            region_R50.SetAttrs("Brush#70800000");
            // Same pattern one strip lower: the 99-bar flag A45 owns 90 to 80.
            JalveVel.Edge.Scripting.FormulaData track1_AR45 = JalveVel.Edge.Scripting.FormulaBase.IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR45 = JalveVel.Edge.Scripting.FormulaBase.IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData region_AR45 = base.FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            region_AR45.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData region_R45 = base.FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            region_R45.SetAttrs("Brush#70800000");
            // A40 owns 80 to 70. Each later group shifts down by one band, pairing band k with
            // band k+1.
            JalveVel.Edge.Scripting.FormulaData track1_AR40 = JalveVel.Edge.Scripting.FormulaBase.IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR40 = JalveVel.Edge.Scripting.FormulaBase.IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData region_AR40 = base.FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            region_AR40.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData region_R40 = base.FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            region_R40.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR35 = JalveVel.Edge.Scripting.FormulaBase.IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR35 = JalveVel.Edge.Scripting.FormulaBase.IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData region_AR35 = base.FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            region_AR35.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData region_R35 = base.FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            region_R35.SetAttrs("Brush#70800000");
            // A30 owns 60 to 50, the middle strip; the strip order follows the EMA length, longest
            // at the top.
            JalveVel.Edge.Scripting.FormulaData track1_AR30 = JalveVel.Edge.Scripting.FormulaBase.IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR30 = JalveVel.Edge.Scripting.FormulaBase.IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData region_AR30 = base.FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            region_AR30.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData region_R30 = base.FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            region_R30.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR25 = JalveVel.Edge.Scripting.FormulaBase.IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR25 = JalveVel.Edge.Scripting.FormulaBase.IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData region_AR25 = base.FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            region_AR25.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData region_R25 = base.FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            region_R25.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR20 = JalveVel.Edge.Scripting.FormulaBase.IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR20 = JalveVel.Edge.Scripting.FormulaBase.IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData region_AR20 = base.FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            region_AR20.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData region_R20 = base.FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            region_R20.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR15 = JalveVel.Edge.Scripting.FormulaBase.IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR15 = JalveVel.Edge.Scripting.FormulaBase.IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData region_AR15 = base.FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            region_AR15.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData region_R15 = base.FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            region_R15.SetAttrs("Brush#70800000");
            JalveVel.Edge.Scripting.FormulaData track1_AR10 = JalveVel.Edge.Scripting.FormulaBase.IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR10 = JalveVel.Edge.Scripting.FormulaBase.IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData region_AR10 = base.FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            region_AR10.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData region_R10 = base.FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            region_R10.SetAttrs("Brush#70800000");
            // The shortest average, A5 (11 bars), owns the bottom strip from band10 (10) to band11
            // (0).
            JalveVel.Edge.Scripting.FormulaData track1_AR5 = JalveVel.Edge.Scripting.FormulaBase.IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData track2_AR5 = JalveVel.Edge.Scripting.FormulaBase.IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            JalveVel.Edge.Scripting.FormulaData region_AR5 = base.FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            region_AR5.SetAttrs("Brush#70008000");
            JalveVel.Edge.Scripting.FormulaData region_R5 = base.FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            region_R5.SetAttrs("Brush#70800000");
            // Switches text visibility off for all twenty track series, one call per series.
            // Total, TotalA and the region series are not passed here.
            base.SETTEXTVISIBLE(track1_AR5, false);
            base.SETTEXTVISIBLE(track2_AR5, false);
            base.SETTEXTVISIBLE(track1_AR10, false);
            base.SETTEXTVISIBLE(track2_AR10, false);
            base.SETTEXTVISIBLE(track1_AR15, false);
            base.SETTEXTVISIBLE(track2_AR15, false);
            base.SETTEXTVISIBLE(track1_AR20, false);
            base.SETTEXTVISIBLE(track2_AR20, false);
            base.SETTEXTVISIBLE(track1_AR25, false);
            base.SETTEXTVISIBLE(track2_AR25, false);
            base.SETTEXTVISIBLE(track1_AR30, false);
            base.SETTEXTVISIBLE(track2_AR30, false);
            base.SETTEXTVISIBLE(track1_AR35, false);
            base.SETTEXTVISIBLE(track2_AR35, false);
            base.SETTEXTVISIBLE(track1_AR40, false);
            base.SETTEXTVISIBLE(track2_AR40, false);
            base.SETTEXTVISIBLE(track1_AR45, false);
            base.SETTEXTVISIBLE(track2_AR45, false);
            base.SETTEXTVISIBLE(track1_AR50, false);
            base.SETTEXTVISIBLE(track2_AR50, false);
            // The package holds 42 series: Total and TotalA first, then four per flag from A50
            // down to A5. Each group of four is track1, track2, the region for flag 1, then the
            // region for flag 0. The band series and A are not included.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, region_AR50, region_R50,
                track1_AR45, track2_AR45, region_AR45, region_R45, track1_AR40, track2_AR40, region_AR40, region_R40, track1_AR35,
                track2_AR35, region_AR35, region_R35, track1_AR30, track2_AR30, region_AR30, region_R30, track1_AR25, track2_AR25, region_AR25, region_R25,
                track1_AR20, track2_AR20, region_AR20, region_R20, track1_AR15, track2_AR15, region_AR15, region_R15, track1_AR10, track2_AR10, region_AR10, region_R10,
                track1_AR5, track2_AR5, region_AR5, region_R5
            }, "");
        }

        /// <summary>
        /// Display name returned as a fixed string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Returns an empty description.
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
