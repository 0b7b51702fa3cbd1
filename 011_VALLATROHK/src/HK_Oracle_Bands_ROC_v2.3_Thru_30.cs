/*
 * Builds a chart indicator from ten price rate-of-change series, with lookbacks from 3 to 30 bars,
 * and checks on each bar whether each one is at or above its own short moving average. Each check
 * gives a 0/1 flag. The flags are summed into a score from 0 to 100 (Total), which also gets a
 * 3-bar average (TotalA). Each flag also drives one horizontal strip in a stack of ten 10-point
 * strips, filled with one brush when the flag is 1 and another when it is 0. All work happens in
 * Run, which derives every series from CLOSE in order and returns the score lines and the strip
 * series in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Holds no fields of its own: every value is a local series built inside Run, so each call
    /// recomputes everything from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v2_3_Thru_30 : FormulaBase
    {
        /// <summary>
        /// Builds the series in dependency order: rates of change, their averages, flags, score,
        /// band levels, then the tracks and fills that read the flags and bands. A step that names
        /// a series must stay below the step that defines it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Done before any other step, since every series below starts from CLOSE.
            DataProvider = DP;

            // Percent change of the close over 3 bars. With a close of 105 now and 100 three bars
            // back, ROC5 = (105 - 100) / 100 * 100 = 5. Each later pair repeats this with the
            // lookback growing by 3, up to 30 bars for ROC50. The numeric suffix grows by 5 and is
            // not the lookback.
            FormulaData ROC5 = (CLOSE - REF(CLOSE, 3)) / REF(CLOSE, 3) * 100; ROC5.Name = "ROC5";
            // The averaging period is roughly half the lookback: 2, 3, 4, 6, 7, 9, 10, 12, 13 and
            // 15 for lookbacks 3 through 30. Each ROC is compared only with its own average.
            FormulaData ROCMA5 = MA(ROC5, 2); ROCMA5.Name = "ROCMA5";
            FormulaData ROC10 = (CLOSE - REF(CLOSE, 6)) / REF(CLOSE, 6) * 100; ROC10.Name = "ROC10";
            FormulaData ROCMA10 = MA(ROC10, 3); ROCMA10.Name = "ROCMA10";
            FormulaData ROC15 = (CLOSE - REF(CLOSE, 9)) / REF(CLOSE, 9) * 100; ROC15.Name = "ROC15";
            FormulaData ROCMA15 = MA(ROC15, 4); ROCMA15.Name = "ROCMA15";
            FormulaData ROC20 = (CLOSE - REF(CLOSE, 12)) / REF(CLOSE, 12) * 100; ROC20.Name = "ROC20";
            FormulaData ROCMA20 = MA(ROC20, 6); ROCMA20.Name = "ROCMA20";
            FormulaData ROC25 = (CLOSE - REF(CLOSE, 15)) / REF(CLOSE, 15) * 100; ROC25.Name = "ROC25";
            FormulaData ROCMA25 = MA(ROC25, 7); ROCMA25.Name = "ROCMA25";
            FormulaData ROC30 = (CLOSE - REF(CLOSE, 18)) / REF(CLOSE, 18) * 100; ROC30.Name = "ROC30";
            FormulaData ROCMA30 = MA(ROC30, 9); ROCMA30.Name = "ROCMA30";
            FormulaData ROC35 = (CLOSE - REF(CLOSE, 21)) / REF(CLOSE, 21) * 100; ROC35.Name = "ROC35";
            FormulaData ROCMA35 = MA(ROC35, 10); ROCMA35.Name = "ROCMA35";
            FormulaData ROC40 = (CLOSE - REF(CLOSE, 24)) / REF(CLOSE, 24) * 100; ROC40.Name = "ROC40";
            FormulaData ROCMA40 = MA(ROC40, 12); ROCMA40.Name = "ROCMA40";
            FormulaData ROC45 = (CLOSE - REF(CLOSE, 27)) / REF(CLOSE, 27) * 100; ROC45.Name = "ROC45";
            FormulaData ROCMA45 = MA(ROC45, 13); ROCMA45.Name = "ROCMA45";
            // Longest lookback, 30 bars. It feeds the flag A50, which owns the top strip.
            FormulaData ROC50 = (CLOSE - REF(CLOSE, 30)) / REF(CLOSE, 30) * 100; ROC50.Name = "ROC50";
            FormulaData ROCMA50 = MA(ROC50, 15); ROCMA50.Name = "ROCMA50";

            /*calculation*/
            FormulaData width = (FormulaData)11;
            width.Name = "width";
            // The band scale comes from these three constants. Changing any of them moves every
            // strip and every track together.
            FormulaData lowest = (FormulaData)0;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110;
            highest.Name = "highest";
            // (110 - 0) / 11 = 10, so each band sits 10 below the previous one.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // band1 = 100, band2 = 90, and so on down to band11 = 0, the same as lowest. In
            // general bandk = 110 - 10k. The bands are styled but not returned; they reach the
            // chart only through the track series below.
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

            // Each flag is 1 when the rate of change is at or above its average and 0 otherwise. A
            // tie counts as 1, so no flag ever holds any other value.
            FormulaData A5 = IF((ROC5 >= ROCMA5), (FormulaData)1, (FormulaData)0);
            A5.Name = "A5";
            FormulaData A10 = IF((ROC10 >= ROCMA10), (FormulaData)1, (FormulaData)0);
            A10.Name = "A10";
            FormulaData A15 = IF((ROC15 >= ROCMA15), (FormulaData)1, (FormulaData)0);
            A15.Name = "A15";
            FormulaData A20 = IF((ROC20 >= ROCMA20), (FormulaData)1, (FormulaData)0);
            A20.Name = "A20";
            FormulaData A25 = IF((ROC25 >= ROCMA25), (FormulaData)1, (FormulaData)0);
            A25.Name = "A25";
            FormulaData A30 = IF((ROC30 >= ROCMA30), (FormulaData)1, (FormulaData)0);
            A30.Name = "A30";
            FormulaData A35 = IF((ROC35 >= ROCMA35), (FormulaData)1, (FormulaData)0);
            A35.Name = "A35";
            FormulaData A40 = IF((ROC40 >= ROCMA40), (FormulaData)1, (FormulaData)0);
            A40.Name = "A40";
            FormulaData A45 = IF((ROC45 >= ROCMA45), (FormulaData)1, (FormulaData)0);
            A45.Name = "A45";
            FormulaData A50 = IF((ROC50 >= ROCMA50), (FormulaData)1, (FormulaData)0);
            A50.Name = "A50";

            // Counts the flags that are 1 and scales by 10, so Total is a multiple of 10 from 0 to
            // 100. For example, seven flags at 1 give 70, which is the same level as band4 on the
            // band scale.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Averages Total over 3 bars, so it can fall between multiples of 10. For example, 60,
            // 70 and 90 give about 73.3.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The A50 strip spans band1 to band2 (100 to 90). Both tracks always hold those same
            // two levels; only their roles swap, with track1 at 100 when A50 is 1 and at 90 when
            // it is 0.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills cover the same strip under opposite conditions, A50 == 1 and A50 == 0.
            // Because the flag is only ever 0 or 1, exactly one brush applies on each bar.
            FormulaData AreaColor_X1_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            AreaColor_X1_AR50.SetAttrs("Brush#70008000");
            FormulaData AreaColor_X2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            AreaColor_X2_AR50.SetAttrs("Brush#70800000");

            // Same pattern one strip lower, 90 to 80, for A45. Each following block steps down by
            // one band, so longer lookbacks sit higher on the chart.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData AreaColor_X1_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            AreaColor_X1_AR45.SetAttrs("Brush#70008000");
            FormulaData AreaColor_X2_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            AreaColor_X2_AR45.SetAttrs("Brush#70800000");

            // A40 strip, 80 to 70, built from band3 and band4.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData AreaColor_X1_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            AreaColor_X1_AR40.SetAttrs("Brush#70008000");
            FormulaData AreaColor_X2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            AreaColor_X2_AR40.SetAttrs("Brush#70800000");

            // A35 strip, 70 to 60.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData AreaColor_X1_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            AreaColor_X1_AR35.SetAttrs("Brush#70008000");
            FormulaData AreaColor_X2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            AreaColor_X2_AR35.SetAttrs("Brush#70800000");

            // A30 strip, 60 to 50, the middle of the stack.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData AreaColor_X1_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            AreaColor_X1_AR30.SetAttrs("Brush#70008000");
            FormulaData AreaColor_X2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            AreaColor_X2_AR30.SetAttrs("Brush#70800000");

            // A25 strip, 50 to 40.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData AreaColor_X1_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            AreaColor_X1_AR25.SetAttrs("Brush#70008000");
            FormulaData AreaColor_X2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            AreaColor_X2_AR25.SetAttrs("Brush#70800000");

            // A20 strip, 40 to 30.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData AreaColor_X1_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            AreaColor_X1_AR20.SetAttrs("Brush#70008000");
            FormulaData AreaColor_X2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            AreaColor_X2_AR20.SetAttrs("Brush#70800000");

            // A15 strip, 30 to 20.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData AreaColor_X1_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            AreaColor_X1_AR15.SetAttrs("Brush#70008000");
            FormulaData AreaColor_X2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            AreaColor_X2_AR15.SetAttrs("Brush#70800000");

            // A10 strip, 20 to 10.
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData AreaColor_X1_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            AreaColor_X1_AR10.SetAttrs("Brush#70008000");
            FormulaData AreaColor_X2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            AreaColor_X2_AR10.SetAttrs("Brush#70800000");

            // Bottom strip, 10 to 0, for the 3-bar lookback. band11 is the only band here that
            // equals lowest.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData AreaColor_X1_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            AreaColor_X1_AR5.SetAttrs("Brush#70008000");
            FormulaData AreaColor_X2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            AreaColor_X2_AR5.SetAttrs("Brush#70800000");

            // All twenty track series get the same call with false. The fill series and the two
            // score lines are not passed to it.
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

            // Lists the two score lines first, then four series per flag (two tracks, then two
            // fills), from the top strip A50 down to A5, 42 series in all. The ROC series, their
            // averages, the flags and the bands are computed but not listed here.
            return new FormulaPackage(new FormulaData[]
            {
                    Total,
                    TotalA,
                    track1_AR50, track2_AR50, AreaColor_X1_AR50, AreaColor_X2_AR50,
                    track1_AR45, track2_AR45, AreaColor_X1_AR45, AreaColor_X2_AR45,
                    track1_AR40, track2_AR40, AreaColor_X1_AR40, AreaColor_X2_AR40,
                    track1_AR35, track2_AR35, AreaColor_X1_AR35, AreaColor_X2_AR35,
                    track1_AR30, track2_AR30, AreaColor_X1_AR30, AreaColor_X2_AR30,
                    track1_AR25, track2_AR25, AreaColor_X1_AR25, AreaColor_X2_AR25,
                    track1_AR20, track2_AR20, AreaColor_X1_AR20, AreaColor_X2_AR20,
                    track1_AR15, track2_AR15, AreaColor_X1_AR15, AreaColor_X2_AR15,
                    track1_AR10, track2_AR10, AreaColor_X1_AR10, AreaColor_X2_AR10,
                    track1_AR5, track2_AR5, AreaColor_X1_AR5, AreaColor_X2_AR5,
            }
            , "");
        }

        /// <summary>
        /// Display name reported for the formula. It differs from the class name, so a search by
        /// class name will not find it under this label.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return ""; } }
    }
}
