/*
 * Builds a chart formula that scores seven EMA-based oscillators of V against a ladder of
 * horizontal bands. Run computes each oscillator as the percent gap between EMAs of consecutive
 * Fibonacci periods and turns each one into a 0/1 flag. It sums the flags into a scaled Total,
 * which is also passed through MA(Total, 3). Each flag also decides how its pair of track lines
 * sits on two adjacent bands, and two fills with opposite conditions shade that row. All of the
 * work happens in one pass inside Run, and the returned package holds only the totals, tracks and
 * fills.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
 
	public class HK_Oracle_Bands_PVO_v1 : FormulaBase
    {
        public HK_Oracle_Bands_PVO_v1()
            : base()
        {
        }

        /// <summary>
        /// Each call rebuilds every series from DP. Nothing computed here is kept between calls
        /// apart from the DataProvider assignment.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
          

            // Stores DP on the base class first, so every series below is computed after this
            // assignment.
            DataProvider = DP;

            // Each PVO is the EMA of the shorter period minus the EMA of the next Fibonacci
            // period, divided by the shorter EMA and multiplied by 100. For example, EMA(V,3)=110
            // and EMA(V,5)=100 give (110-100)/110*100 ≈ 9.09.
            FormulaData PVO3 = (EMA(V, 3) - EMA(V, 5)) / EMA(V, 3) * 100; PVO3.Name = "PVO3";
            FormulaData PVO5 = (EMA(V, 5) - EMA(V, 8)) / EMA(V, 5) * 100; PVO5.Name = "PVO5";
            FormulaData PVO8 = (EMA(V, 8) - EMA(V, 13)) / EMA(V, 8) * 100; PVO8.Name = "PVO8";
            FormulaData PVO13 = (EMA(V, 13) - EMA(V, 21)) / EMA(V, 13) * 100; PVO13.Name = "PVO13";
            FormulaData PVO21 = (EMA(V, 21) - EMA(V, 34)) / EMA(V, 21) * 100; PVO21.Name = "PVO21";
            FormulaData PVO34 = (EMA(V, 34) - EMA(V, 55)) / EMA(V, 34) * 100; PVO34.Name = "PVO34";
            FormulaData PVO55 = (EMA(V, 55) - EMA(V, 89)) / EMA(V, 55) * 100; PVO55.Name = "PVO55";


            // With width 8, lowest 0 and highest 114.24, BandWidth comes to 14.28. The bands then
            // step down 99.96, 85.68, 71.40, 57.12, 42.84, 28.56, 14.28 and 0. band8 lands exactly
            // on lowest because eight steps span the whole range.
            FormulaData width = 8f; width.Name = "width";
            FormulaData lowest = 0f; lowest.Name = "lowest";
            FormulaData highest = 114.24; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            /// Define Bands and Color via Attributes.

            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            // Each band is the previous band minus BandWidth, so the ladder has to be built in
            // this order. The band series feed the tracks but are not returned themselves.
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");

            /// Define IF values and PVOs

            FormulaData A3 = IF(PVO3 >= 0, 1, 0); A3.Name = "A3";
            // A flag is 1 when its PVO is zero or positive and 0 otherwise, so a PVO of exactly 0
            // still counts as 1.
            FormulaData A5 = IF(PVO5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A8 = IF(PVO8 >= 0, 1, 0); A8.Name = "A8";
            FormulaData A13 = IF(PVO13 >= 0, 1, 0); A13.Name = "A13";
            FormulaData A21 = IF(PVO21 >= 0, 1, 0); A21.Name = "A21";
            FormulaData A34 = IF(PVO34 >= 0, 1, 0); A34.Name = "A34";
            FormulaData A55 = IF(PVO55 >= 0, 1, 0); A55.Name = "A55";

            /// Calculate total of ratings and multiply by 12.5, 
            /// then compute smooth average, data oscillates between 0 & 87.5

            FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 12.5f; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Each set flag adds 12.5 to Total, so four set flags give 50 and all seven give 87.5.
            // TotalA is MA(Total, 3) and carries its own colour attribute.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            ///  Define Track1 (used for fill & color)

            FormulaData track1_AR3 = IF(A3 == 1, band1, band2); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            // The row for period 3 lies between band1 and band2. When A3 is 1, track1 sits on the
            // upper band and track2 on the lower; when A3 is 0 they swap. Either way the two lines
            // cover the same row, and only their roles change. The two FILLRGN calls use
            // complementary conditions, so on each bar exactly one of the two brushes shades the
            // row.
            FormulaData track2_AR3 = IF(A3 == 1, band2, band1); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("Width2,ColorBlack");
            FormulaData FillLine_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3); FillLine_AR3.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillLine2_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3); FillLine2_AR3.SetAttrs("ExpandLLR,Brush#70800000");

            // The same pattern repeats for each longer period, one row lower each time. Period 5
            // uses band2/band3, period 8 uses band3/band4, and so on down to period 55 on
            // band7/band8, which puts the fastest oscillator in the top row.
            FormulaData track1_AR5 = IF(A5 == 1, band2, band3); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band3, band2); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("Width2,ColorBlack");
            FormulaData FillLine_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); FillLine_AR5.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillLine2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); FillLine2_AR5.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR8 = IF(A8 == 1, band3, band4); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band4, band3); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("Width2,ColorBlack");
            FormulaData FillLine_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8); FillLine_AR8.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillLine2_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8); FillLine2_AR8.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR13 = IF(A13 == 1, band4, band5); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band5, band4); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("Width2,ColorBlack");
            FormulaData FillLine_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13); FillLine_AR13.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillLine2_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13); FillLine2_AR13.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR21 = IF(A21 == 1, band5, band6); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR21 = IF(A21 == 1, band6, band5); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("Width2,ColorBlack");
            FormulaData FillLine_AR21 = FILLRGN(A21 == 1, track1_AR21, track2_AR21); FillLine_AR21.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillLine2_AR21 = FILLRGN(A21 == 0, track1_AR21, track2_AR21); FillLine2_AR21.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR34 = IF(A34 == 1, band6, band7); track1_AR34.Name = "track1_AR34"; track1_AR34.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR34 = IF(A34 == 1, band7, band6); track2_AR34.Name = "track2_AR34"; track2_AR34.SetAttrs("width2,ColorBlack");
            FormulaData FillLine_AR34 = FILLRGN(A34 == 1, track1_AR34, track2_AR34); FillLine_AR34.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillLine2_AR34 = FILLRGN(A34 == 0, track1_AR34, track2_AR34); FillLine2_AR34.SetAttrs("ExpandLR,Brush#70800000");

            FormulaData track1_AR55 = IF(A55 == 1, band7, band8); track1_AR55.Name = "track1_AR55"; track1_AR55.SetAttrs("Width2,ColorBlack");
            FormulaData track2_AR55 = IF(A55 == 1, band8, band7); track2_AR55.Name = "track2_AR55"; track2_AR55.SetAttrs("width2,ColorBlack");
            FormulaData FillLine_AR55 = FILLRGN(A55 == 1, track1_AR55, track2_AR55); FillLine_AR55.SetAttrs("ExpandLR,Brush#70008000");
            FormulaData FillLine2_AR55 = FILLRGN(A55 == 0, track1_AR55, track2_AR55); FillLine2_AR55.SetAttrs("ExpandLR,Brush#70800000");


            // Turns text visibility off for all fourteen track series. Total, TotalA and the fill
            // series are not passed here, so their settings are left as they are.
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



            // The package lists Total and TotalA first, then for each period in ascending order
            // its two tracks and two fills. The PVO, flag and band series are left out because
            // they serve only as inputs. The second argument is an empty string.
            return new FormulaPackage(
                new FormulaData[] { Total, TotalA, track1_AR3, track2_AR3, FillLine_AR3, FillLine2_AR3, track1_AR5, track2_AR5, FillLine_AR5, FillLine2_AR5, track1_AR8, track2_AR8, FillLine_AR8, FillLine2_AR8, track1_AR13, track2_AR13, FillLine_AR13, FillLine2_AR13, track1_AR21, track2_AR21, FillLine_AR21, FillLine2_AR21, track1_AR34, track2_AR34, FillLine_AR34, FillLine2_AR34, track1_AR55, track2_AR55, FillLine_AR55, FillLine2_AR55 },
                "");
        }

        #region ICustomFormula Members

        /// <summary>
        /// LongName and Description are fixed strings and do not depend on the data.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return ""; } }
        #endregion

    }
      

}
