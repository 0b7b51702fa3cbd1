/*
 * Plots a ribbon oscillator. Ten on/off signals each compare the close with three weighted moving
 * averages, and each is drawn as a coloured stripe between fixed levels from 0 to 100. The number
 * of signals that are on, times ten, is plotted as a line, together with its three-bar average.
 * Run builds the fixed band levels first, then the signals, then the sum and the per-stripe tracks
 * and fills that use both. It returns all of them in one package. The only state it sets is the
 * data provider, assigned before any series is read.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the indicator under the "HK" user category.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_DeTrended_Osc_Wilders_6_Thru_60 : FormulaBase
    {
        /// <summary>
        /// Builds every plotted series for the bars supplied by DP and hands them back in a single
        /// package.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first so that C, WMA and MA below run over this provider's data.
            this.DataProvider = DP;

            // Constants for the band grid: 11 stripes spanning 0 to 110.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 gives a band spacing of 10.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Steps down from highest by one spacing per band: band1 = 100, band2 = 90, and so on,
            // down to band11 = 0.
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
            // band11 is 0, so the ten stripes from band1 down to band11 span 0 to 100, the same
            // range that Total covers.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Sums the close's distance from WMAs of 6, 12 and 18 bars, weighted 1, 2 and 3, then
            // divides by 6; dividing by a positive number keeps the sign, so A5 is 1 when the
            // weighted sum is zero or above and 0 otherwise. For example, a close 2 above the
            // 6-bar WMA, 1 below the 12-bar WMA and 1 above the 18-bar WMA gives 2 - 2 + 3 = 3, so
            // A5 = 1.
            FormulaData A5 = IF(((C - WMA(C, 6) + 2 * (C - WMA(C, 12)) + 3 * (C - WMA(C, 18))) / 6 >= 0), 1, 0);
            A5.Name = "A5";
            // Each later signal shifts all three lengths up by 6 bars: A10 uses 12, 18 and 24, and
            // so on up to A50, which uses 60, 66 and 72.
            FormulaData A10 = IF(((C - WMA(C, 12) + 2 * (C - WMA(C, 18)) + 3 * (C - WMA(C, 24))) / 6 >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(((C - WMA(C, 18) + 2 * (C - WMA(C, 24)) + 3 * (C - WMA(C, 30))) / 6 >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(((C - WMA(C, 24) + 2 * (C - WMA(C, 30)) + 3 * (C - WMA(C, 36))) / 6 >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(((C - WMA(C, 30) + 2 * (C - WMA(C, 36)) + 3 * (C - WMA(C, 42))) / 6 >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(((C - WMA(C, 36) + 2 * (C - WMA(C, 42)) + 3 * (C - WMA(C, 48))) / 6 >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(((C - WMA(C, 42) + 2 * (C - WMA(C, 48)) + 3 * (C - WMA(C, 54))) / 6 >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(((C - WMA(C, 48) + 2 * (C - WMA(C, 54)) + 3 * (C - WMA(C, 60))) / 6 >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(((C - WMA(C, 54) + 2 * (C - WMA(C, 60)) + 3 * (C - WMA(C, 66))) / 6 >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(((C - WMA(C, 60) + 2 * (C - WMA(C, 66)) + 3 * (C - WMA(C, 72))) / 6 >= 0), 1, 0);
            A50.Name = "A50";


            // Counts the signals that are on and scales the count to 0 through 100 in steps of 10;
            // with four of the ten signals on, Total is 40.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            // Three-bar moving average of Total; totals of 40, 50 and 60 give 50.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Stripes are stacked with the longest-length signal on top: A50 occupies 90 to 100,
            // and A5 occupies 0 to 10 further down.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // track1 and track2 swap between band1 and band2 with A50, so track1 is the upper edge
            // when the signal is on and the lower edge when it is off; in both cases the pair
            // spans the same stripe.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills the stripe between the two tracks with the up brush on bars where A50 is 1.
            FormulaData AR50UpColor = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            AR50UpColor.SetAttrs("Brush#70008000");
            // Covers the opposite case, so each bar's stripe is filled by exactly one of the two
            // brushes.
            FormulaData AR50DnColor = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            AR50DnColor.SetAttrs("Brush#70800000");
            // The same track-and-fill pattern repeats for each signal, one band lower each time.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AR45UpColor = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AR45UpColor.SetAttrs("Brush#70008000");
            FormulaData AR45DnColor = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            AR45DnColor.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AR40UpColor = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AR40UpColor.SetAttrs("Brush#70008000");
            FormulaData AR40DnColor = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            AR40DnColor.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AR35UpColor = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AR35UpColor.SetAttrs("Brush#70008000");
            FormulaData AR35DnColor = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            AR35DnColor.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AR30UpColor = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AR30UpColor.SetAttrs("Brush#70008000");
            FormulaData AR30DnColor = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            AR30DnColor.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AR25UpColor = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AR25UpColor.SetAttrs("Brush#70008000");
            FormulaData AR25DnColor = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            AR25DnColor.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AR20UpColor = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AR20UpColor.SetAttrs("Brush#70008000");
            FormulaData AR20DnColor = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AR20DnColor.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AR15UpColor = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AR15UpColor.SetAttrs("Brush#70008000");
            FormulaData AR15DnColor = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AR15DnColor.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AR10UpColor = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AR10UpColor.SetAttrs("Brush#70008000");
            FormulaData AR10DnColor = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AR10DnColor.SetAttrs("Brush#70800000");
            // Lowest stripe, between band10 (10) and band11 (0), driven by the shortest-length
            // signal A5.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AR5UpColor = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AR5UpColor.SetAttrs("Brush#70008000");
            FormulaData AR5DnColor = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AR5DnColor.SetAttrs("Brush#70800000");

            // Turns off text display for all twenty track series.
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
            // Package order is Total, TotalA, then four series per stripe (track1, track2, up
            // fill, down fill), from A50 down to A5, giving 42 entries. The band series and the A
            // signals feed these but are not returned.
            return new FormulaPackage(
				new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, AR50UpColor, AR50DnColor, track1_AR45, track2_AR45,
									AR45UpColor, AR45DnColor, track1_AR40, track2_AR40, AR40UpColor, AR40DnColor, track1_AR35,
									track2_AR35, AR35UpColor, AR35DnColor, track1_AR30, track2_AR30, AR30UpColor, AR30DnColor,
									track1_AR25, track2_AR25, AR25UpColor, AR25DnColor, track1_AR20, track2_AR20, AR20UpColor,
									AR20DnColor, track1_AR15, track2_AR15, AR15UpColor, AR15DnColor, track1_AR10, track2_AR10,
									AR10UpColor, AR10DnColor, track1_AR5, track2_AR5, AR5UpColor, AR5DnColor },"");

        }

        /// <summary>
        /// Display name shown for the indicator.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// No description is supplied.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
