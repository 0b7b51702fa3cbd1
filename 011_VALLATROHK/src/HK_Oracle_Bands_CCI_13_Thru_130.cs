/*
 * Draws ten stacked rows, each showing whether the typical price is at or above its own moving
 * average for one of ten lookbacks, from 13 to 130 bars in steps of 13. Run first derives eleven
 * evenly spaced levels from 110 down to 0, then computes one 0/1 flag per lookback from a
 * CCI-style ratio. The flags are summed into a 0–100 score, which also gets a 3-bar average. Each
 * flag then decides how its pair of track lines and its two conditional fills are drawn between
 * two neighbouring levels. Everything is built in one pass, and the returned array fixes the order
 * of the output series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute files this formula under the "HK" user category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_13_Thru_130 : FormulaBase
    {
        public HK_Oracle_Bands_CCI_13_Thru_130() : base() { }

        /// <summary>
        /// The provider is assigned before any series is built; every value after that is a
        /// whole-series expression, not a per-bar loop.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;

            // These three constants set the level grid: BandWidth = (110 - 0) / 11 = 10.
            FormulaData width = 11d; width.Name = "width";
            FormulaData lowest = 0d; lowest.Name = "lowest";
            FormulaData highest = 110d; highest.Name = "highest";

            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // The chain subtracts BandWidth eleven times, so band1 = 100, band2 = 90, down to
            // band11 = 0. That gives eleven levels bounding ten rows of height 10. band11 lands
            // exactly on lowest only while width equals the number of bands.
            var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Typical price is the mean of high, low and close for each bar.
            var TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";

            // The denominator .015 × AVEDEV is never negative, so whenever the deviation is above
            // zero the ratio's sign follows TYP − MA. The flag is therefore 1 when TYP is at or
            // above its 13-bar average. The ten lookbacks are 13 × k for k = 1 to 10, while the A
            // names step by 5.
            var A5 = IF(((TYP - MA(TYP, 13)) / (.015 * AVEDEV(TYP, 13))) >= 0, 1, 0); A5.Name = "A5";
            var A10 = IF(((TYP - MA(TYP, 26)) / (.015 * AVEDEV(TYP, 26))) >= 0, 1, 0); A10.Name = "A10";
            var A15 = IF(((TYP - MA(TYP, 39)) / (.015 * AVEDEV(TYP, 39))) >= 0, 1, 0); A15.Name = "A15";
            var A20 = IF(((TYP - MA(TYP, 52)) / (.015 * AVEDEV(TYP, 52))) >= 0, 1, 0); A20.Name = "A20";
            var A25 = IF(((TYP - MA(TYP, 65)) / (.015 * AVEDEV(TYP, 65))) >= 0, 1, 0); A25.Name = "A25";
            var A30 = IF(((TYP - MA(TYP, 78)) / (.015 * AVEDEV(TYP, 78))) >= 0, 1, 0); A30.Name = "A30";
            var A35 = IF(((TYP - MA(TYP, 91)) / (.015 * AVEDEV(TYP, 91))) >= 0, 1, 0); A35.Name = "A35";
            var A40 = IF(((TYP - MA(TYP, 104)) / (.015 * AVEDEV(TYP, 104))) >= 0, 1, 0); A40.Name = "A40";
            var A45 = IF(((TYP - MA(TYP, 117)) / (.015 * AVEDEV(TYP, 117))) >= 0, 1, 0); A45.Name = "A45";
            var A50 = IF(((TYP - MA(TYP, 130)) / (.015 * AVEDEV(TYP, 130))) >= 0, 1, 0); A50.Name = "A50";

            // Total counts the set flags and scales by 10. For example, seven flags at 1 give 70,
            // so the range is 0 to 100.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs($"width3,ColorBlack");
            // TotalA smooths Total over three bars. For example, Totals of 70, 80 and 90 give 80.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs($"Width3,ColorRed");

            // The longest lookback, A50, takes the top row between band1 and band2 (100 and 90).
            // Each shorter lookback sits one row lower, down to A5 between band10 and band11 (10
            // and 0). When the flag is 1, track1 is the upper level and track2 the lower; when it
            // is 0 they swap, so the pair always spans the same row.
            var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs($"width2,ColorBlack");
            var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs($"width2,ColorBlack");
            // Brush1 fills between the tracks only on bars where the flag is 1, and Brush0 only
            // where it is 0. Because the flag is always exactly 0 or 1, one of the two fills
            // covers each bar of the row. Both fills carry the extendLR attribute.
            var Brush1_50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); Brush1_50.SetAttrs($"extendLR,Brush#70008000");
            var Brush0_50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); Brush0_50.SetAttrs($"extendLR,Brush#70800000");

            // Same pattern as the A50 row, one row down: band2 to band3 (90 to 80) for the 117-bar
            // flag.
            var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs($"width2,ColorBlack");
            var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs($"width2,ColorBlack");
            var Brush1_45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); Brush1_45.SetAttrs($"extendLR,Brush#70008000");
            var Brush0_45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); Brush0_45.SetAttrs($"extendLR,Brush#70800000");

            var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs($"width2,ColorBlack");
            var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs($"width2,ColorBlack");
            var Brush1_40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); Brush1_40.SetAttrs($"extendLR,Brush#70008000");
            var Brush0_40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); Brush0_40.SetAttrs($"extendLR,Brush#70800000");

            var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs($"width2,ColorBlack");
            var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs($"width2,ColorBlack");
            var Brush1_35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); Brush1_35.SetAttrs($"extendLR,Brush#70008000");
            var Brush0_35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); Brush0_35.SetAttrs($"extendLR,Brush#70800000");

            var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs($"width2,ColorBlack");
            var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs($"width2,ColorBlack");
            var Brush1_30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); Brush1_30.SetAttrs($"extendLR,Brush#70008000");
            var Brush0_30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); Brush0_30.SetAttrs($"extendLR,Brush#70800000");

            // Row six from the top, band6 to band7 (50 to 40), is driven by the 65-bar flag.
            var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs($"width2,ColorBlack");
            var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs($"width2,ColorBlack");
            var Brush1_25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); Brush1_25.SetAttrs($"extendLR,Brush#70008000");
            var Brush0_25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); Brush0_25.SetAttrs($"extendLR,Brush#70800000");

            var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs($"width2,ColorBlack");
            var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs($"width2,ColorBlack");
            var Brush1_20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); Brush1_20.SetAttrs($"extendLR,Brush#70008000");
            var Brush0_20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); Brush0_20.SetAttrs($"extendLR,Brush#70800000");

            var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs($"width2,ColorBlack");
            var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs($"width2,ColorBlack");
            var Brush1_15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); Brush1_15.SetAttrs($"extendLR,Brush#70008000");
            var Brush0_15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); Brush0_15.SetAttrs($"extendLR,Brush#70800000");

            var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs($"width2,ColorBlack");
            var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs($"width2,ColorBlack");
            var Brush1_10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); Brush1_10.SetAttrs($"extendLR,Brush#70008000");
            var Brush0_10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); Brush0_10.SetAttrs($"extendLR,Brush#70800000");

            // The bottom row, band10 to band11 (10 to 0), is driven by the shortest lookback, 13
            // bars.
            var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs($"width2,ColorBlack");
            var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs($"width2,ColorBlack");
            var Brush1_5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); Brush1_5.SetAttrs($"extendLR,Brush#70008000");
            var Brush0_5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); Brush0_5.SetAttrs($"extendLR,Brush#70800000");

            // Text display is switched off for all twenty track series; Total, TotalA and the
            // fills are left as they are.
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

            // Output order is Total and TotalA first, then for each row from the top: track1,
            // track2, Brush1, Brush0. The band levels and A flags are not in the array; they reach
            // the output only through the series built from them.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, Brush1_50, Brush0_50, track1_AR45, track2_AR45, Brush1_45, Brush0_45, track1_AR40, track2_AR40, Brush1_40, Brush0_40, track1_AR35, track2_AR35, Brush1_35, Brush0_35, track1_AR30, track2_AR30, Brush1_30, Brush0_30, track1_AR25, track2_AR25, Brush1_25, Brush0_25, track1_AR20, track2_AR20, Brush1_20, Brush0_20, track1_AR15, track2_AR15, Brush1_15, Brush0_15, track1_AR10, track2_AR10, Brush1_10, Brush0_10, track1_AR5, track2_AR5, Brush1_5, Brush0_5 }, "");
        }

        /// <summary>
        /// The display name is "Bands", and the description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
