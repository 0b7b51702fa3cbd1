/*
 * Builds a chart study from ten RSI series on the close, with periods 8 through 80 in steps of 8.
 * Each RSI becomes a flag that is 1 when it is at or above 50 and 0 otherwise. The flags are drawn
 * as a stack of ten shaded strips between fixed band levels, with the longest period at the top
 * and the shortest at the bottom. Total counts the flags on a 0..100 scale, and TotalA smooths it
 * over three bars. Run assigns DataProvider before it builds any series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the study under the "HK" category.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_RSI_8_Thru_80 : FormulaBase
    {
        /// <summary>
        /// Takes no arguments and sets nothing, so all of the work happens in Run.
        /// </summary>
        public HK_Oracle_Bands_RSI_8_Thru_80()
        {
        }

        /// <summary>
        /// Builds every series in one pass and returns them as a FormulaPackage. Apart from
        /// assigning DataProvider, the class keeps no state between calls, so each call recomputes
        /// everything from DP.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before the RSI calls below use CLOSE, so they read from the provider passed
            // in for this call.
            DataProvider = DP;
            // The PlotRSI numbers do not match the periods: PlotRSI5 is the RSI over 8 bars,
            // PlotRSI10 over 16, and so on up to PlotRSI50 over 80. The A flags and track names
            // below follow the same numbering.
            FormulaData PlotRSI5 = RSI(CLOSE, 8);
            PlotRSI5.Name = "PlotRSI5";
            FormulaData PlotRSI10 = RSI(CLOSE, 16);
            PlotRSI10.Name = "PlotRSI10";
            FormulaData PlotRSI15 = RSI(CLOSE, 24);
            PlotRSI15.Name = "PlotRSI15";
            FormulaData PlotRSI20 = RSI(CLOSE, 32);
            PlotRSI20.Name = "PlotRSI20";
            FormulaData PlotRSI25 = RSI(CLOSE, 40);
            PlotRSI25.Name = "PlotRSI25";
            FormulaData PlotRSI30 = RSI(CLOSE, 48);
            PlotRSI30.Name = "PlotRSI30";
            FormulaData PlotRSI35 = RSI(CLOSE, 56);
            PlotRSI35.Name = "PlotRSI35";
            FormulaData PlotRSI40 = RSI(CLOSE, 64);
            PlotRSI40.Name = "PlotRSI40";
            FormulaData PlotRSI45 = RSI(CLOSE, 72);
            PlotRSI45.Name = "PlotRSI45";
            FormulaData PlotRSI50 = RSI(CLOSE, 80);
            PlotRSI50.Name = "PlotRSI50";
            // With highest 110, lowest 0 and width 11, BandWidth works out to (110 - 0) / 11 = 10.
            // Changing any of these three values moves every band and every strip.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the one before it: band1 = 110 - 10 = 100, band2
            // = 90, and so on down to band11 = 0. Eleven levels bound ten strips, one for each RSI
            // flag.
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
            // A flag is 1 when its RSI is at or above 50 and 0 otherwise, so an RSI of exactly 50
            // counts as 1.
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
            // Ten flags times 10 put Total on a 0..100 scale in steps of 10. For example, seven
            // RSIs at or above 50 give a Total of 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // A three-bar moving average of Total, drawn as a second line. For example, Totals of
            // 60, 70 and 80 on the last three bars give 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The strip for the 80-bar RSI lies between band1 (100) and band2 (90). When A50 is 1,
            // track1 follows the upper band and track2 the lower one. When A50 is 0 they swap, so
            // the pair always covers the same strip while their order flips with the flag.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use the same pair of tracks but opposite conditions on A50. On any bar
            // exactly one of them applies, so the strip takes one brush when A50 is 1 and the
            // other when it is 0.
            FormulaData Fill_A50_1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            Fill_A50_1.SetAttrs("Brush#70008000");
            // This is the complement of the fill above. Both fills must stay in the package, or
            // the strip stays unshaded whenever this flag value holds.
            FormulaData Fill_A50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            Fill_A50.SetAttrs("Brush#70800000");
            // The same pattern repeats one strip lower for each shorter period: 72 bars between
            // band2 and band3, and so on down to 8 bars between band10 and band11. Adding another
            // RSI would need its own pair of bands, two tracks and two fills.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData Fill_A45_1 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            Fill_A45_1.SetAttrs("Brush#70008000");
            FormulaData Fill_A45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            Fill_A45.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData Fill_A40_1 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            Fill_A40_1.SetAttrs("Brush#70008000");
            FormulaData Fill_A40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            Fill_A40.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData Fill_A35_1 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            Fill_A35_1.SetAttrs("Brush#70008000");
            FormulaData Fill_A35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            Fill_A35.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData Fill_A30_1 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            Fill_A30_1.SetAttrs("Brush#70008000");
            FormulaData Fill_A30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            Fill_A30.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData Fill_A25_1 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            Fill_A25_1.SetAttrs("Brush#70008000");
            FormulaData Fill_A25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            Fill_A25.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData Fill_A20_1 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            Fill_A20_1.SetAttrs("Brush#70008000");
            FormulaData Fill_A20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            Fill_A20.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData Fill_A15_1 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            Fill_A15_1.SetAttrs("Brush#70008000");
            FormulaData Fill_A15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            Fill_A15.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData Fill_A10_1 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            Fill_A10_1.SetAttrs("Brush#70008000");
            FormulaData Fill_A10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            Fill_A10.SetAttrs("Brush#70800000");
            // The 8-bar RSI gets the bottom strip, from band10 (10) to band11 (0), so the shortest
            // period sits lowest on the chart.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData Fill_A5_1 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            Fill_A5_1.SetAttrs("Brush#70008000");
            FormulaData Fill_A5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            Fill_A5.SetAttrs("Brush#70800000");
            // Text visibility is turned off for all twenty track series. Total, TotalA and the
            // fills are not passed to SETTEXTVISIBLE.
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
            // The package puts Total and TotalA first. Then, for each RSI from 80 bars down to 8,
            // it lists the two tracks followed by the two fills. The RSI series, band levels and A
            // flags are not in the package; they serve only to derive the returned series.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, Fill_A50_1, Fill_A50, track1_AR45, track2_AR45, Fill_A45_1, Fill_A45, track1_AR40, track2_AR40, Fill_A40_1, Fill_A40, track1_AR35, track2_AR35, Fill_A35_1, Fill_A35, track1_AR30, track2_AR30, Fill_A30_1, Fill_A30, track1_AR25, track2_AR25, Fill_A25_1, Fill_A25, track1_AR20, track2_AR20, Fill_A20_1, Fill_A20, track1_AR15, track2_AR15, Fill_A15_1, Fill_A15, track1_AR10, track2_AR10, Fill_A10_1, Fill_A10, track1_AR5, track2_AR5, Fill_A5_1, Fill_A5 }, "");
        }

        /// <summary>
        /// Display name reported for the study.
        /// </summary>
        public override string LongName { get{return "Bands";} }

        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description { get{return "";} }
    }

}
