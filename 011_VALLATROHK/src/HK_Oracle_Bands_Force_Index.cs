/*
 * Builds a chart indicator that turns a volume-weighted price change into seven on/off signals and
 * draws them as stacked coloured lanes plus a summary line. Run fixes eight equal bands below a
 * constant top of 114.24, then computes volume times the close-to-close change. It smooths that
 * value with exponential averages of seven lengths and scores each average as 1 when it is at
 * least zero. The scores sum into Total and its three-bar average. Each score also picks the order
 * of two track lines between a pair of adjacent bands, and which of two fill brushes paints the
 * lane between them.
 */
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places this indicator under the LANDERA category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index : FormulaBase
    {
        public HK_Oracle_Bands_Force_Index()
        {}
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, because the volume and close
            // series used below are read after this assignment.
            DataProvider = DP;
            // The band count and range are fixed constants, not user inputs, so rescaling the
            // chart means editing these three values; the numbers in the band comments follow from
            // them.
            FormulaData width = 8; width.Name = "width";
            FormulaData lowest = 0.00; lowest.Name = "lowest";
            FormulaData highest = 114.24; highest.Name = "highest";

            // X5: (顶点（114.24）-底点（0.00）)/8 = 14.28
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // X6: 由顶向下
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; // X6 = 99.96
            // Each band steps down by BandWidth, so band8 lands exactly on lowest; the top strip
            // from highest (114.24) to band1 (99.96) gets no lane.
            band1.SetAttrs("Width2,ColorBlack");

            // X7
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; // X7 = 85.68
            band2.SetAttrs("Width2,ColorBlack");

            // X8
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; // X8 = 71.4
            band3.SetAttrs("Width2,ColorBlack");

            // X9
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; // X9 = 57.12
            band4.SetAttrs("Width2,ColorBlack");

            // X10
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; // X10 = 42.84
            band5.SetAttrs("Width2,ColorBlack");

            // X11
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; // X11 = 28.56
            band6.SetAttrs("Width2,ColorBlack");

            // X12
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; // X12 = 14.28
            band7.SetAttrs("Width2,ColorBlack");

            // X13
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; // X13 = 0.00
            band8.SetAttrs("Width2,ColorBlack");

            // X14
            FormulaData RAW = V * (C - REF(C, 1)); RAW.Name = "RAW";

            // X15, AR<x>
            FormulaData A3 = IF(EMA(RAW, 3) >= 0, 1, 0); A3.Name = "A3";
            // Each flag is 0 or 1, and an average of exactly zero scores 1, so a flat stretch
            // counts as non-negative.
            FormulaData A5 = IF(EMA(RAW, 5) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A8 = IF(EMA(RAW, 8) >= 0, 1, 0); A8.Name = "A8";
            FormulaData A13 = IF(EMA(RAW, 13) >= 0, 1, 0); A13.Name = "A13";
            FormulaData A21 = IF(EMA(RAW, 21) >= 0, 1, 0); A21.Name = "A21";
            FormulaData A34 = IF(EMA(RAW, 34) >= 0, 1, 0); A34.Name = "A34";
            FormulaData A55 = IF(EMA(RAW, 55) >= 0, 1, 0); A55.Name = "A55";

            // Y5
            FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 12.5; Total.Name = "Total";
            // Seven flags times 12.5 give 0 to 87.5 in steps of 12.5; for example, four
            // non-negative averages give 4 × 12.5 = 50, which stays below band1.
            Total.SetAttrs("Width2,ColorBlack");

            // Y17
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            // A three-bar simple average of the stepwise Total, drawn in a different colour so
            // both lines can be told apart.
            TotalA.SetAttrs("Width2,ColorRed");

            // Arrows <x>
            // track 1, track 2, Fill Region
            FormulaData track1_AR3 = IF(A3 == 1, band1, band2); track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");

            // When A3 is 1, track1 is on band1 (99.96) and track2 on band2 (85.68); when it is 0
            // they swap, so the lane always spans the same two bands and only the edge order
            // changes.
            FormulaData track2_AR3 = IF(A3 == 1, band2, band1); track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("Width2,ColorBlack");

            // A = 1
            FormulaData AR3_1_fillrgn = FILLRGN(A3 == 1, track1_AR3,track2_AR3);
            // A3 is either 1 or 0 on every bar, so exactly one of these two fills applies, and the
            // brush shows the sign of the 3-bar average.
            AR3_1_fillrgn.SetAttrs("ExpandLR,Brush#70008000");
            // A = 0
            FormulaData AR3_0_fillrgn = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            AR3_0_fillrgn.SetAttrs("ExpandLLR,Brush#70800000");


            // The same track-and-fill pattern repeats one band lower for each longer average, so
            // the shortest average is the top lane and the longest the bottom one.
            FormulaData track1_AR5 = IF(A5 == 1, band2, band3); track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("Width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band3, band2); track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("Width2,ColorBlack");

            // A5=1
            FormulaData AR5_1_fillrgn = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AR5_1_fillrgn.SetAttrs("ExpandLR,Brush#70008000");
            // A5=0
            FormulaData AR5_0_fillrgn = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AR5_0_fillrgn.SetAttrs("ExpandLR,Brush#70800000");


            FormulaData track1_AR8 = IF(A8 == 1, band3, band4); track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR8 = IF(A8 == 1, band4, band3); track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("Width2,ColorBlack");

            // A8 = 1
            FormulaData AR8_1_fillrgn = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            AR8_1_fillrgn.SetAttrs("ExpandLR,Brush#70008000");
            // A8 = 0
            FormulaData AR8_0_fillrgn = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            AR8_0_fillrgn.SetAttrs("ExpandLR,Brush#70800000");


            FormulaData track1_AR13 = IF(A13 == 1, band4, band5); track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("Width2,ColorBlack");

            FormulaData track2_AR13 = IF(A13 == 1, band5, band4); track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("Width2,ColorBlack");

            // A13 = 1
            FormulaData AR13_1_fillrgn = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            AR13_1_fillrgn.SetAttrs("ExpandLR,Brush#70008000");
            // A13 = 0
            FormulaData AR13_0_fillrgn = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            AR13_0_fillrgn.SetAttrs("ExpandLR,Brush#70800000");


            FormulaData track1_AR21 = IF(A21 == 1, band5, band6); track1_AR21.Name = "track1_AR21";
            track1_AR21.SetAttrs("Width2,ColorBlack");

            FormulaData track2_AR21 = IF(A21 == 1, band6, band5); track2_AR21.Name = "track2_AR21";
            track2_AR21.SetAttrs("Width2,ColorBlack");

            // The fill for A21 = 1 covers the lane between band5 (42.84) and band6 (28.56).
            FormulaData AR21_1_fillrgn = FILLRGN(A21 == 1, track1_AR21, track2_AR21);
            AR21_1_fillrgn.SetAttrs("ExpandLR,Brush#70008000");

            FormulaData AR21_0_fillrgn = FILLRGN(A21 == 0, track1_AR21, track2_AR21);
            AR21_0_fillrgn.SetAttrs("ExpandLR,Brush#70800000");


            FormulaData track1_AR34 = IF(A34 == 1, band6, band7); track1_AR34.Name = "track1_AR34";
            track1_AR34.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR34 = IF(A34 == 1, band7, band6); track2_AR34.Name = "track2_AR34";
            track2_AR34.SetAttrs("width2,ColorBlack");

            FormulaData AR34_1_fillrgn = FILLRGN(A34 == 1, track1_AR34, track2_AR34);
            AR34_1_fillrgn.SetAttrs("ExpandLR,Brush#70008000");
            
            FormulaData AR34_0_fillrgn = FILLRGN(A34 == 0, track1_AR34, track2_AR34);
            AR34_0_fillrgn.SetAttrs("ExpandLR,Brush#70800000");


            // A55 takes the bottom lane, whose lower edge band8 equals lowest (0.00).
            FormulaData track1_AR55 = IF(A55 == 1, band7, band8); track1_AR55.Name = "track1_AR55";
            track1_AR55.SetAttrs("Width2,ColorBlack");

            FormulaData track2_AR55 = IF(A55 == 1, band8, band7); track2_AR55.Name = "track2_AR55";
            track2_AR55.SetAttrs("width2,ColorBlack");

            FormulaData AR55_1_fillrgn = FILLRGN(A55 == 1, track1_AR55, track2_AR55);
            AR55_1_fillrgn.SetAttrs("ExpandLR,Brush#70008000");

            FormulaData AR55_0_fillrgn = FILLRGN(A55 == 0, track1_AR55, track2_AR55);
            AR55_0_fillrgn.SetAttrs("ExpandLR,Brush#70800000");


            // Turns text display off for each of the fourteen track series; Total and TotalA are
            // left out of this list.
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR21, false);
            SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR34, false);
            SETTEXTVISIBLE(track2_AR34, false);
            SETTEXTVISIBLE(track1_AR55, false);
            SETTEXTVISIBLE(track2_AR55, false);

            // Returns thirty series: Total and TotalA, then four per lane from the top lane down.
            // The bands and flags are computed but enter the package only through the tracks and
            // fills.
            return new FormulaPackage(
            new []
            {
                Total, TotalA,
                track1_AR3, track2_AR3, AR3_1_fillrgn, AR3_0_fillrgn,
                track1_AR5, track2_AR5, AR5_1_fillrgn, AR5_0_fillrgn,
                track1_AR8, track2_AR8, AR8_1_fillrgn, AR8_0_fillrgn,
                track1_AR13, track2_AR13, AR13_1_fillrgn, AR13_0_fillrgn,
                track1_AR21, track2_AR21, AR21_1_fillrgn, AR21_0_fillrgn,
                track1_AR34, track2_AR34, AR34_1_fillrgn, AR34_0_fillrgn,
                track1_AR55, track2_AR55, AR55_1_fillrgn, AR55_0_fillrgn
            }, "");
        }

        /// <summary>
        /// The name shown for the indicator; its description is empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";
    }
}
