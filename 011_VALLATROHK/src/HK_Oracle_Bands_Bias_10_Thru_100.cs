/*
 * Plots a breadth-style oscillator built from ten bias readings of the close against its simple
 * moving average over 10, 20 and so on up to 100 bars. Each reading becomes a 1 or 0 flag. The
 * flags are summed and scaled into Total, from 0 to 100, and smoothed over three bars into TotalA.
 * The same flags also drive ten horizontal strips, one per period, stacked between the fixed
 * levels 100 and 0. Each strip is filled with one brush when its flag is 1 and another brush when
 * it is 0. Everything happens in one Run call, which builds the series in dependency order and
 * returns the ones to draw.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_10_Thru_100 : FormulaBase
    {
        public HK_Oracle_Bands_Bias_10_Thru_100() { }
        /// <summary>
        /// Apart from assigning DataProvider, all work is done with local series built in order,
        /// each from those above it, so a repeated Run rebuilds everything from the provider's
        /// bars.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;



            #region 参数
            // Each bias is the percentage distance of the close from its moving average. With a
            // close of 105 and a 10-bar average of 100, (105 - 100) / 100 * 100 gives 5. The names
            // run BIAS5 to BIAS50 while the periods run 10 to 100, so the number in each name is
            // half its period.
            FormulaData BIAS5 = (CLOSE - MA(CLOSE, 10)) / MA(CLOSE, 10) * 100;
            BIAS5.Name = "BIAS5";

            FormulaData BIAS10 = (CLOSE - MA(CLOSE, 20)) / MA(CLOSE, 20) * 100;
            BIAS10.Name = "BIAS10";

            FormulaData BIAS15 = (CLOSE - MA(CLOSE, 30)) / MA(CLOSE, 30) * 100;
            BIAS15.Name = "BIAS15";

            FormulaData BIAS20 = (CLOSE - MA(CLOSE, 40)) / MA(CLOSE, 40) * 100;
            BIAS20.Name = "BIAS20";

            FormulaData BIAS25 = (CLOSE - MA(CLOSE, 50)) / MA(CLOSE, 50) * 100;
            BIAS25.Name = "BIAS25";

            FormulaData BIAS30 = (CLOSE - MA(CLOSE, 60)) / MA(CLOSE, 60) * 100;
            BIAS30.Name = "BIAS30";

            FormulaData BIAS35 = (CLOSE - MA(CLOSE, 70)) / MA(CLOSE, 70) * 100;
            BIAS35.Name = "BIAS35";

            FormulaData BIAS40 = (CLOSE - MA(CLOSE, 80)) / MA(CLOSE, 80) * 100;
            BIAS40.Name = "BIAS40";

            FormulaData BIAS45 = (CLOSE - MA(CLOSE, 90)) / MA(CLOSE, 90) * 100;
            BIAS45.Name = "BIAS45";

            FormulaData BIAS50 = (CLOSE - MA(CLOSE, 100)) / MA(CLOSE, 100) * 100;
            BIAS50.Name = "BIAS50";

            // width, lowest and highest are constant series that fix the grid of strip edges. They
            // are used only to derive BandWidth and band1.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // With highest 110, lowest 0 and width 11, (110 - 0) / 11 gives a step of 10.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band sits one BandWidth below the one before it, so band1 to band11 fall at
            // 100, 90, ..., 10, 0. Every band chains from band1, so changing highest, lowest or
            // width shifts all strips together.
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

            // A flag is 1 when its bias is zero or positive, that is when the close is at or above
            // that average, and 0 otherwise. A close exactly on the average counts as 1.
            FormulaData A5 = IF(BIAS5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(BIAS10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(BIAS15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(BIAS20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(BIAS25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(BIAS30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(BIAS35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(BIAS40 >= 0, 1, 0); A40.Name = "A40"; ;
            FormulaData A45 = IF(BIAS45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(BIAS50 >= 0, 1, 0); A50.Name = "A50";

            // Ten flags worth 10 each give a range of 0 to 100 in steps of 10. For example, seven
            // flags set gives 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("width3,ColorBlack");
            #endregion

            // Three-bar simple average of Total. Readings of 70, 80 and 90 on the last three bars
            // give 80.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            #region ok
            // The 100-bar flag A50 gets the top strip, between band1 (100) and band2 (90). track1
            // is the upper edge when the flag is 1 and the lower edge when it is 0, and track2 is
            // the opposite. The pair always spans the same strip; only their order follows the
            // flag.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");

            // On any bar exactly one of these two fills has a true condition, because the flag is
            // either 1 or 0. The up fill paints the strip with the first brush when the flag is
            // set, and the down fill uses the second brush when it is clear.
            FormulaData result_AR50_up = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            result_AR50_up.SetAttrs("extendLR,Brush#70008000");

            FormulaData result_AR50_down = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            result_AR50_down.SetAttrs("extendLR,Brush#70800000");


            #endregion

            #region ok
            // Same pattern one strip lower: the 90-bar flag A45 between band2 (90) and band3 (80).
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData result_AR45_up = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            result_AR45_up.SetAttrs("extendLR,Brush#70008000");

            FormulaData result_AR45_down = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            result_AR45_down.SetAttrs("extendLR,Brush#70800000");
            #endregion

            #region OK
            // The 80-bar flag A40, between band3 (80) and band4 (70).
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData result_AR40_up = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            result_AR40_up.SetAttrs("extendLR,Brush#70008000");

            FormulaData result_AR40_down = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            result_AR40_down.SetAttrs("extendLR,Brush#70800000");

            #endregion

            #region ok
            // The 70-bar flag A35, between band4 (70) and band5 (60).
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");


            FormulaData result_AR35_up = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            result_AR35_up.SetAttrs("extendLR,Brush#70008000");

            FormulaData result_AR35_down = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            result_AR35_down.SetAttrs("extendLR,Brush#70800000");

            #endregion

            #region ok
            // The 60-bar flag A30, between band5 (60) and band6 (50).
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData result_AR30_up = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            result_AR30_up.SetAttrs("extendLR,Brush#70008000");

            FormulaData result_AR30_down = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            result_AR30_down.SetAttrs("extendLR,Brush#70800000");
            #endregion

            #region ok
            // The 50-bar flag A25, between band6 (50) and band7 (40).
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData result_AR25_up = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            result_AR25_up.SetAttrs("extendLR,Brush#70008000");

            FormulaData result_AR25_down = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            result_AR25_down.SetAttrs("extendLR,Brush#70800000");
            #endregion

            #region OK
            // The 40-bar flag A20, between band7 (40) and band8 (30).
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData result_AR20_up = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            result_AR20_up.SetAttrs("extendLR,Brush#70008000");

            FormulaData result_AR20_down = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            result_AR20_down.SetAttrs("extendLR,Brush#70800000");
            #endregion

            #region ok
            // The 30-bar flag A15, between band8 (30) and band9 (20).
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData result_AR15_up = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            result_AR15_up.SetAttrs("extendLR,Brush#70008000");

            FormulaData result_AR15_down = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            result_AR15_down.SetAttrs("extendLR,Brush#70800000");
            #endregion

            #region ok
            // The 20-bar flag A10, between band9 (20) and band10 (10).
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData result_AR10_up = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            result_AR10_up.SetAttrs("extendLR,Brush#70008000");

            FormulaData result_AR10_down = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            result_AR10_down.SetAttrs("extendLR,Brush#70800000");
            #endregion

            #region ok
            // Bottom strip for the 10-bar flag A5, between band10 (10) and band11 (0). This is the
            // only place band11 is used.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData result_AR5_up = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            result_AR5_up.SetAttrs("extendLR,Brush#70008000");

            FormulaData result_AR5_down = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            result_AR5_down.SetAttrs("extendLR,Brush#70800000");
            #endregion

            // Text display is switched off for all twenty track lines. Total, TotalA and the fills
            // are not passed to SETTEXTVISIBLE.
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



            // Only the series listed here are returned. The bias, flag and band series are
            // intermediates that reach the chart only through the tracks, the fills and Total.
            // Total and TotalA come first, then each strip's tracks and fills from the top
            // (100-bar) strip down to the bottom (10-bar) strip.
            return new FormulaPackage(new FormulaData[] {
					Total,TotalA,

                    track1_AR50,track2_AR50,
					result_AR50_up,result_AR50_down,
					track1_AR45,track2_AR45,
					result_AR45_up,result_AR45_down,
					track1_AR40,track2_AR40,
					result_AR40_up,result_AR40_down,
					track1_AR35,track2_AR35,
					result_AR35_up,result_AR35_down,
					track1_AR30,track2_AR30,
					result_AR30_up,result_AR30_down,
					track1_AR25,track2_AR25,
					result_AR25_up,result_AR25_down,
					track1_AR20,track2_AR20,
					result_AR20_up,result_AR20_down,
					track1_AR15,track2_AR15,
					result_AR15_up,result_AR15_down,
					track1_AR10,track2_AR10,
					result_AR10_up,result_AR10_down,
					track1_AR5,track2_AR5,
					result_AR5_up,result_AR5_down,
        }, "");

        }

        /// <summary>
        /// Display name given to the host. Description below returns an empty string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
