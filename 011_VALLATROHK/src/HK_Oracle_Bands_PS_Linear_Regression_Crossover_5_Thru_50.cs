/*
 * Builds a chart indicator that, for each lookback of 5, 10, and so on up to 50 bars, compares LRC
 * of the close with the MA of the close. For each window it sets a flag to 1 while LRC was last
 * above the MA more recently than it was last below it. The ten 0/1 flags are summed and scaled
 * into a 0–100 score, Total, which is also smoothed into TotalA. Each window also gets one row on
 * a fixed ladder of horizontal band levels running from 100 down to 0. That row is shaded with one
 * brush while its flag is 1 and with another while it is 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// this is actually the 5 to 50 indicator 5 time periods windows.x
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Linear_Regression_Crossover_5_Thru_50 : FormulaBase
    {
        /// <summary>
        /// Takes no settings; every window length and band level is fixed inside Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Linear_Regression_Crossover_5_Thru_50()
            : base()
        {
        }

        /// <summary>
        /// Builds every series from the bars in DP and returns them in one package. Nothing is kept
        /// on the instance besides DataProvider, so the result depends only on DP.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built so that C and the series functions below read the
            // bars passed in as DP.
            DataProvider = DP;

            // Per-bar condition: LRC of the close over 5 bars is strictly above the 5-bar MA of
            // the close.
            FormulaData thru5long = LRC(C, 5) > MA(C, 5);
            thru5long.Name = "A5";

            // Strictly below, so A5 and B5 are never true on the same bar, and a bar where the two
            // are equal satisfies neither.
            FormulaData thru5short = LRC(C, 5) < MA(C, 5);
            thru5short.Name = "B5";

            // Is 1 on bars where A5 fired more recently than B5, and 0 otherwise. Example: A5 was
            // last true 2 bars ago and B5 7 bars ago, so 2 < 7 gives Long5 = 1, and it stays 1
            // until B5 fires again. Since A5 and B5 can't fire on one bar, once each has fired at
            // least once the two counts always differ.
            FormulaData thru5go = BARSSINCE(thru5long) < BARSSINCE(thru5short);
            thru5go.Name = "Long5";
            thru5go.SetAttrs("ColorGreen");

            FormulaData thru5stop = BARSSINCE(thru5long) > BARSSINCE(thru5short);
            thru5stop.Name = "Short5";
            thru5stop.SetAttrs("ColorRed");

            // Same steps as the 5-bar block with a 10-bar window. The blocks for 15 through 50
            // follow the same pattern, and each block's go series is what Total and the band rows
            // use.
            FormulaData thru10long = LRC(C, 10) > MA(C, 10);
            thru10long.Name = "A10";

            FormulaData thru10short = LRC(C, 10) < MA(C, 10);
            thru10short.Name = "b10";

            FormulaData thru10go = BARSSINCE(thru10long) < BARSSINCE(thru10short);
            thru10go.Name = "Long10";
            thru10go.SetAttrs("ColorGreen");

            FormulaData thru10stop = BARSSINCE(thru10long) > BARSSINCE(thru10short);
            thru10stop.Name = "Short10";
            thru10stop.SetAttrs("ColorRed");

            FormulaData thru15long = LRC(C, 15) > MA(C, 15);
            thru15long.Name = "A15";

            FormulaData thru15short = LRC(C, 15) < MA(C, 15);
            thru15short.Name = "b15";

            FormulaData thru15go = BARSSINCE(thru15long) < BARSSINCE(thru15short);
            thru15go.Name = "Long15";
            thru15go.SetAttrs("ColorGreen");

            FormulaData thru15stop = BARSSINCE(thru15long) > BARSSINCE(thru15short);
            thru15stop.Name = "Short15";
            thru15stop.SetAttrs("ColorRed");

            FormulaData thru20long = LRC(C, 20) > MA(C, 20);
            thru20long.Name = "A20";

            FormulaData thru20short = LRC(C, 20) < MA(C, 20);
            thru20short.Name = "b20";

            FormulaData thru20go = BARSSINCE(thru20long) < BARSSINCE(thru20short);
            thru20go.Name = "Long20";
            thru20go.SetAttrs("ColorGreen");

            FormulaData thru20stop = BARSSINCE(thru20long) > BARSSINCE(thru20short);
            thru20stop.Name = "Short20";
            thru20stop.SetAttrs("ColorRed");

            FormulaData thru25long = LRC(C, 25) > MA(C, 25);
            thru25long.Name = "A25";

            FormulaData thru25short = LRC(C, 25) < MA(C, 25);
            thru25short.Name = "B25";

            FormulaData thru25go = BARSSINCE(thru25long) < BARSSINCE(thru25short);
            thru25go.Name = "Long25";
            thru25go.SetAttrs("ColorGreen");

            FormulaData thru25stop = BARSSINCE(thru25long) > BARSSINCE(thru25short);
            thru25stop.Name = "Short25";
            thru25stop.SetAttrs("ColorRed");

            FormulaData thru30long = LRC(C, 30) > MA(C, 30);
            thru30long.Name = "A30";

            FormulaData thru30short = LRC(C, 30) < MA(C, 30);
            thru30short.Name = "b30";

            FormulaData thru30go = BARSSINCE(thru30long) < BARSSINCE(thru30short);
            thru30go.Name = "Long30";
            thru30go.SetAttrs("ColorGreen");

            FormulaData thru30stop = BARSSINCE(thru30long) > BARSSINCE(thru30short);
            thru30stop.Name = "Short30";
            thru30stop.SetAttrs("ColorRed");

            FormulaData thru35long = LRC(C, 35) > MA(C, 35);
            thru35long.Name = "A35";

            FormulaData thru35short = LRC(C, 35) < MA(C, 35);
            thru35short.Name = "b35";

            FormulaData thru35go = BARSSINCE(thru35long) < BARSSINCE(thru35short);
            thru35go.Name = "Long35";
            thru35go.SetAttrs("ColorGreen");

            FormulaData thru35stop = BARSSINCE(thru35long) > BARSSINCE(thru35short);
            thru35stop.Name = "Short35";
            thru35stop.SetAttrs("ColorRed");

            FormulaData thru40long = LRC(C, 40) > MA(C, 40);
            thru40long.Name = "A40";

            FormulaData thru40short = LRC(C, 40) < MA(C, 40);
            thru40short.Name = "b40";

            FormulaData thru40go = BARSSINCE(thru40long) < BARSSINCE(thru40short);
            thru40go.Name = "Long40";
            thru40go.SetAttrs("ColorGreen");

            FormulaData thru40stop = BARSSINCE(thru40long) > BARSSINCE(thru40short);
            thru40stop.Name = "Short40";
            thru40stop.SetAttrs("ColorRed");

            FormulaData thru45long = LRC(C, 45) > MA(C, 45);
            thru45long.Name = "A45";

            FormulaData thru45short = LRC(C, 45) < MA(C, 45);
            thru45short.Name = "B45";

            FormulaData thru45go = BARSSINCE(thru45long) < BARSSINCE(thru45short);
            thru45go.Name = "Long45";
            thru45go.SetAttrs("ColorGreen");

            FormulaData thru45stop = BARSSINCE(thru45long) > BARSSINCE(thru45short);
            thru45stop.Name = "Short45";
            thru45stop.SetAttrs("ColorRed");

            // The last and longest window; its flag drives the bottom band row.
            FormulaData thru50long = LRC(C, 50) > MA(C, 50);
            thru50long.Name = "A50";

            FormulaData thru50short = LRC(C, 50) < MA(C, 50);
            thru50short.Name = "B50";

            FormulaData thru50go = BARSSINCE(thru50long) < BARSSINCE(thru50short);
            thru50go.Name = "Long50";
            thru50go.SetAttrs("ColorGreen");

            FormulaData thru50stop = BARSSINCE(thru50long) > BARSSINCE(thru50short);
            thru50stop.Name = "Short50";
            thru50stop.SetAttrs("ColorRed");

            // Each go series is a 0/1 comparison result, so the sum runs 0 to 10 and the factor of
            // 10 maps it onto 0–100. Example: 7 of the 10 windows long gives 7 * 10 = 70. Every
            // window weighs the same, and each adds exactly one BandWidth of 10 to the score.
            FormulaData Total = ((thru5go + thru10go + thru15go + thru20go + thru25go
                               + thru30go + thru35go + thru40go + thru45go + thru50go) * 10);

            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // 3-bar MA of Total; for example, Total values of 70, 80 and 90 on the last three bars
            // give 80. As an average of values in 0–100, it also stays within 0–100.
            FormulaData TotalA = MA(Total, 3);

            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Eleven divisions between lowest and highest produce the eleven band lines B1 to B11
            // below.
            FormulaData ndivisions = 11;
            ndivisions.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            // (110 - 0) / 11 = 10, so each band is 10 units tall, matching the 10 points one long
            // window adds to Total. Changing highest, lowest or ndivisions changes this value and
            // moves every line, so the rows stop matching Total's steps unless the result stays
            // 10.
            FormulaData BandWidth = (highest - lowest) / ndivisions;

            BandWidth.Name = "BandWidth";

            // Lines step down from highest by one BandWidth each: B1 = 100, B2 = 90, and so on.
            FormulaData B1 = highest - BandWidth;
            B1.Name = "band1";
            B1.SetAttrs("Width2,ColorBlack");

            FormulaData B2 = B1 - BandWidth;
            B2.Name = "band2";
            B2.SetAttrs("Width2,ColorBlack");

            FormulaData B3 = B2 - BandWidth;
            B3.Name = "band3";
            B3.SetAttrs("Width2,ColorBlack");

            FormulaData B4 = B3 - BandWidth;
            B4.Name = "band4";
            B4.SetAttrs("Width2,ColorBlack");

            FormulaData B5 = B4 - BandWidth;
            B5.Name = "band5";
            B5.SetAttrs("Width2,ColorBlack");

            FormulaData B6 = B5 - BandWidth;
            B6.Name = "band6";
            B6.SetAttrs("Width2,ColorBlack");

            FormulaData B7 = B6 - BandWidth;
            B7.Name = "band7";
            B7.SetAttrs("Width2,ColorBlack");

            FormulaData B8 = B7 - BandWidth;
            B8.Name = "band8";
            B8.SetAttrs("Width2,ColorBlack");

            FormulaData B9 = B8 - BandWidth;
            B9.Name = "band9";
            B9.SetAttrs("Width2,ColorBlack");

            FormulaData B10 = B9 - BandWidth;
            B10.Name = "band10";
            B10.SetAttrs("Width2,ColorBlack");

            // B10 is 10 and B11 is 0, equal to lowest, which closes the ladder. The top division
            // from 110 to 100 holds no row.
            FormulaData B11 = B10 - BandWidth;
            B11.Name = "band11";
            B11.SetAttrs("Width2,ColorBlack");

            // The 5-bar row spans B1 (100) to B2 (90). When thru5go is 1, MLong5 is the upper
            // track and NLong5 the lower; when it is 0 they swap. Either way the pair covers the
            // same two levels, and only which track holds the top one changes.
            FormulaData MLong5 = IF(thru5go == 1, B1, B2);
            MLong5.Name = "track1_Long5";
            MLong5.SetAttrs(" width2,ColorBlack");

            FormulaData NLong5 = IF(thru5go == 1, B2, B1);
            NLong5.Name = "track2_Long5";
            NLong5.SetAttrs(" width2,ColorBlack");

            // Shades between the two tracks on bars where thru5go is 1. The next fill uses the
            // other brush where it is 0, so the row's shade follows the flag bar by bar.
            FormulaData FLong5 = FILLRGN(thru5go == 1, MLong5, NLong5);
            FLong5.SetAttrs("Brush#70008000");

            FormulaData FLong5S = FILLRGN(thru5go == 0, MLong5, NLong5);
            FLong5S.SetAttrs("Brush#70800000");

            // The 10-bar row sits one band lower, from B2 (90) to B3 (80). Each longer window
            // takes the next pair of lines down, using the same track and fill steps.
            FormulaData MLong10 = IF(thru10go == 1, B2, B3);
            MLong10.Name = "track1_Long10";
            MLong10.SetAttrs(" width2,ColorBlack");

            FormulaData NLong10 = IF(thru10go == 1, B3, B2);
            NLong10.Name = "track2_Long10";
            NLong10.SetAttrs(" width2,ColorBlack");

            FormulaData FLong10 = FILLRGN(thru10go == 1, MLong10, NLong10);
            FLong10.SetAttrs("Brush#70008000");

            FormulaData FLong10S = FILLRGN(thru10go == 0, MLong10, NLong10);
            FLong10S.SetAttrs("Brush#70800000");

            FormulaData MLong15 = IF(thru15go == 1, B3, B4);
            MLong15.Name = "track1_Long15";
            MLong15.SetAttrs(" width2,ColorBlack");

            FormulaData NLong15 = IF(thru15go == 1, B4, B3);
            NLong15.Name = "track2_Long15";
            NLong15.SetAttrs(" width2,ColorBlack");

            FormulaData FLong15 = FILLRGN(thru15go == 1, MLong15, NLong15);
            FLong15.SetAttrs("Brush#70008000");

            FormulaData FLong15S = FILLRGN(thru15go == 0, MLong15, NLong15);
            FLong15S.SetAttrs("Brush#70800000");

            FormulaData MLong20 = IF(thru20go == 1, B4, B5);
            MLong20.Name = "track1_Long20";
            MLong20.SetAttrs(" width2,ColorBlack");

            FormulaData NLong20 = IF(thru20go == 1, B5, B4);
            NLong20.Name = "track2_Long20";
            NLong20.SetAttrs(" width2,ColorBlack");

            FormulaData FLong20 = FILLRGN(thru20go == 1, MLong20, NLong20);
            FLong20.SetAttrs("Brush#70008000");

            FormulaData FLong20S = FILLRGN(thru20go == 0, MLong20, NLong20);
            FLong20S.SetAttrs("Brush#70800000");

            FormulaData MLong25 = IF(thru25go == 1, B5, B6);
            MLong25.Name = "track1_Long25";
            MLong25.SetAttrs(" width2,ColorBlack");

            FormulaData NLong25 = IF(thru25go == 1, B6, B5);
            NLong25.Name = "track2_Long25";
            NLong25.SetAttrs(" width2,ColorBlack");

            FormulaData FLong25 = FILLRGN(thru25go == 1, MLong25, NLong25);
            FLong25.SetAttrs("Brush#70008000");

            FormulaData FLong25S = FILLRGN(thru25go == 0, MLong25, NLong25);
            FLong25S.SetAttrs("Brush#70800000");

            // The 30-bar row spans B6 (50) to B7 (40), sixth from the top, in step with the
            // window's place in Total.
            FormulaData MLong30 = IF(thru30go == 1, B6, B7);
            MLong30.Name = "track1_Long30";
            MLong30.SetAttrs(" width2,ColorBlack");

            FormulaData NLong30 = IF(thru30go == 1, B7, B6);
            NLong30.Name = "track2_Long30";
            NLong30.SetAttrs(" width2,ColorBlack");

            FormulaData FLong30 = FILLRGN(thru30go == 1, MLong30, NLong30);
            FLong30.SetAttrs("Brush#70008000");

            FormulaData FLong30S = FILLRGN(thru30go == 0, MLong30, NLong30);
            FLong30S.SetAttrs("Brush#70800000");

            FormulaData MLong35 = IF(thru35go == 1, B7, B8);
            MLong35.Name = "track1_Long35";
            MLong35.SetAttrs(" width2,ColorBlack");

            FormulaData NLong35 = IF(thru35go == 1, B8, B7);
            NLong35.Name = "track2_Long35";
            NLong35.SetAttrs(" width2,ColorBlack");

            FormulaData FLong35 = FILLRGN(thru35go == 1, MLong35, NLong35);
            FLong35.SetAttrs("Brush#70008000");

            FormulaData FLong35S = FILLRGN(thru35go == 0, MLong35, NLong35);
            FLong35S.SetAttrs("Brush#70800000");

            FormulaData MLong40 = IF(thru40go == 1, B8, B9);
            MLong40.Name = "track1_Long40";
            MLong40.SetAttrs(" width2,ColorBlack");

            FormulaData NLong40 = IF(thru40go == 1, B9, B8);
            NLong40.Name = "track2_Long40";
            NLong40.SetAttrs(" width2,ColorBlack");

            FormulaData FLong40 = FILLRGN(thru40go == 1, MLong40, NLong40);
            FLong40.SetAttrs("Brush#70008000");

            FormulaData FLong40S = FILLRGN(thru40go == 0, MLong40, NLong40);
            FLong40S.SetAttrs("Brush#70800000");

            FormulaData MLong45 = IF(thru45go == 1, B9, B10);
            MLong45.Name = "track1_Long45";
            MLong45.SetAttrs(" width2,ColorBlack");

            FormulaData NLong45 = IF(thru45go == 1, B10, B9);
            NLong45.Name = "track2_Long45";
            NLong45.SetAttrs(" width2,ColorBlack");

            FormulaData FLong45 = FILLRGN(thru45go == 1, MLong45, NLong45);
            FLong45.SetAttrs("Brush#70008000");

            FormulaData FLong45S = FILLRGN(thru45go == 0, MLong45, NLong45);
            FLong45S.SetAttrs("Brush#70800000");

            // The 50-bar row takes the bottom band, from B10 (10) to B11 (0).
            FormulaData MLong50 = IF(thru50go == 1, B10, B11);
            MLong50.Name = "track1_Long50";
            MLong50.SetAttrs(" width2,ColorBlack");

            FormulaData NLong50 = IF(thru50go == 1, B11, B10);
            NLong50.Name = "track2_Long50";
            NLong50.SetAttrs(" width2,ColorBlack");

            FormulaData FLong50 = FILLRGN(thru50go == 1, MLong50, NLong50);
            FLong50.SetAttrs("Brush#70008000");

            FormulaData FLong50S = FILLRGN(thru50go == 0, MLong50, NLong50);
            FLong50S.SetAttrs("Brush#70800000");

            // Turns off the text for all twenty track series, leaving their lines and the fills
            // between them.
            SETTEXTVISIBLE(MLong5, false);
            SETTEXTVISIBLE(NLong5, false);
            SETTEXTVISIBLE(MLong10, false);
            SETTEXTVISIBLE(NLong10, false);
            SETTEXTVISIBLE(MLong15, false);
            SETTEXTVISIBLE(NLong15, false);
            SETTEXTVISIBLE(MLong20, false);
            SETTEXTVISIBLE(NLong20, false);
            SETTEXTVISIBLE(MLong25, false);
            SETTEXTVISIBLE(NLong25, false);
            SETTEXTVISIBLE(MLong30, false);
            SETTEXTVISIBLE(NLong30, false);
            SETTEXTVISIBLE(MLong35, false);
            SETTEXTVISIBLE(NLong35, false);
            SETTEXTVISIBLE(MLong40, false);
            SETTEXTVISIBLE(NLong40, false);
            SETTEXTVISIBLE(MLong45, false);
            SETTEXTVISIBLE(NLong45, false);
            SETTEXTVISIBLE(MLong50, false);
            SETTEXTVISIBLE(NLong50, false);

            // The package holds Total, TotalA and, for each window from 5 to 50 in order, its two
            // tracks and two fills: 2 + 10 * 4 = 42 series.
            return new FormulaPackage(new[] { Total, TotalA, MLong5, NLong5, FLong5, FLong5S, MLong10, NLong10, FLong10, FLong10S, MLong15, NLong15,
                FLong15,FLong15S, MLong20,NLong20,FLong20,FLong20S,MLong25,NLong25,FLong25,FLong25S,MLong30,NLong30,FLong30,FLong30S,MLong35,NLong35,FLong35,FLong35S,
                MLong40,NLong40,FLong40,FLong40S,MLong45,NLong45,FLong45,FLong45S,MLong50,NLong50,FLong50,FLong50S}, "");
        }

        /// <summary>
        /// The short name reported to the framework is "Bands"; Description returns an empty
        /// string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
