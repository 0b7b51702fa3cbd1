/*
 * Builds a chart pane from ten stochastic RSI readings whose periods step by 8 from 8 to 80. Run
 * computes each RSI from the close, rescales it into the range it covered over the same period,
 * and turns it into a 0-or-1 flag by testing it against 0.5. The flags are summed and scaled into
 * a 0 to 100 total, which also gets a 3-bar smoothed copy. Each flag also colours one 10-unit
 * horizontal strip, green when set and red when clear, with the 80-bar strip on top and the 8-bar
 * strip at the bottom. The platform draws the lines and fills from the package Run returns, under
 * the name LongName gives.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Puts the indicator under the "LANDERA" category in the platform's formula list.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI_8_Thru_80 : FormulaBase
    {

        /// <summary>
        /// No setup is needed here, because all the work happens inside Run.
        /// </summary>
        public HK_Oracle_Bands_StochRSI_8_Thru_80()
        {

        }

        /// <summary>
        /// Rebuilds every series from DP on each call and keeps no state between calls. Only the
        /// series placed in the returned array reach the chart, so the raw RSIs, the stochastic
        /// values and the bands serve only as inputs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so that CLOSE, HIGH and LOW below are read from DP.
            this.DataProvider = DP;

            // Each pair takes the RSI of the close over a period. It then divides how far that RSI
            // sits above its lowest value by the gap between its highest and lowest values over
            // the same period, so the result lies in 0 to 1. For example, RSI 60 with a low of 40
            // and a high of 80 gives 0.5. A flat RSI over the window makes the denominator zero.
            // The number in each name is five eighths of the period, for example 5 for 8.
            var rsi5 = RSI(CLOSE, 8); rsi5.Name = "WRSI5";
            //STOCHRSI(X,Dur) = (X- LLV(X,Dur))/(HHV(X,Dur)-LLV(X,Dur));
            var stochrsi5 = (rsi5 - LLV(rsi5, 8)) / (HHV(rsi5, 8) - LLV(rsi5, 8));
            stochrsi5.Name = "STOCHRSI5";

            var rsi10 = RSI(CLOSE, 16); rsi10.Name = "WRSI10";
            var stochrsi10 = (rsi10 - LLV(rsi10, 16)) / (HHV(rsi10, 16) - LLV(rsi10, 16));
            stochrsi10.Name = "STOCHRSI10";

            var rsi15 = RSI(CLOSE, 24); rsi15.Name = "WRSI15";
            var stochrsi15 = (rsi15 - LLV(rsi15, 24)) / (HHV(rsi15, 24) - LLV(rsi15, 24));
            stochrsi15.Name = "STOCHRSI15";

            var rsi20 = RSI(CLOSE, 32); rsi20.Name = "WRSI20";
            var stochrsi20 = (rsi20 - LLV(rsi20, 32)) / (HHV(rsi20, 32) - LLV(rsi20, 32));
            stochrsi20.Name = "STOCHRSI20";

            var rsi25 = RSI(CLOSE, 40); rsi25.Name = "WRSI25";
            var stochrsi25 = (rsi25 - LLV(rsi25, 40)) / (HHV(rsi25, 40) - LLV(rsi25, 40));
            stochrsi25.Name = "STOCHRSI25";

            var rsi30 = RSI(CLOSE, 48); rsi30.Name = "WRSI30";
            var stochrsi30 = (rsi30 - LLV(rsi30, 48)) / (HHV(rsi30, 48) - LLV(rsi30, 48));
            stochrsi30.Name = "STOCHRSI30";

            var rsi35 = RSI(CLOSE, 56); rsi35.Name = "WRSI35";
            var stochrsi35 = (rsi35 - LLV(rsi35, 56)) / (HHV(rsi35, 56) - LLV(rsi35, 56));
            stochrsi35.Name = "STOCHRSI35";

            var rsi40 = RSI(CLOSE, 64); rsi40.Name = "WRSI40";
            var stochrsi40 = (rsi40 - LLV(rsi40, 64)) / (HHV(rsi40, 64) - LLV(rsi40, 64));
            stochrsi40.Name = "STOCHRSI40";

            var rsi45 = RSI(CLOSE, 72); rsi45.Name = "WRSI45";
            var stochrsi45 = (rsi45 - LLV(rsi45, 72)) / (HHV(rsi45, 72) - LLV(rsi45, 72));
            stochrsi45.Name = "STOCHRSI45";

            // The 80-bar pair feeds the top strip and the 8-bar pair feeds the bottom one, as the
            // track blocks below show.
            var rsi50 = RSI(CLOSE, 80); rsi50.Name = "WRSI50";
            var stochrsi50 = (rsi50 - LLV(rsi50, 80)) / (HHV(rsi50, 80) - LLV(rsi50, 80));
            stochrsi50.Name = "STOCHRSI50";

            //band
            var width = (FormulaData)11; width.Name = "width";
            var lowest = (FormulaData)0; lowest.Name = "lowest";
            var highest = (FormulaData)110; highest.Name = "highest";
            // With highest 110, lowest 0 and width 11, the step is 10, so band1 through band11
            // come out as 100, 90, down to 0. Changing any of the three constants moves every band
            // and strip together.
            var BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            // Each band sits one step below the one before it, giving eleven lines that bound ten
            // strips, one per period. The bands are not returned, so they reach the chart only
            // through the track series.
            var band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            var band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            var band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            var HLC3 = (HIGH + LOW + CLOSE) / 3; HLC3.Name = "TYP";

            // A flag is 1 when its stochastic RSI is at or above 0.5, the middle of its lookback
            // range, and 0 otherwise. A value of exactly 0.5 counts as up.
            var UPCNT5 = IF(stochrsi5 >= 0.5, 1, 0); UPCNT5.Name = "A5";
            var UPCNT10 = IF(stochrsi10 >= 0.5, 1, 0); UPCNT10.Name = "A10";
            var UPCNT15 = IF(stochrsi15 >= 0.5, 1, 0); UPCNT15.Name = "A15";
            var UPCNT20 = IF(stochrsi20 >= 0.5, 1, 0); UPCNT20.Name = "A20";
            var UPCNT25 = IF(stochrsi25 >= 0.5, 1, 0); UPCNT25.Name = "A25";
            var UPCNT30 = IF(stochrsi30 >= 0.5, 1, 0); UPCNT30.Name = "A30";
            var UPCNT35 = IF(stochrsi35 >= 0.5, 1, 0); UPCNT35.Name = "A35";
            var UPCNT40 = IF(stochrsi40 >= 0.5, 1, 0); UPCNT40.Name = "A40";
            var UPCNT45 = IF(stochrsi45 >= 0.5, 1, 0); UPCNT45.Name = "A45";
            var UPCNT50 = IF(stochrsi50 >= 0.5, 1, 0); UPCNT50.Name = "A50";

            // Summing the ten flags and multiplying by 10 maps the count onto 0 to 100. For
            // example, seven flags set gives 70. This is the same 0 to 100 scale the bands span.
            var TotalA = (UPCNT5 + UPCNT10 + UPCNT15 + UPCNT20 + UPCNT25 + UPCNT30 + UPCNT35 + UPCNT40 + UPCNT45 + UPCNT50) * 10;
            TotalA.Name = "Total"; TotalA.SetAttrs("Width2,ColorBlack");
            // Averages the total over the last 3 bars, so totals of 60, 70 and 80 give 70. The
            // name TotalA goes on this smoothed series, while the raw one is named Total.
            var TotalA_Smth = MA(TotalA, 3); TotalA_Smth.Name = "TotalA"; TotalA_Smth.SetAttrs("Width2,ColorRed");

            // The 80-bar flag uses the strip between band1 (100) and band2 (90). The two tracks
            // swap ends with the flag but always span the same two bands. FILLRGN shades between
            // them only on bars where its condition holds. Because the flag is either 1 or 0, only
            // one of the green and red fills covers the strip on any such bar.
            var track1_AR50 = IF(UPCNT50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            var track2_AR50 = IF(UPCNT50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            var AR50_GRN = FILLRGN((UPCNT50 == 1), track1_AR50, track2_AR50); AR50_GRN.SetAttrs("Brush#70008000");
            var AR50_RED = FILLRGN((UPCNT50 == 0), track1_AR50, track2_AR50); AR50_RED.SetAttrs("Brush#70800000");

            // Each following block moves one strip down and one period shorter. Here the 72-bar
            // flag uses band2 to band3, which is 90 to 80.
            var track1_AR45 = IF(UPCNT45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            var track2_AR45 = IF(UPCNT45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            var AR45_GRN = FILLRGN((UPCNT45 == 1), track1_AR45, track2_AR45); AR45_GRN.SetAttrs("Brush#70008000");
            var AR45_RED = FILLRGN((UPCNT45 == 0), track1_AR45, track2_AR45); AR45_RED.SetAttrs("Brush#70800000");

            var track1_AR40 = IF(UPCNT40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            var track2_AR40 = IF(UPCNT40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            var AR40_GRN = FILLRGN((UPCNT40 == 1), track1_AR40, track2_AR40); AR40_GRN.SetAttrs("Brush#70008000");
            var AR40_RED = FILLRGN((UPCNT40 == 0), track1_AR40, track2_AR40); AR40_RED.SetAttrs("Brush#70800000");

            var track1_AR35 = IF(UPCNT35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            var track2_AR35 = IF(UPCNT35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            var AR35_GRN = FILLRGN((UPCNT35 == 1), track1_AR35, track2_AR35); AR35_GRN.SetAttrs("Brush#70008000");
            var AR35_RED = FILLRGN((UPCNT35 == 0), track1_AR35, track2_AR35); AR35_RED.SetAttrs("Brush#70800000");

            var track1_AR30 = IF(UPCNT30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            var track2_AR30 = IF(UPCNT30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            var AR30_GRN = FILLRGN((UPCNT30 == 1), track1_AR30, track2_AR30); AR30_GRN.SetAttrs("Brush#70008000");
            var AR30_RED = FILLRGN((UPCNT30 == 0), track1_AR30, track2_AR30); AR30_RED.SetAttrs("Brush#70800000");

            var track1_AR25 = IF(UPCNT25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            var track2_AR25 = IF(UPCNT25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            var AR25_GRN = FILLRGN((UPCNT25 == 1), track1_AR25, track2_AR25); AR25_GRN.SetAttrs("Brush#70008000");
            var AR25_RED = FILLRGN((UPCNT25 == 0), track1_AR25, track2_AR25); AR25_RED.SetAttrs("Brush#70800000");

            var track1_AR20 = IF(UPCNT20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            var track2_AR20 = IF(UPCNT20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            var AR20_GRN = FILLRGN((UPCNT20 == 1), track1_AR20, track2_AR20); AR20_GRN.SetAttrs("Brush#70008000");
            var AR20_RED = FILLRGN((UPCNT20 == 0), track1_AR20, track2_AR20); AR20_RED.SetAttrs("Brush#70800000");

            var track1_AR15 = IF(UPCNT15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            var track2_AR15 = IF(UPCNT15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            var AR15_GRN = FILLRGN((UPCNT15 == 1), track1_AR15, track2_AR15); AR15_GRN.SetAttrs("Brush#70008000");
            var AR15_RED = FILLRGN((UPCNT15 == 0), track1_AR15, track2_AR15); AR15_RED.SetAttrs("Brush#70800000");

            var track1_AR10 = IF(UPCNT10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            var track2_AR10 = IF(UPCNT10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            var AR10_GRN = FILLRGN((UPCNT10 == 1), track1_AR10, track2_AR10); AR10_GRN.SetAttrs("Brush#70008000");
            var AR10_RED = FILLRGN((UPCNT10 == 0), track1_AR10, track2_AR10); AR10_RED.SetAttrs("Brush#70800000");

            // The 8-bar flag takes the bottom strip, band10 to band11, which is 10 to 0.
            var track1_AR5 = IF(UPCNT5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            var track2_AR5 = IF(UPCNT5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            var AR5_GRN = FILLRGN((UPCNT5 == 1), track1_AR5, track2_AR5); AR5_GRN.SetAttrs("Brush#70008000");
            var AR5_RED = FILLRGN((UPCNT5 == 0), track1_AR5, track2_AR5); AR5_RED.SetAttrs("Brush#70800000");

            // Turns off text display for all twenty track lines. These calls do not touch the two
            // totals or the fills.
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

            // The array order is the output order. The raw and smoothed totals come first. Then,
            // for each strip from top to bottom, come its two tracks followed by its green and red
            // fills, making 42 series in all.
            return new FormulaPackage(new FormulaData[] {

                    TotalA, TotalA_Smth, track1_AR50, track2_AR50, AR50_GRN, AR50_RED
                , track1_AR45, track2_AR45, AR45_GRN, AR45_RED, track1_AR40, track2_AR40, AR40_GRN, AR40_RED
                , track1_AR35, track2_AR35, AR35_GRN, AR35_RED, track1_AR30, track2_AR30, AR30_GRN, AR30_RED
                , track1_AR25, track2_AR25, AR25_GRN, AR25_RED, track1_AR20, track2_AR20, AR20_GRN, AR20_RED
                , track1_AR15, track2_AR15, AR15_GRN, AR15_RED, track1_AR10, track2_AR10, AR10_GRN, AR10_RED
                , track1_AR5, track2_AR5, AR5_GRN, AR5_RED

                }, "");
        }

        /// <summary>
        /// Short name the platform shows for this indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Left empty, so no description text is supplied.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }

}
