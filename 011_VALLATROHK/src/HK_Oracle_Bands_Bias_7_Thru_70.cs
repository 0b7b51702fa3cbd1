/*
 * Builds a chart indicator from the close and MA(CLOSE, n) for ten periods, n = 7 to 70 in steps
 * of 7. Each period yields a percent deviation and a 0/1 flag for whether that deviation is
 * non-negative. The flags are summed into a 0 to 100 score, and the score is also passed through
 * MA with period 3. The same flags drive ten stacked rows on a fixed 0 to 110 scale, one row per
 * period, each filled one of two ways depending on its flag. Run assigns the data provider, builds
 * every series in dependency order and returns a chosen subset in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Derives from FormulaBase and overrides Run, LongName and Description. All the work happens
    /// in Run, and the only state it sets is the inherited DataProvider.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_7_Thru_70 : FormulaBase
    {
        /// <summary>
        /// Empty constructor; nothing needs setting up before Run.
        /// </summary>
        public HK_Oracle_Bands_Bias_7_Thru_70()
        { }

        /// <summary>
        /// Builds series in this order: deviations, flags, score, bands, then tracks and fills for
        /// each period. Later blocks read variables from earlier ones, so a block cannot be moved
        /// above the values it uses.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any series is built from CLOSE below.
            DataProvider = DP;

            // Percent deviation of the close from MA(CLOSE, 7). For a close of 105 against an MA
            // value of 100, (105 - 100) / 100 * 100 = 5. The nine blocks below repeat this with
            // periods 14 to 70. The number in each series name is not its period.
            FormulaData bias5 = (CLOSE - MA(CLOSE, 7)) / MA(CLOSE, 7) * 100;
            bias5.Name = "BIAS5";

            FormulaData bias10 = (CLOSE - MA(CLOSE, 14)) / MA(CLOSE, 14) * 100;
            bias10.Name = "BIAS10";

            FormulaData bias15 = (CLOSE - MA(CLOSE, 21)) / MA(CLOSE, 21) * 100;
            bias15.Name = "BIAS15";

            FormulaData bias20 = (CLOSE - MA(CLOSE, 28)) / MA(CLOSE, 28) * 100;
            bias20.Name = "BIAS20";

            FormulaData bias25 = (CLOSE - MA(CLOSE, 35)) / MA(CLOSE, 35) * 100;
            bias25.Name = "BIAS25";

            FormulaData bias30 = (CLOSE - MA(CLOSE, 42)) / MA(CLOSE, 42) * 100;
            bias30.Name = "BIAS30";

            FormulaData bias35 = (CLOSE - MA(CLOSE, 49)) / MA(CLOSE, 49) * 100;
            bias35.Name = "BIAS35";

            FormulaData bias40 = (CLOSE - MA(CLOSE, 56)) / MA(CLOSE, 56) * 100;
            bias40.Name = "BIAS40";

            FormulaData bias45 = (CLOSE - MA(CLOSE, 63)) / MA(CLOSE, 63) * 100;
            bias45.Name = "BIAS45";

            FormulaData bias50 = (CLOSE - MA(CLOSE, 70)) / MA(CLOSE, 70) * 100;
            bias50.Name = "BIAS50";

            // width, lowest and highest set a fixed vertical scale that does not depend on price.
            // width is the number of band steps and divides below, so it must not be zero.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 = 10, the height of one row.
            FormulaData bandWidth = (highest - lowest) / width;
            bandWidth.Name = "BandWidth";

            // Each band is one step below the previous one: band1 = 100, band2 = 90, down to
            // band11 = 0. Consecutive pairs, band1/band2 through band10/band11, bound the ten
            // rows, so adding a period needs one more band and a matching width.
            FormulaData band1 = highest - bandWidth;
            band1.Name = "band1";
            // Every band gets the same style string, yet no band is in the returned package; the
            // bands only reach the chart through the tracks built from them.
            band1.SetAttrs("Width2,ColorBlack");

            FormulaData band2 = band1 - bandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            FormulaData band3 = band2 - bandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            FormulaData band4 = band3 - bandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            FormulaData band5 = band4 - bandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            FormulaData band6 = band5 - bandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            FormulaData band7 = band6 - bandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            FormulaData band8 = band7 - bandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            FormulaData band9 = band8 - bandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            FormulaData band10 = band9 - bandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            FormulaData band11 = band10 - bandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Flag for the period-7 deviation. The test is >=, so a close exactly equal to the MA
            // value lands on the same side as a close above it. The nine flags that follow use the
            // same test.
            FormulaData ar5 = IF((bias5 >= 0), 1, 0);
            ar5.Name = "A5";

            FormulaData ar10 = IF((bias10 >= 0), 1, 0);
            ar10.Name = "A10";

            FormulaData ar15 = IF((bias15 >= 0), 1, 0);
            ar15.Name = "A15";

            FormulaData ar20 = IF((bias20 >= 0), 1, 0);
            ar20.Name = "A20";

            FormulaData ar25 = IF((bias25 >= 0), 1, 0);
            ar25.Name = "A25";

            FormulaData ar30 = IF((bias30 >= 0), 1, 0);
            ar30.Name = "A30";

            FormulaData ar35 = IF((bias35 >= 0), 1, 0);
            ar35.Name = "A35";

            FormulaData ar40 = IF((bias40 >= 0), 1, 0);
            ar40.Name = "A40";

            FormulaData ar45 = IF((bias45 >= 0), 1, 0);
            ar45.Name = "A45";

            FormulaData ar50 = IF((bias50 >= 0), 1, 0);
            ar50.Name = "A50";

            // With 1 and 0 as the flag values, ten flags times 10 range from 0 to 100. For
            // example, seven non-negative deviations give 70. That range lies within the bands' 0
            // to 110 scale.
            FormulaData total = (ar5 + ar10 + ar15 + ar20 + ar25 + ar30 + ar35 + ar40 + ar45 + ar50) * 10;
            total.Name = "Total";
            total.SetAttrs("width3,ColorBlack");

            // Passes the score through MA with period 3 and styles it differently from the score.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width3,ColorRed");

            // The period-70 row sits between band1 (100) and band2 (90). When the flag is 1,
            // track1 takes the upper band and track2 the lower one; when it is 0 they swap. Both
            // tracks therefore cover the same two levels on every bar, and only their roles
            // change.
            FormulaData track1_AR50 = IF(ar50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR50 = IF(ar50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // The two FILLRGN calls take opposite conditions, ar50 == 1 and ar50 == 0, over the
            // same pair of tracks, so each bar meets exactly one of them. The two brush strings
            // are what make the two states look different.
            FormulaData FillUp1_AR50 = FILLRGN((ar50 == 1), track1_AR50, track2_AR50);
            // Style settings are passed as text. Every Up fill uses this same brush value and
            // every Down fill uses the other one.
            FillUp1_AR50.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillDN1_AR50 = FILLRGN((ar50 == 0), track1_AR50, track2_AR50);
            FillDN1_AR50.SetAttrs("extendLR,Brush#70800000");

            // The remaining nine periods repeat the pattern one row lower each time. Period 63
            // uses band2/band3, and so on down to period 7 on band10/band11, so longer periods are
            // drawn higher.
            FormulaData track1_AR45 = IF(ar45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR45 = IF(ar45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData FillUp1_AR45 = FILLRGN((ar45 == 1), track1_AR45, track2_AR45);
            FillUp1_AR45.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillDN1_AR45 = FILLRGN((ar45 == 0), track1_AR45, track2_AR45);
            FillDN1_AR45.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR40 = IF(ar40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR40 = IF(ar40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData FillUp1_AR40 = FILLRGN((ar40 == 1), track1_AR40, track2_AR40);
            FillUp1_AR40.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillDN1_AR40 = FILLRGN((ar40 == 0), track1_AR40, track2_AR40);
            FillDN1_AR40.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR35 = IF(ar35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR35 = IF(ar35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData FillUp1_AR35 = FILLRGN((ar35 == 1), track1_AR35, track2_AR35);
            FillUp1_AR35.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillDN1_AR35 = FILLRGN((ar35 == 0), track1_AR35, track2_AR35);
            FillDN1_AR35.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR30 = IF(ar30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR30 = IF(ar30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData FillUp1_AR30 = FILLRGN((ar30 == 1), track1_AR30, track2_AR30);
            FillUp1_AR30.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillDN1_AR30 = FILLRGN((ar30 == 0), track1_AR30, track2_AR30);
            FillDN1_AR30.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR25 = IF(ar25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR25 = IF(ar25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData FillUp1_AR25 = FILLRGN((ar25 == 1), track1_AR25, track2_AR25);
            FillUp1_AR25.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillDN1_AR25 = FILLRGN((ar25 == 0), track1_AR25, track2_AR25);
            FillDN1_AR25.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR20 = IF(ar20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR20 = IF(ar20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData FillUp1_AR20 = FILLRGN((ar20 == 1), track1_AR20, track2_AR20);
            FillUp1_AR20.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillDN1_AR20 = FILLRGN((ar20 == 0), track1_AR20, track2_AR20);
            FillDN1_AR20.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR15 = IF(ar15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR15 = IF(ar15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData FillUp1_AR15 = FILLRGN((ar15 == 1), track1_AR15, track2_AR15);
            FillUp1_AR15.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillDN1_AR15 = FILLRGN((ar15 == 0), track1_AR15, track2_AR15);
            FillDN1_AR15.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR10 = IF(ar10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR10 = IF(ar10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData FillUp1_AR10 = FILLRGN((ar10 == 1), track1_AR10, track2_AR10);
            FillUp1_AR10.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillDN1_AR10 = FILLRGN((ar10 == 0), track1_AR10, track2_AR10);
            FillDN1_AR10.SetAttrs("extendLR,Brush#70800000");

            // Bottom row: period 7, between band10 (10) and band11 (0).
            FormulaData track1_AR5 = IF(ar5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            FormulaData track2_AR5 = IF(ar5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            FormulaData FillUp1_AR5 = FILLRGN((ar5 == 1), track1_AR5, track2_AR5);
            FillUp1_AR5.SetAttrs("extendLR,Brush#70008000");

            FormulaData FillDN1_AR5 = FILLRGN((ar5 == 0), track1_AR5, track2_AR5);
            FillDN1_AR5.SetAttrs("extendLR,Brush#70800000");

            // Turns off text display for all twenty track series; the score, its MA series and the
            // fills keep their settings.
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

            // Package order is the score, its MA series, then four series per period from 70 down
            // to 7 (track1, track2, Up fill, Down fill), 42 in all. Deviations, flags and bands
            // are computed but left out.
            return new FormulaPackage(new[] { total, totalA, track1_AR50, track2_AR50, FillUp1_AR50, FillDN1_AR50, track1_AR45, track2_AR45, FillUp1_AR45, FillDN1_AR45, track1_AR40, track2_AR40, FillUp1_AR40, FillDN1_AR40, track1_AR35, track2_AR35, FillUp1_AR35, FillDN1_AR35, track1_AR30, track2_AR30, FillUp1_AR30, FillDN1_AR30, track1_AR25, track2_AR25, FillUp1_AR25, FillDN1_AR25, track1_AR20, track2_AR20, FillUp1_AR20, FillDN1_AR20, track1_AR15, track2_AR15, FillUp1_AR15, FillDN1_AR15, track1_AR10, track2_AR10, FillUp1_AR10, FillDN1_AR10, track1_AR5, track2_AR5, FillUp1_AR5, FillDN1_AR5 }, "");
        }

        /// <summary>
        /// Fixed title for the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        public override string Description
        {
            get
            {
                // The description is empty.
                return "";
            }
        }
    }
}
