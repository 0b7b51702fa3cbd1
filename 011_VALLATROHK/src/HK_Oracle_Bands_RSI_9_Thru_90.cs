/*
 * Builds a chart indicator from the closing price's RSI over ten lookbacks, 9 to 90 in steps of 9,
 * and marks each bar where that RSI is at or above 50. Run computes the ten RSI series and turns
 * each into a 0/1 flag. It sums the flags into a 0–100 score and adds a 3-bar moving average of
 * that score. It also lays out eleven fixed levels from 100 down to 0, giving each lookback its
 * own 10-unit row. Each row is drawn as two track lines plus two conditional fills, one for each
 * flag state.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Interface with scripting engine by deriving from FormulaBase class. 
    /// </summary>
    [UserCategory("HK")] 
    public class HK_Oracle_Bands_RSI_9_Thru_90 : FormulaBase
    {
       /// <summary>
       /// The main body of the formula is in this function, which takes
       /// as input an IDataProvider and returns a FormulaPackage.
       /// </summary>
       /// <param name="DP">Provider of raw stock data.</param>
       /// <returns>The computed indicator values.</returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before any series that reads CLOSE is
            // built.
            DataProvider = DP;

            // There are ten RSI lookbacks on the close. The numbers in the variable names do not
            // match the periods: PlotRSI5 uses 9, PlotRSI10 uses 18, and so on up to PlotRSI50,
            // which uses 90.
            FormulaData PlotRSI5 = RSI(CLOSE, 9);
            PlotRSI5.Name = "PlotRSI5";
            FormulaData PlotRSI10 = RSI(CLOSE, 18);
            PlotRSI10.Name = "PlotRSI10";
            FormulaData PlotRSI15 = RSI(CLOSE, 27);
            PlotRSI15.Name = "PlotRSI15";
            FormulaData PlotRSI20 = RSI(CLOSE, 36);
            PlotRSI20.Name = "PlotRSI20";
            FormulaData PlotRSI25 = RSI(CLOSE, 45);
            PlotRSI25.Name = "PlotRSI25";
            FormulaData PlotRSI30 = RSI(CLOSE, 54);
            PlotRSI30.Name = "PlotRSI30";
            FormulaData PlotRSI35 = RSI(CLOSE, 63);
            PlotRSI35.Name = "PlotRSI35";
            FormulaData PlotRSI40 = RSI(CLOSE, 72);
            PlotRSI40.Name = "PlotRSI40";
            FormulaData PlotRSI45 = RSI(CLOSE, 81);
            PlotRSI45.Name = "PlotRSI45";
            FormulaData PlotRSI50 = RSI(CLOSE, 90);
            PlotRSI50.Name = "PlotRSI50";


            // This sets the band geometry: BandWidth = (110 - 0) / 11 = 10. Changing highest,
            // lowest or width moves every row together, and width must stay nonzero for the
            // division.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band is the one above it minus BandWidth, giving band1 = 100, band2 = 90, down
            // to band10 = 10 and band11 = 0. Eleven levels bound ten rows of height 10.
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



            // Each flag is 1 on bars where its RSI is at or above 50 and 0 otherwise. An RSI of
            // exactly 50 counts as 1.
            FormulaData A5 = IF(PlotRSI5>= 50, 1, 0);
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

            // This gives a score from 0 to 100, where each flag at 1 adds 10; for example, seven
            // flags at 1 give 70. Its range matches the 0–100 band scale, so the score and its
            // average plot against the same levels as the rows.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // This is a 3-bar moving average of the score that smooths one-bar jumps. For example,
            // scores of 60, 70 and 80 average to 70.
            FormulaData TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The top row, from 100 to 90, belongs to the 90-period flag. Both tracks always hold
            // band1 and band2, and the flag only decides which one is track1. With A50 = 1, track1
            // is 100 and track2 is 90; with 0 they swap.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills share the same pair of tracks with opposite conditions, A50 == 1 and
            // A50 == 0. Because the flag is always 0 or 1, exactly one of them applies on any bar,
            // each with its own brush.
            FormulaData fg8ae9_1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fg8ae9_1.SetAttrs("Brush#70008000");
            FormulaData fg8ae9_2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fg8ae9_2.SetAttrs("Brush#70800000");

            // This repeats the same pattern one row lower, from 90 to 80, for the 81-period flag.
            // Each following block moves down by BandWidth and swaps its two tracks the same way.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fg8ae9_3 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fg8ae9_3.SetAttrs("Brush#70008000");
            FormulaData fg8ae9_4 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fg8ae9_4.SetAttrs("Brush#70800000");

            // Row 80 to 70 is for the 72-period flag.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fg8ae9_5 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fg8ae9_5.SetAttrs("Brush#70008000");
            FormulaData fg8ae9_6 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fg8ae9_6.SetAttrs("Brush#70800000");

            // Row 70 to 60 is for the 63-period flag.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fg8ae9_7 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fg8ae9_7.SetAttrs("Brush#70008000");
            FormulaData fg8ae9_8 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fg8ae9_8.SetAttrs("Brush#70800000");

            // Row 60 to 50 is for the 54-period flag.
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fg8ae9_9 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fg8ae9_9.SetAttrs("Brush#70008000");
            FormulaData fg8ae9_10 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fg8ae9_10.SetAttrs("Brush#70800000");

            // Row 50 to 40 is for the 45-period flag.
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fg8ae9_11 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fg8ae9_11.SetAttrs("Brush#70008000");
            FormulaData fg8ae9_12 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fg8ae9_12.SetAttrs("Brush#70800000");

            // Row 40 to 30 is for the 36-period flag.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 =IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fg8ae9_13 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fg8ae9_13.SetAttrs("Brush#70008000");
            FormulaData fg8ae9_14 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fg8ae9_14.SetAttrs("Brush#70800000");

            // Row 30 to 20 is for the 27-period flag.
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fg8ae9_15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fg8ae9_15.SetAttrs("Brush#70008000");
            FormulaData fg8ae9_16 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fg8ae9_16.SetAttrs("Brush#70800000");

            // Row 20 to 10 is for the 18-period flag.
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fg8ae9_17 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fg8ae9_17.SetAttrs("Brush#70008000");
            FormulaData fg8ae9_18 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fg8ae9_18.SetAttrs("Brush#70800000");

            // The bottom row, from 10 to 0, is for the 9-period flag. The rows therefore run from
            // the longest lookback at the top to the shortest at the bottom.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fg8ae9_19 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fg8ae9_19.SetAttrs("Brush#70008000");
            FormulaData fg8ae9_20 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fg8ae9_20.SetAttrs("Brush#70800000");

            // Text display is switched off for each of the twenty track series. Total and TotalA
            // are not passed here.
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






            // The output order is the score, then its average, then each row from top to bottom as
            // its two tracks followed by its two fills. The intermediate series, such as the RSI
            // lines, flags and bands, are not returned directly and reach the chart only through
            // the tracks and fills built from them.
            return new FormulaPackage(new[] { Total, TotalA,  track1_AR50, track2_AR50, fg8ae9_1, fg8ae9_2, track1_AR45, track2_AR45, fg8ae9_3, fg8ae9_4, track1_AR40, track2_AR40, fg8ae9_5, fg8ae9_6, track1_AR35, track2_AR35, fg8ae9_7, fg8ae9_8, track1_AR30, track2_AR30, fg8ae9_9, fg8ae9_10, track1_AR25, track2_AR25, fg8ae9_11, fg8ae9_12, track1_AR20, track2_AR20, fg8ae9_13, fg8ae9_14, track1_AR15, track2_AR15, fg8ae9_15, fg8ae9_16, track1_AR10, track2_AR10, fg8ae9_17, fg8ae9_18, track1_AR5, track2_AR5, fg8ae9_19, fg8ae9_20 }, "");
        }

        /// <summary>
        /// The official long name of this indicator.
        /// </summary>
        public override string LongName
        {
            // This returns the same fixed name on every read.
            get
            {
                return "Bands";
            }
            // LongName
        }
        /// <summary>
        /// The description of this indicator.
        /// </summary>
        public override string Description
        {
            // This returns an empty description on every read.
            get
            {
                return "";
            }
            // Description
        }
    }
}
