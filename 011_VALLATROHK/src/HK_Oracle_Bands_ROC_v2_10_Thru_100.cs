/*
 * Builds a chart indicator that scores momentum over ten horizons and draws a 0–100 total line
 * above a stack of ten colored strips. For each horizon it takes the percent change of the close
 * against an earlier close, smooths that with a moving average, and sets a flag to 1 when the raw
 * change is at or above its average. The ten flags are summed and scaled into the total, and each
 * flag also picks the fill of one strip between two fixed levels spaced 10 apart. All the work
 * happens in one pass through Run, which sets DataProvider before any series such as CLOSE is read
 * and returns the series in the order they are listed.
 */
using JalveVel.Edge; using JalveVel.Edge.Scripting; using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_10_Thru_100 : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v2_10_Thru_100() { }

        /// <summary>
        /// Run receives the data provider and returns the package of series to draw. Every
        /// expression here works on whole series, so each one yields a value per bar rather than a
        /// single number.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // CLOSE, REF and MA below are read through this provider, so it has to be assigned
            // before any of them.
            DataProvider = DP;

            // Percent change over 10 bars: a close of 110 now against 100 ten bars ago gives
            // (110-100)/100*100 = 10. Each pair below follows the same rule: the lookback is twice
            // the digit in the name and the average spans the digit itself. On bars too early for
            // the lookback, the result depends on how REF treats missing history.
            var ROC5 = (CLOSE - REF(CLOSE, 10)) / REF(CLOSE, 10) * 100; ROC5.Name = "ROC5";
            var ROCMA5 = MA(ROC5, 5); ROCMA5.Name = "ROCMA5";

            var ROC10 = (CLOSE - REF(CLOSE, 20)) / REF(CLOSE, 20) * 100; ROC10.Name = "ROC10";
            var ROCMA10 = MA(ROC10, 10); ROCMA10.Name = "ROCMA10";

            var ROC15 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100; ROC15.Name = "ROC15";
            var ROCMA15 = MA(ROC15, 15); ROCMA15.Name = "ROCMA15";

            var ROC20 = (CLOSE - REF(CLOSE, 40)) / REF(CLOSE, 40) * 100; ROC20.Name = "ROC20";
            var ROCMA20 = MA(ROC20, 20); ROCMA20.Name = "ROCMA20";

            var ROC25 = (CLOSE - REF(CLOSE, 50)) / REF(CLOSE, 50) * 100; ROC25.Name = "ROC25";
            var ROCMA25 = MA(ROC25, 25); ROCMA25.Name = "ROCMA25";

            var ROC30 = (CLOSE - REF(CLOSE, 60)) / REF(CLOSE, 60) * 100; ROC30.Name = "ROC30";
            var ROCMA30 = MA(ROC30, 30); ROCMA30.Name = "ROCMA30";

            var ROC35 = (CLOSE - REF(CLOSE, 70)) / REF(CLOSE, 70) * 100; ROC35.Name = "ROC35";
            var ROCMA35 = MA(ROC35, 35); ROCMA35.Name = "ROCMA35";

            var ROC40 = (CLOSE - REF(CLOSE, 80)) / REF(CLOSE, 80) * 100; ROC40.Name = "ROC40";
            var ROCMA40 = MA(ROC40, 40); ROCMA40.Name = "ROCMA40";

            var ROC45 = (CLOSE - REF(CLOSE, 90)) / REF(CLOSE, 90) * 100; ROC45.Name = "ROC45";
            var ROCMA45 = MA(ROC45, 45); ROCMA45.Name = "ROCMA45";

            // This is the longest horizon. Its 50-bar average is taken over a change that reaches
            // 100 bars back, so about 150 bars of history are needed before it has full input.
            var ROC50 = (CLOSE - REF(CLOSE, 100)) / REF(CLOSE, 100) * 100; ROC50.Name = "ROC50";
            var ROCMA50 = MA(ROC50, 50); ROCMA50.Name = "ROCMA50";


            // width, lowest and highest are constant series used only to lay out the strip levels.
            // Eleven band lines are written out below, so changing width alone does not change how
            // many levels exist.
            FormulaData width = 11; width.Name = "width"; //width 带宽 定义为11
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 = 10, so band1 = 100 and each later band is 10 lower, down to band11
            // = 0. The ten gaps between these levels hold the ten strips, and the top edge at 100
            // matches the maximum of Total.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            var band1 = (highest - BandWidth); band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = (band1 - BandWidth); band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = (band2 - BandWidth); band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = (band3 - BandWidth); band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = (band4 - BandWidth); band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = (band5 - BandWidth); band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = (band6 - BandWidth); band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = (band7 - BandWidth); band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = (band8 - BandWidth); band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = (band9 - BandWidth); band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = (band10 - BandWidth); band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Each flag is 1 when the change is at or above its own average, with ties counting as
            // 1, and 0 otherwise. These ten flags drive both Total and the strip fills.
            var A5 = IF(ROC5 >= ROCMA5, 1, 0); A5.Name = "A5";
            var A10 = IF(ROC10 >= ROCMA10, 1, 0); A10.Name = "A10";
            var A15 = IF(ROC15 >= ROCMA15, 1, 0); A15.Name = "A15";
            var A20 = IF(ROC20 >= ROCMA20, 1, 0); A20.Name = "A20";
            var A25 = IF(ROC25 >= ROCMA25, 1, 0); A25.Name = "A25";
            var A30 = IF(ROC30 >= ROCMA30, 1, 0); A30.Name = "A30";
            var A35 = IF(ROC35 >= ROCMA35, 1, 0); A35.Name = "A35";
            var A40 = IF(ROC40 >= ROCMA40, 1, 0); A40.Name = "A40";
            var A45 = IF(ROC45 >= ROCMA45, 1, 0); A45.Name = "A45";
            var A50 = IF(ROC50 >= ROCMA50, 1, 0); A50.Name = "A50";

            // Each raised flag adds 10, so Total runs from 0 to 100 in steps of 10. For example,
            // flags up on 7 of the 10 horizons give 70.
            var Boll = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Boll.Name = "Total"; Boll.SetAttrs("Width2,ColorBlack");//Boll达到0，市场大跌，达到 100 则大涨，这个值越大说明 行情=好转
            // A 3-bar average can land between the steps of Total. Totals of 60, 70 and 80 give
            // 70, while 60, 60 and 70 give about 66.7.
            var BollA = MA(Boll, 3); BollA.Name = "TotalA"; BollA.SetAttrs("Width2,ColorRed"); //Boll的3日短期平均值，用于分析走势，可以和Boll值组合起来看

            //ROCMA5-ROCMA50 通道构建
            //A50
            var track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack"); var track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // track1 and track2 always sit on band1 and band2; only which one comes first swaps as
            // A50 changes. The two FILLRGN calls have complementary conditions, since A50 is only
            // 0 or 1. They paint the same 90–100 strip with one brush when the flag is 1 and the
            // other brush when it is 0, so each bar shows exactly one fill there. Each shorter
            // horizon repeats this one band lower, which puts the longest horizon on top.
            var AR50_red = FILLRGN(A50 == 1, track1_AR50, track2_AR50); AR50_red.SetAttrs("Brush#70008000");
            var AR50_green = FILLRGN(A50 == 0, track1_AR50, track2_AR50); AR50_green.SetAttrs("Brush#70800000");
            //A45
            var track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack"); var track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            var AR45_red = FILLRGN(A45 == 1, track1_AR45, track2_AR45); AR45_red.SetAttrs("Brush#70008000");
            var AR45_green = FILLRGN(A45 == 0, track1_AR45, track2_AR45); AR45_green.SetAttrs("Brush#70800000");
            //A40
            var track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack"); var track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            var AR40_red = FILLRGN(A40 == 1, track1_AR40, track2_AR40); AR40_red.SetAttrs("Brush#70008000");
            var AR40_green = FILLRGN(A40 == 0, track1_AR40, track2_AR40); AR40_green.SetAttrs("Brush#70800000");
            //A35
            var track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack"); var track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            var AR35_red = FILLRGN(A35 == 1, track1_AR35, track2_AR35); AR35_red.SetAttrs("Brush#70008000");
            var AR35_green = FILLRGN(A35 == 0, track1_AR35, track2_AR35); AR35_green.SetAttrs("Brush#70800000");
            //A30
            var track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack"); var track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            var AR30_red = FILLRGN(A30 == 1, track1_AR30, track2_AR30); AR30_red.SetAttrs("Brush#70008000");
            var AR30_green = FILLRGN(A30 == 0, track1_AR30, track2_AR30); AR30_green.SetAttrs("Brush#70800000");
            //A25
            var track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack"); var track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            var AR25_red = FILLRGN(A25 == 1, track1_AR25, track2_AR25); AR25_red.SetAttrs("Brush#70008000");
            var AR25_green = FILLRGN(A25 == 0, track1_AR25, track2_AR25); AR25_green.SetAttrs("Brush#70800000");
            //A20
            var track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack"); var track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            var AR20_red = FILLRGN(A20 == 1, track1_AR20, track2_AR20); AR20_red.SetAttrs("Brush#70008000");
            var AR20_green = FILLRGN(A20 == 0, track1_AR20, track2_AR20); AR20_green.SetAttrs("Brush#70800000");
            //A15
            var track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack"); var track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            var AR15_red = FILLRGN(A15 == 1, track1_AR15, track2_AR15); AR15_red.SetAttrs("Brush#70008000");
            var AR15_green = FILLRGN(A15 == 0, track1_AR15, track2_AR15); AR15_green.SetAttrs("Brush#70800000");
            //A10
            var track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack"); var track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            var AR10_red = FILLRGN(A10 == 1, track1_AR10, track2_AR10); AR10_red.SetAttrs("Brush#70008000");
            var AR10_green = FILLRGN(A10 == 0, track1_AR10, track2_AR10); AR10_green.SetAttrs("Brush#70800000");
            //A5
            var track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack"); var track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            // The shortest horizon takes the bottom strip, between band10 = 10 and band11 = 0.
            var AR5_red = FILLRGN(A5 == 1, track1_AR5, track2_AR5); AR5_red.SetAttrs("Brush#70008000");
            var AR5_green = FILLRGN(A5 == 0, track1_AR5, track2_AR5); AR5_green.SetAttrs("Brush#70800000");

            // Only the twenty track lines have their text switched off; Total, TotalA and the fill
            // series keep theirs.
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
            // This array sets the order of the returned series. Total and TotalA come first, then
            // each horizon's two tracks and two fills, from the longest horizon to the shortest.
            // The ROC, moving-average, flag and band series are computed but not listed here, so
            // they are not returned themselves.
            var Formulas = new FormulaData[] { Boll, BollA, 
                track1_AR50, track2_AR50, AR50_red, AR50_green,
                track1_AR45, track2_AR45, AR45_red, AR45_green,
                track1_AR40, track2_AR40, AR40_red, AR40_green,
                track1_AR35, track2_AR35, AR35_red, AR35_green, 
                track1_AR30, track2_AR30, AR30_red, AR30_green, 
                track1_AR25, track2_AR25, AR25_red, AR25_green,
                track1_AR20, track2_AR20, AR20_red, AR20_green,
                track1_AR15, track2_AR15, AR15_red, AR15_green,
                track1_AR10, track2_AR10, AR10_red, AR10_green,
                track1_AR5, track2_AR5, AR5_red, AR5_green,
            };

            // The package text is left empty, so all output is carried by the series.
            string Text = "";
            return new FormulaPackage(Formulas, Text);
        }

        /// <summary>
        /// LongName supplies the display name "Bands", and Description returns an empty string.
        /// </summary>
        public override string LongName { get => "Bands"; }
        public override string Description { get => ""; }
    }
}
