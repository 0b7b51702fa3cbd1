/*
 * Builds a chart indicator from ten EMA periods, 11 to 110 in steps of 11. For each period it
 * checks whether the smoothed percent gap between the close and that EMA is non-negative, and
 * turns the answer into a 1 or 0 flag. The flags feed two kinds of output. Total is their sum
 * scaled to 0..100, with a 3-bar average beside it. The rest is ten stacked 10-unit strips on a
 * fixed 0..100 grid, one strip per period with the longest on top, each filled with one of two
 * brushes according to its flag. Run builds every series in one pass, and LongName and Description
 * supply the labels.
 */
using System;

using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the indicator in the HK user category.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_11_thru_110 : FormulaBase
    {
        public HK_Oracle_Bands_Pct_Abstand_11_thru_110() { }


        /// <summary>
        /// Every series is built from the price data on each call. The returned package lists Total
        /// and TotalA first, then, for each strip from top to bottom, its two track lines and its
        /// two fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is computed, so that C and the functions below work on the
            // provider passed in.
            this.DataProvider = DP;

            // These three grid constants fix the strip layout: 11 steps spanning 0 to 110.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // BandWidth is (110 - 0) / 11 = 10, the height of one strip.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band steps down one BandWidth from the one above: band1 = 100, band2 = 90, and
            // so on to band11 = 0. The eleven lines bound ten strips, and no band sits at highest
            // (110).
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
            // band11 = 110 - 11 * 10 = 0 lands exactly on lowest only because the range divides
            // evenly into width steps. Changing width, lowest or highest moves every band line and
            // the strips built on them.
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // pct change
            FormulaData A5 = IF(EMA((C - EMA(C, 11)) * 100 / C, 3) >= 0, 1, 0); A5.Name = "A5";
            // Each flag takes the close's percent distance from its EMA, (C - EMA) * 100 / C,
            // smooths it with a 3-bar EMA, and yields 1 when the result is at or above zero, else
            // 0. A close sitting exactly on its EMA therefore counts as 1. The EMA period is the
            // number in the name divided by 5, times 11, so A10 uses 22 and A50 uses 110.
            FormulaData A10 = IF(EMA((C - EMA(C, 22)) * 100 / C, 3) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA((C - EMA(C, 33)) * 100 / C, 3) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA((C - EMA(C, 44)) * 100 / C, 3) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA((C - EMA(C, 55)) * 100 / C, 3) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA((C - EMA(C, 66)) * 100 / C, 3) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA((C - EMA(C, 77)) * 100 / C, 3) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA((C - EMA(C, 88)) * 100 / C, 3) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA((C - EMA(C, 99)) * 100 / C, 3) >= 0, 1, 0); A45.Name = "A45";
            // A50 uses the longest EMA, 110 bars, and drives the top strip.
            FormulaData A50 = IF(EMA((C - EMA(C, 110)) * 100 / C, 3) >= 0, 1, 0); A50.Name = "A50";

            // Total counts the flags that are 1 and multiplies by 10, giving 0 to 100 in steps of
            // 10. For example, six positive flags give 60, which falls on band5 of the same scale.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a 3-bar simple average of Total, so it can fall between the 10-unit steps.
            // For example, values of 60, 60 and 70 average to about 66.7.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // track1_AR & track2_AR
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            // For each period the two tracks hold the strip's upper and lower band lines, and they
            // trade places when the flag is 0. A50's strip runs from band1 to band2, that is 100
            // to 90.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The up and dn fills span the same two tracks under opposite conditions on the flag.
            // At any bar exactly one of the two conditions is true, and that fill's brush is the
            // one tied to the strip there.
            FormulaData up101 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); up101.SetAttrs("Brush#70008000");
            FormulaData dn101 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); dn101.SetAttrs("Brush#70800000");
            // The same pattern repeats one strip lower for each shorter period: A45 on 90 to 80,
            // A40 on 80 to 70, and so on downward.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData up91 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); up91.SetAttrs("Brush#70008000");
            FormulaData dn91 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); dn91.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData up81 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); up81.SetAttrs("Brush#70008000");
            FormulaData dn81 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); dn81.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData up71 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); up71.SetAttrs("Brush#70008000");
            FormulaData dn71 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); dn71.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData up61 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); up61.SetAttrs("Brush#70008000");
            FormulaData dn61 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); dn61.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData up51 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); up51.SetAttrs("Brush#70008000");
            FormulaData dn51 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); dn51.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData up41 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); up41.SetAttrs("Brush#70008000");
            FormulaData dn41 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); dn41.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData up31 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); up31.SetAttrs("Brush#70008000");
            FormulaData dn31 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); dn31.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData up21 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); up21.SetAttrs("Brush#70008000");
            FormulaData dn21 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); dn21.SetAttrs("Brush#70800000");
            // A5, the shortest period at 11 bars, takes the bottom strip, band10 to band11 (10 to
            // 0).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData up11 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); up11.SetAttrs("Brush#70008000");
            FormulaData dn11 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); dn11.SetAttrs("Brush#70800000");


            // Called for all twenty track lines, paired strip by strip. Total and TotalA are not
            // passed here.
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


            // The order of this array is the order of the outputs: the two Total series, then the
            // tracks and fills from the top strip (A50) down to the bottom (A5). Band1 to band11,
            // BandWidth and the flags themselves are used only to build these series and are not
            // returned.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, up101, dn101, track1_AR45, track2_AR45, up91, dn91, track1_AR40, track2_AR40, up81, dn81, track1_AR35, track2_AR35, up71, dn71, track1_AR30, track2_AR30, up61, dn61, track1_AR25, track2_AR25, up51, dn51, track1_AR20, track2_AR20, up41, dn41, track1_AR15, track2_AR15, up31, dn31, track1_AR10, track2_AR10, up21, dn21, track1_AR5, track2_AR5, up11, dn11 }, "");
        }


        /// <summary>
        /// Name shown for the indicator.
        /// </summary>
        public override String LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// The indicator supplies an empty description.
        /// </summary>
        public override String Description
        {
            get { return ""; }
        }
    }
}
