/*
 * Builds a ten-row RSI strip chart and a breadth line from closing prices. Run computes the RSI of
 * CLOSE at periods 10 through 100 in steps of 10. It turns each into a 0/1 flag for RSI at or
 * above 50, and sums the flags times 10 into Total, with a 3-bar average in TotalA. A fixed ladder
 * of levels from 100 down to 0 gives each period its own 10-unit row, with the longest period at
 * the top. Each row gets two track series and a pair of fills that paint it with one brush when
 * its flag is 1 and the other when it is 0. All results go back to the host as one FormulaPackage
 * under the display name Bands.
 */
using System.Collections.Generic;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_RSI_10_Thru_100 : FormulaBase
    {
        #region HK_Oracle_Bands_RSI_10_Thru_100()

        public HK_Oracle_Bands_RSI_10_Thru_100() { }

        #endregion

        #region Run(DataProvider)

        /// <summary>
        /// Every series is rebuilt from DP on each call, in dependency order: RSI values, flags,
        /// Total and TotalA, band levels, then tracks and fills per row, and finally the returned
        /// list.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so CLOSE and every indicator call below see the
            // provider passed in for this run.
            DataProvider = DP;
            // The digit in each name is half the period, so PlotRSI5 is the 10-period RSI and
            // PlotRSI50 the 100-period RSI; the flags and rows below follow the periods, not the
            // digits.
            FormulaData PlotRSI5 = RSI(CLOSE, 10);
            PlotRSI5.Name = "PlotRSI5";
            FormulaData PlotRSI10 = RSI(CLOSE, 20);
            PlotRSI10.Name = "PlotRSI10";

            FormulaData PlotRSI15 = RSI(CLOSE, 30);
            PlotRSI15.Name = "PlotRSI15";
            FormulaData PlotRSI20 = RSI(CLOSE, 40);
            PlotRSI20.Name = "PlotRSI20";

            FormulaData PlotRSI25 = RSI(CLOSE, 50);
            PlotRSI25.Name = "PlotRSI25";
            FormulaData PlotRSI30 = RSI(CLOSE, 60);
            PlotRSI30.Name = "PlotRSI30";

            FormulaData PlotRSI35 = RSI(CLOSE, 70);
            PlotRSI35.Name = "PlotRSI35";
            FormulaData PlotRSI40 = RSI(CLOSE, 80);
            PlotRSI40.Name = "PlotRSI40";

            FormulaData PlotRSI45 = RSI(CLOSE, 90);
            PlotRSI45.Name = "PlotRSI45";
            FormulaData PlotRSI50 = RSI(CLOSE, 100);
            PlotRSI50.Name = "PlotRSI50";

            // width, lowest and highest are constant series, so BandWidth = (110 - 0) / 11 = 10.
            // That gives band1 through band11 the levels 100, 90, 80 and so on down to 10 and 0.
            // Eleven levels bound exactly ten rows, one per RSI period, and changing any of these
            // three constants moves or resizes every row at once.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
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
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each flag is 1 when its RSI is at or above 50 and 0 otherwise, so an RSI of exactly
            // 50 counts as 1. A5 follows the 10-period RSI and A50 the 100-period RSI.
            FormulaData A5 = IF(PlotRSI5 >= 50, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(PlotRSI10 >= 50, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(PlotRSI15 >= 50, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(PlotRSI20 >= 50, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(PlotRSI25 >= 50, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(PlotRSI30 >= 50, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(PlotRSI35 >= 50, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(PlotRSI40 >= 50, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(PlotRSI45 >= 50, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PlotRSI50 >= 50, 1, 0);
            A50.Name = "A50";
            // Total counts how many of the ten flags are set and scales the count by 10, giving 0
            // to 100 in steps of 10. For example, four periods at or above 50 give 40. That range
            // matches the 0 to 100 span of the band ladder, so the line reads against the same
            // scale as the rows.
            FormulaData Total = (((((((((A5 + A10) + A15) + A20) + A25) + A30) + A35) + A40) + A45) + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the 3-bar moving average of Total; Totals of 30, 50 and 70 on the last
            // three bars give 50.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The A50 row sits between band1 (100) and band2 (90). Both tracks always lie on those
            // same two levels, and the flag only decides which of them is track1 and which is
            // track2, so the row keeps its place and height on every bar.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The green fill covers the region between the two tracks on bars where A50 is 1, and
            // the red fill on bars where it is 0. For a flag of 0 or 1 the two conditions are
            // complementary, so the row takes one colour per bar.
            FormulaData FillGreenX_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            FillGreenX_AR50.SetAttrs("Brush#70008000");
            FormulaData FillRedX_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            FillRedX_AR50.SetAttrs("Brush#70800000");
            // Each shorter period repeats the same pattern one row lower: A45 uses band2 to band3
            // (90 to 80), and so on down to A5 on band10 to band11. Keeping each flag paired with
            // the right adjacent band indices is what keeps every period in its own row without
            // overlap.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenX_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            FillGreenX_AR45.SetAttrs("Brush#70008000");
            FormulaData FillRedX_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            FillRedX_AR45.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenX_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            FillGreenX_AR40.SetAttrs("Brush#70008000");
            FormulaData FillRedX_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            FillRedX_AR40.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenX_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            FillGreenX_AR35.SetAttrs("Brush#70008000");
            FormulaData FillRedX_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            FillRedX_AR35.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenX_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            FillGreenX_AR30.SetAttrs("Brush#70008000");
            FormulaData FillRedX_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            FillRedX_AR30.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenX_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            FillGreenX_AR25.SetAttrs("Brush#70008000");
            FormulaData FillRedX_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            FillRedX_AR25.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenX_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            FillGreenX_AR20.SetAttrs("Brush#70008000");
            FormulaData FillRedX_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            FillRedX_AR20.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenX_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            FillGreenX_AR15.SetAttrs("Brush#70008000");
            FormulaData FillRedX_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            FillRedX_AR15.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenX_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            FillGreenX_AR10.SetAttrs("Brush#70008000");
            FormulaData FillRedX_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            FillRedX_AR10.SetAttrs("Brush#70800000");
            // The bottom row, for the 10-period RSI, spans band10 (10) to band11 (0).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FillGreenX_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            FillGreenX_AR5.SetAttrs("Brush#70008000");
            FormulaData FillRedX_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            FillRedX_AR5.SetAttrs("Brush#70800000");
            // SETTEXTVISIBLE is called with false on all twenty track series, both tracks of every
            // row, from the 10-period row up to the 100-period row.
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

            // The list order is the order of series in the package: Total and TotalA first, then
            // four series per row, from the 100-period row down to the 10-period row. That is 2 +
            // 10 × 4 = 42 entries. The RSI values, flags and band levels feed these series but are
            // not added themselves.
            var fd = new List<FormulaData>();

            fd.Add(Total);
            fd.Add(TotalA);
            fd.Add(track1_AR50);
            fd.Add(track2_AR50);
            fd.Add(FillGreenX_AR50);
            fd.Add(FillRedX_AR50);
            fd.Add(track1_AR45);
            fd.Add(track2_AR45);
            fd.Add(FillGreenX_AR45);
            fd.Add(FillRedX_AR45);
            fd.Add(track1_AR40);
            fd.Add(track2_AR40);
            fd.Add(FillGreenX_AR40);
            fd.Add(FillRedX_AR40);
            fd.Add(track1_AR35);
            fd.Add(track2_AR35);
            fd.Add(FillGreenX_AR35);
            fd.Add(FillRedX_AR35);
            fd.Add(track1_AR30);
            fd.Add(track2_AR30);
            fd.Add(FillGreenX_AR30);
            fd.Add(FillRedX_AR30);
            fd.Add(track1_AR25);
            fd.Add(track2_AR25);
            fd.Add(FillGreenX_AR25);
            fd.Add(FillRedX_AR25);
            fd.Add(track1_AR20);
            fd.Add(track2_AR20);
            fd.Add(FillGreenX_AR20);
            fd.Add(FillRedX_AR20);
            fd.Add(track1_AR15);
            fd.Add(track2_AR15);
            fd.Add(FillGreenX_AR15);
            fd.Add(FillRedX_AR15);
            fd.Add(track1_AR10);
            fd.Add(track2_AR10);
            fd.Add(FillGreenX_AR10);
            fd.Add(FillRedX_AR10);
            fd.Add(track1_AR5);
            fd.Add(track2_AR5);
            fd.Add(FillGreenX_AR5);
            fd.Add(FillRedX_AR5);

            string windowOverrideData = "";
            // fd.ToArray() hands the host a fixed array in the order built above.
            return new FormulaPackage(fd.ToArray(), windowOverrideData);
        }

        #endregion

        #region LongName

        /// <summary>
        /// Supplies the display name Bands, which differs from the class name.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        #endregion

        #region Description

        public override string Description
        {
            get { return ""; }
        }

        #endregion
    }
}
